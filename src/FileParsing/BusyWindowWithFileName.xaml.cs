/*
 * Builds a WPF window whose data context is a new BusyWindowWithFileNameUIElements instance, kept
 * in a public field.
 */
using System.Windows;

namespace ParsingManagerNS
{
    /// <summary>
    /// Interaction logic for BusyWindowWithFileName.xaml
    /// </summary>
    public partial class BusyWindowWithFileName : Window
    {
        public BusyWindowWithFileNameUIElements busyUI;

        public BusyWindowWithFileName()
        {
            InitializeComponent();
            busyUI = new BusyWindowWithFileNameUIElements();
            // Bindings without an explicit source resolve against busyUI.
            this.DataContext = busyUI;
        }
    }
}
