/*
 * Binding source for the main view. Every scalar property stores its value in a backing field and
 * raises PropertyChanged with its own name, so WPF bindings refresh whenever a setter runs. The
 * three ObservableCollections are created once in the constructor and report their own adds and
 * clears. Reset returns the buttons, the status text and the collections to an empty state.
 * GenInfo is a separate plain holder of version, status and certificate values with no change
 * notification.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ViewNS
{
    public class UIElements : INotifyPropertyChanged
    {
        private string _searchString = string.Empty;
        /// <summary>
        /// Starts at the configured initial text. Reset sets it to an empty string, not back to
        /// this value.
        /// </summary>
        private string _statusBarValue = ConstantsNS.Constants.Initial_Status_Bar_Value;
        private string _updateSipMsgBody;
        private double _canvasHeight;
        private double _canvasWidth;
        private string _mvFileData;
        private TreeViewItem _updateCallIDTreeView;
        private bool _SDPFlowButtonEnable;
        private bool _SIPMsgButtonEnable;
        private bool _LOPErrWarButtonEnable;
        private bool _CallStatsButtonEnable;

        /// <summary>
        /// Unlike the other scalar properties, this one and the collection properties are
        /// auto-properties. Assigning a new instance to them raises no PropertyChanged, so bound
        /// views keep showing the old instance.
        /// </summary>
        public Canvas updateCallIDCanvas { get; set; }

        public ObservableCollection<UIElement> canvasItemsOCList { get; set; }

        public ObservableCollection<string> SDPFlowWindowSDPMessage { get; set; }

        public ObservableCollection<Expander> ThumbnailsGroup { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public string searchString
        {
            get
            {
                return _searchString;
            }
            set
            {
                _searchString = value;
                // The string passed to OnPropertyChanged must match the property name exactly. If
                // a property is renamed without changing its string, bindings to the new name stop
                // updating.
                OnPropertyChanged("searchString");
            }
            }

        public TreeViewItem updateCallIDTreeView 
        {
            get
            {
                return _updateCallIDTreeView;
            }
            set
            {
                _updateCallIDTreeView = value;
                OnPropertyChanged("updateCallIDTreeView");
            }
        }

        private void OnPropertyChanged(string property)
        {
            // PropertyChanged is null until some binding or handler subscribes, so the check
            // avoids calling an empty event.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public string statusBarValue
        {
            get
            {
                return _statusBarValue;
            }
            set
            {
                // Setters raise the event even when the new value equals the old one, so bound
                // targets refresh on every assignment.
                _statusBarValue = value;
                OnPropertyChanged("statusBarValue");
            }
        }

        public bool SDPFlowButtonEnable
        {
            get
            {
                return _SDPFlowButtonEnable;
            }
            set
            {
                _SDPFlowButtonEnable = value;
                OnPropertyChanged("SDPFlowButtonEnable");
            }
        }

        public bool SIPMsgButtonEnable
        {
            get
            {
                return _SIPMsgButtonEnable;
            }
            set
            {
                _SIPMsgButtonEnable = value;
                OnPropertyChanged("SIPMsgButtonEnable");
            }
        }

        public bool LOPErrWarButtonEnable
        {
            get
            {
                return _LOPErrWarButtonEnable;
            }
            set
            {
                _LOPErrWarButtonEnable = value;
                OnPropertyChanged("LOPErrWarButtonEnable");
            }
        }

        public bool CallStatsButtonEnable
        {
            get
            {
                return _CallStatsButtonEnable;
            }
            set
            {
                _CallStatsButtonEnable = value;
                OnPropertyChanged("CallStatsButtonEnable");
            }
        }

        public double canvasHeight
        {
            get
            {
                return _canvasHeight;
            }
            set
            {
                _canvasHeight = value;
                OnPropertyChanged("canvasHeight");
            }
        }

        public double canvasWidth
        {
            get
            {
                return _canvasWidth;
            }
            set
            {
                _canvasWidth = value;
                OnPropertyChanged("canvasWidth");
            }
        }

        public string updateSipMsgBody
        {
            get
            {
                return _updateSipMsgBody;
            }
            set
            {
                _updateSipMsgBody = value;
                OnPropertyChanged("updateSipMsgBody");
            }
        }

        public string mvFileData
        {
            get
            {
                return _mvFileData;
            }
            set
            {
                _mvFileData = value;
                OnPropertyChanged("mvFileData");
            }
        }
        public UIElements()
        {
            canvasItemsOCList = new ObservableCollection<UIElement>();
            SDPFlowWindowSDPMessage = new ObservableCollection<string>();
            ThumbnailsGroup = new ObservableCollection<Expander>();
        }

        /// <summary>
        /// Disables all four buttons, empties the status text and clears the three collections.
        /// searchString, the canvas size, the SIP message body, mvFileData, the tree view and the
        /// canvas are left unchanged.
        /// </summary>
        internal void Reset()
        {
            statusBarValue = string.Empty;
            SDPFlowButtonEnable = false;
            SIPMsgButtonEnable = false;
            LOPErrWarButtonEnable = false;
            CallStatsButtonEnable = false;
            ThumbnailsGroup.Clear();
            SDPFlowWindowSDPMessage.Clear();
            canvasItemsOCList.Clear();
        }
    }

    public class GenInfo
    {
        /// <summary>
        /// Plain auto-properties with no change notification, so a bound view reads these values
        /// when the binding is set up and does not see later changes.
        /// </summary>
        public string updateRtcVersion { get; set; }
        public string updateRtmeVersion { get; set; }
        public bool updateRegistered { get; set; }
        public bool updateSecured { get; set; }
        public bool updateOptimized { get; set; }
        public string updateReasonCode { get; set; }
        public string updateCertValidFrom { get; set; }
        public string updateCertValidUntil { get; set; }

        public GenInfo() { }
    }
}
