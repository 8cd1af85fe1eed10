/*
 * Handles exceptions that reach the WPF dispatcher unhandled, and keeps the application running
 * only for one specific COM error code.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace RTOP_Analyzer
{
   /// <summary>
   /// Interaction logic for App.xaml
   /// </summary>
   // ******************************************************
   public partial class App : System.Windows.Application
   {
        // ******************************************************
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            COMException comEx = e.Exception as COMException;
            // Only a COMException with exactly this error code is marked handled; every other
            // exception, including other COM errors, is left to WPF's default unhandled-exception
            // behaviour.
            if (comEx != null && comEx.ErrorCode == -2147221040)
            {
                e.Handled = true;
            }
        }

    }
}
