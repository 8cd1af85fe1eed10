using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using RTOP_Analyzer;

namespace LOPErrorsWarningsWindow
{
    /// <summary>
    /// class for Errors and Warnings tab header and its items acts as repository to show up an 
    /// item representing error or warning instance class in list
    /// </summary>
    public class ErrorsWarningsTabUIElements : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Starts as an empty string rather than null, so a bound text shows blank before the first
        /// update arrives.
        /// </summary>
        private string _updateLOPErrorsWarnings = string.Empty;

        //EW List
        public ObservableCollection<ErrWarListItem> LOPErrWarOCList  
        { get; set; }

        public ErrorsWarningsTabUIElements()
        {
            // Created here so bindings never meet a null list; bound views follow items added to
            // or removed from this instance.
            LOPErrWarOCList = new ObservableCollection<ErrWarListItem>();
        }

        //Raises the property change notification
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        public string updateLOPErrorsWarnings
        {
            get
            {
                return _updateLOPErrorsWarnings;
            }
            set
            {
                _updateLOPErrorsWarnings = value;
                // The name string must match the property name exactly, or bound views will not
                // refresh.
                OnPropertyChanged("updateLOPErrorsWarnings");
            }
        }
    }
}
