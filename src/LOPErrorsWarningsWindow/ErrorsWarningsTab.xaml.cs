/*
 * Shows the errors and warnings recorded on one call as a bound list, and lets the user copy an
 * entry's text or open its file at its line. The constructor that takes a call wraps each item of
 * the call's errWarList in an ErrWarListItem. It adds each one to the collection of the
 * ErrorsWarningsTabUIElements object that serves as DataContext. The selection handler stores the
 * picked entry in a field, which the Copy and Open File handlers then read.
 */
namespace LOPErrorsWarningsWindow
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using DataStructuresNS;
    using UIManagerNS;
    using RTOP_Analyzer;



    /// <summary>
    ///  code behind for ErrorsWarningsTab.xaml; lists the errors and warnings of a call
    ///  and lets the user copy an entry or open its file.
    /// </summary>
    public partial class ErrorsWarningsTabClass : UserControl
    {
        #region UI Variables
        public ErrorsWarningsTabUIElements LOPErrWarUI;
        public CallIDClass _callIDInst = null;
        /// <summary>
        /// Stays null until a non-null entry is selected, so Copy and Open File do nothing before
        /// then.
        /// </summary>
        ErrWarListItem currentSelectedItem = null;
        #endregion UI Variables
        #region LOPErrWarWindow Constructor
        public ErrorsWarningsTabClass()
        {
            this.InitializeComponent();
            LOPErrWarUI = new ErrorsWarningsTabUIElements();
            DataContext = LOPErrWarUI;
        }
        public ErrorsWarningsTabClass(CallIDClass callIDObj)
        {
            this.InitializeComponent();
            LOPErrWarUI = new ErrorsWarningsTabUIElements();
            DataContext = LOPErrWarUI;
            _callIDInst = callIDObj;
            // Runs after _callIDInst is set because it reads that call's errWarList; the list
            // entries keep that list's order.
            createErrWarList();    
        }
        #endregion LOPErrWarWindow Constructor

        void createErrWarList()
        {
            foreach (ErrorWarningClass ew in _callIDInst.errWarList)
            {                
                ErrWarListItem ewlErrLi = new ErrWarListItem(ew);
                LOPErrWarUI.LOPErrWarOCList.Add(ewlErrLi);                
            }
        }

        #region LOPErrWarWindow Prevent Command
        /// <summary>
        /// Refusing Cut and Paste in the preview phase disables them before inner controls see
        /// them; all other commands pass through unchanged.
        /// </summary>
        private void LOPErrWar_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Test to see if the command is the cut or paste command.
            if (e.Command == ApplicationCommands.Cut || e.Command == ApplicationCommands.Paste)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }
       
        #endregion LOPErrWarWindow Prevent Command
       

        #region LOPErrWarWindow Control Events

        void LOPErrWarningListboxx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ErrWarListItem lstItem = ((ListBox)sender).SelectedItem as ErrWarListItem;
            // A cleared selection gives null; returning here keeps the previous entry as the
            // current one.
            if (lstItem == null) { return;}
            
            currentSelectedItem = lstItem;

            // open file after ctrl + click
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                UIManager.UIManagerInstance.openFile(currentSelectedItem._errWarInst.fileName, currentSelectedItem._errWarInst.lineNo);                
            }
        }
        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            if (currentSelectedItem == null) { return;}
            Clipboard.SetDataObject(currentSelectedItem._errWarInst.errStr);
        }

        private void OpenFile_Click(object sender, RoutedEventArgs e)
        {
            if (currentSelectedItem == null) { return;}
            UIManager.UIManagerInstance.openFile(currentSelectedItem._errWarInst.fileName, currentSelectedItem._errWarInst.lineNo);
        }

        #endregion LOPErrWarWindow Control Events
    }
}
