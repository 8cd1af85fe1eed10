/*
 * A list-item control that shows the error string of one ErrorWarningClass object. Both
 * constructors bind a new ErrWarListItemUIElements as DataContext. The one taking an object keeps
 * it in _errWarInst and puts its errStr into ErrString, whose setter raises PropertyChanged so the
 * bound text updates.
 */
using DataStructuresNS;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace RTOP_Analyzer
{
    /// <summary>
    /// Interaction logic for ErrWarListItem.xaml
    /// </summary>
    public partial class ErrWarListItem : UserControl
    {
        private ErrWarListItemUIElements errWarUI;
        public ErrorWarningClass _errWarInst;

        public ErrWarListItem()
        {
            InitializeComponent();
            errWarUI = new ErrWarListItemUIElements();
            this.DataContext = errWarUI;
        }

        public ErrWarListItem(ErrorWarningClass errObj)
        {
            InitializeComponent();
            errWarUI = new ErrWarListItemUIElements();
            this.DataContext = errWarUI;

            _errWarInst = errObj;
            // The string is read once here, so later changes to errStr on the stored object do not
            // reach the display.
            errWarUI.ErrString = _errWarInst.errStr;
        }
    }

    
    public class ErrWarListItemUIElements : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        private string _ErrString = string.Empty;
        public string ErrString { get { return _ErrString; } set { _ErrString = value; OnPropertyChanged("ErrString"); } }
    }
}
