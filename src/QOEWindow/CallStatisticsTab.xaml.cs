/*
 * Hosts the call statistics tab as a WPF user control, loading its XAML and then creating a fresh
 * UI-elements holder in qoeUI.
 */
using System.Windows.Controls;

namespace QOEWindow
{
    /// <summary>
    /// Interaction logic for CallStatisticsTab.xaml
    /// </summary>
    public partial class CallStatisticsTabClass : UserControl
    {
        public CallStatisticsTabUIElements qoeUI;

        public CallStatisticsTabClass()
        {
            InitializeComponent();

            qoeUI = new CallStatisticsTabUIElements();
        }
    }
}
