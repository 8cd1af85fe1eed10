/*
 * Code-behind for a WPF window whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace CallAnalysisTabsNS
{
    /// <summary>
    /// Interaction logic for CallAnalysisTabs.xaml
    /// </summary>
    public partial class CallAnalysisTabs : Window
    {

        public CallAnalysisTabs()
        {
            InitializeComponent();            
        }
        
    }
}
