/*
 * Shows one call's summary details in a WPF tab by making a bag of string properties the control's
 * DataContext. Each property raises a change notification when set. The constructor that takes a
 * call object builds the bag and sets it as the DataContext. It then copies each field of the
 * call's summary record, plus the call's ID string, into the bag, and each setter refreshes its
 * bound control. The parameterless constructor leaves the bag at its defaults: the call ID and
 * description show constant placeholder values, and the rest are null. A preview command handler
 * blocks cut and paste inside the tab.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using ConstantsNS;


namespace RTOP_Analyzer
{
    /// <summary>
    /// Every setter in this class stores the new value and then raises PropertyChanged with the
    /// property's own name. That is how WPF bindings learn that the displayed text has changed.
    /// </summary>
    public class CallSummaryTabUIElements : INotifyPropertyChanged
    {
        public CallSummaryTabUIElements()
        {
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler list is null until something subscribes, such as a binding. The check skips
        /// raising the event in that case instead of throwing. The string passed must match the
        /// public property name exactly, or the bound control will not refresh.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// No old-versus-new comparison is made, so assigning the same value again still raises
        /// PropertyChanged.
        /// </summary>
        public string connectionStatus { get { return _connectionStatus; }
                                    set {
                                        _connectionStatus = value;
                                        OnPropertyChanged("connectionStatus"); }
        }

        public string clientOS { get { return _clientOS; }
            set
            {
                _clientOS = value;
                 OnPropertyChanged("clientOS");
            }
        }
        public string VDAOS
        {
            get { return _VDAOS; }
            set
            {
                _VDAOS = value;
                OnPropertyChanged("VDAOS");
            }
        }

        public string MEVersion { get { return _MEVersion; }
            set
            {
                _MEVersion = value;
                OnPropertyChanged("MEVersion");
            }
        }

      
        public string connectorVer { get { return _connectorVer; }
            set
            {
                _connectorVer = value;
                OnPropertyChanged("connectorVer");
            }
        }
        public string SfBVersion { get { return _SfBVersion; }
            set
            {
                _SfBVersion = value;
                OnPropertyChanged("SfBVersion");
            }
        }



        public string fallbackMode { get { return _fallbackMode; }
                                    set {
                                        _fallbackMode = value;
                                        OnPropertyChanged("fallbackMode"); }
        }

        /// <summary>
        /// The call ID is set from the call object's ID string, not from the summary record that
        /// supplies the other values.
        /// </summary>
        public string summaryCallID { get { return _summaryCallID; }
                                        set {
                                            _summaryCallID = value;
                                            OnPropertyChanged("summaryCallID"); }
        }

        public string summaryDescription { get { return _summaryDescription; }
                                            set {
                                                _summaryDescription = value;
                                                 OnPropertyChanged("summaryDescription");
                                            }
        }

        public string finalStatus { get { return _finalStatus; }
            set {
                _finalStatus = value;
                OnPropertyChanged("finalStatus");
            }
        }

        public string videoCodecInbound { get { return _videoCodecInbound; }
                                            set {
                                                _videoCodecInbound = value;
                                                OnPropertyChanged("videoCodecInbound");
                                            }
        }
        public string videoCodecOutbound { get { return _videoCodecOutbound; }
                                            set {
                                                _videoCodecOutbound = value;
                                                OnPropertyChanged("videoCodecOutbound");
                                            }
        }
        public string audioCodecInbound { get { return _audioCodecInbound; }
                                            set {
                                                _audioCodecInbound = value;
                                                OnPropertyChanged("audioCodecInbound");
                                            }
        }
        public string audioCodecOutbound { get { return _audioCodecOutbound; }
                                            set {
                                                _audioCodecOutbound = value;
                                                OnPropertyChanged("audioCodecOutbound");
                                            }
        }
        public string audioVideo { get { return _audioVideo; }
                                    set {
                                        _audioVideo = value;
                                        OnPropertyChanged("audioVideo");
                                    }
        }
        public string callDuration { get { return _callDuration; }
                                    set {
                                        _callDuration = value;
                                        OnPropertyChanged("callDuration"); }
        }
        public string callee { get { return _callee; }
                                    set {
                                        _callee = value;
                                        OnPropertyChanged("callee"); }
        }
        public string caller { get { return _caller; }
                                    set {
                                        _caller = value;
                                         OnPropertyChanged("caller");
                                    }
        }

        public string callType { get { return _callType; }
                                    set {
                                        _callType = value;
                                        OnPropertyChanged("callType"); }
        }
        public string callStartedAt { get { return _callStartedAt; }
                                        set {
                                            _callStartedAt = value;
                                             OnPropertyChanged("callStartedAt");
                                        }
        }
        public string callFinishedAt { get { return _callFinishedAt; }
                                        set {
                                            _callFinishedAt = value;
                                            OnPropertyChanged("callFinishedAt"); }
        }


        private string _SfBVersion;
        private string _connectorVer;
        private string _MEVersion;
        private string _connectionStatus;
        private string _clientOS;
        private string _VDAOS;
        private string _fallbackMode;
        private string _callStartedAt;
        private string _callFinishedAt;
        private string _caller;
        private string _callee;
        private string _callType;
        private string _callDuration;
        private string _audioVideo;
        private string _audioCodecInbound;
        private string _audioCodecOutbound;
        private string _videoCodecInbound;
        private string _videoCodecOutbound;
        private string _finalStatus;
        /// <summary>
        /// These two fields start with constant placeholder text, so a tab built with the
        /// parameterless constructor still shows a label and description. Every other field starts
        /// as null and shows as empty.
        /// </summary>
        private string _summaryCallID = Constants.Initial_Summary_Label_Value;
        private string _summaryDescription = Constants.Initial_Summary_Description;
    }


    /// <summary>
    /// Interaction logic for CallSummaryTab.xaml
    /// </summary>
    public partial class CallSummaryTab : UserControl
    {


        /// <summary>
        /// This is the same instance assigned to DataContext. Code that sets its properties updates
        /// the on-screen values directly.
        /// </summary>
        public CallSummaryTabUIElements callSummaryTabUI;
        /// <summary>
        /// The field holds the reference the caller passed in, so it points at the same call object
        /// the caller holds.
        /// </summary>
        private DataStructuresNS.CallIDClass callIDInst;

        /// <summary>
        /// Used when no call is supplied; the bag keeps its initial values.
        /// </summary>
        public CallSummaryTab()
        {
            InitializeComponent();
            this.callSummaryTabUI = new CallSummaryTabUIElements();
            // Bindings in the XAML resolve property names against this object, so it must be the
            // DataContext for any values to appear.
            this.DataContext = this.callSummaryTabUI;
    
        }

        public CallSummaryTab(ref DataStructuresNS.CallIDClass callIDObj)
        {
            InitializeComponent();
            this.callSummaryTabUI = new CallSummaryTabUIElements();
            this.DataContext = this.callSummaryTabUI;
            this.callIDInst = callIDObj;
            // This runs after the bag becomes the DataContext, so each property assigned here
            // raises its notification to controls that are already bound.
            fillSummaryDetails(callIDInst);

        }

            /// <summary>
            /// Copies the summary record's values into the bag one property at a time, and each
            /// assignment raises its own PropertyChanged. The parameter has the same name as the
            /// field and hides it inside this method. Null strings in the record pass through
            /// unchanged and show as empty.
            /// </summary>
            private void fillSummaryDetails(DataStructuresNS.CallIDClass callIDInst)
            {
                DataStructuresNS.callDetailsSummary callSummaryStruct = callIDInst.callSummary;
                callSummaryTabUI.callee = callSummaryStruct.callee;
                callSummaryTabUI.callStartedAt = callSummaryStruct.callStartedAt;
                callSummaryTabUI.callFinishedAt = callSummaryStruct.callFinishedAt;
                callSummaryTabUI.callDuration = callSummaryStruct.callDuration;
                callSummaryTabUI.audioVideo = callSummaryStruct.audioVideo;
                callSummaryTabUI.audioCodecInbound = callSummaryStruct.audioCodecInbound;
                callSummaryTabUI.audioCodecOutbound = callSummaryStruct.audioCodecOutbound;
                callSummaryTabUI.videoCodecInbound = callSummaryStruct.videoCodecInbound;
                callSummaryTabUI.videoCodecOutbound = callSummaryStruct.videoCodecOutbound;

                callSummaryTabUI.finalStatus = callSummaryStruct.finalStatus;
                callSummaryTabUI.caller = callSummaryStruct.caller;
                callSummaryTabUI.callType = callSummaryStruct.callType;
                callSummaryTabUI.SfBVersion = callSummaryStruct.SfBVersion;
                callSummaryTabUI.connectorVer = callSummaryStruct.connectorVer;
                callSummaryTabUI.MEVersion = callSummaryStruct.MEVersion;
                callSummaryTabUI.connectionStatus = callSummaryStruct.connectionStatus;
                callSummaryTabUI.callType = callSummaryStruct.callType;
                callSummaryTabUI.clientOS = callSummaryStruct.clientOS;
                callSummaryTabUI.VDAOS = callSummaryStruct.VDAOS;
                callSummaryTabUI.summaryDescription = callSummaryStruct.summaryDescription;
                callSummaryTabUI.fallbackMode = callSummaryStruct.fallbackMode;
                // The ID text comes from the call object rather than the summary record, and it
                // replaces the initial placeholder label.
                callSummaryTabUI.summaryCallID = callIDInst.callIDStr;
            }

        /// <summary>
        /// Runs during the preview pass of command routing, before the controls inside the tab
        /// handle the command.
        /// </summary>
        private void Summary_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Disable cut and paste of all kind to summary window.
            if ((e.Command == ApplicationCommands.Cut) ||
                (e.Command == ApplicationCommands.Paste))
            {
                // Reporting that the command cannot execute disables Cut and Paste shortcuts and
                // menu entries in this tab. Setting Handled stops the query from routing further.
                // Other commands, such as Copy, are left alone, so text can still be copied out.
                e.CanExecute = false;
                e.Handled = true;
            }

        }
    }

}
