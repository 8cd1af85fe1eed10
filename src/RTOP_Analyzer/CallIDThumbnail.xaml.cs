/*
 * A WPF user control that shows one call's summary (call ID, caller, callee, start time and two
 * version strings) through a bindable view-model. The constructor that takes a CallIDClass copies
 * its fields into a CallIDThumbnailUIElements instance. Along the way, any text longer than 32
 * characters gets a middle ellipsis and the full text goes into the matching label's tooltip. That
 * instance then becomes the DataContext. The full call ID is kept so the context menu and the
 * analyze button can copy it or hand it to the UI manager, and a Ctrl+click on the border asks the
 * manager to open the call's file at its line. The parameterless constructor leaves every field
 * empty and adds no context menu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using DataStructuresNS;
using UIManagerNS;
using System.ComponentModel;
using System.Windows.Input;
using ConstantsNS;

namespace RTOP_Analyzer
{
    public partial class CallIDThumbnailClass : UserControl
    {
        /// <summary>
        /// Tells getShorterStr which label should receive the full text as its tooltip.
        /// </summary>
        enum StrType {INVALID,
                        CALLID,
                        CALLER,
                        CALLEE,
                        };
        private CallIDThumbnailUIElements callIDThumbnailUI;

        /// <summary>
        /// Full, unshortened call ID. It stays empty until fillCallIDThumbnail runs, and both copy
        /// and analyze read it.
        /// </summary>
        private string thisCallIDStr= string.Empty;
        /// <summary>
        /// Display limit. Longer strings are cut to exactly this length, including the three-dot
        /// ellipsis.
        /// </summary>
        private int strMaxSize = 32;
        public CallIDClass callIDInst = default(CallIDClass);
        public CallIDThumbnailClass() {
            InitializeComponent();

            this.callIDThumbnailUI = new CallIDThumbnailUIElements();
            this.DataContext = this.callIDThumbnailUI;
        }

        public CallIDThumbnailClass(ref CallIDClass callIDObj) {
            InitializeComponent();

            this.callIDThumbnailUI = new CallIDThumbnailUIElements();
            // Must come after InitializeComponent, because getShorterStr sets tooltips on the
            // named labels created there.
            fillCallIDThumbnail(ref callIDThumbnailUI, ref callIDObj);
            this.callIDInst = callIDObj;
            this.DataContext = this.callIDThumbnailUI;

            //add context menu
            addContextMenuForCallIDThumbnail();
        }

        private void addContextMenuForCallIDThumbnail()
        {
            ContextMenu menu = new ContextMenu();
            MenuItem copyItem = new MenuItem();
            copyItem.Header = Constants.Copy_CallID;
            copyItem.Click += copyItemContextMenu_Click;
            menu.Items.Add(copyItem);

            //analyze
            MenuItem analyzeItem = new MenuItem();
            analyzeItem.Header = "Analyze";
            analyzeItem.Click += AnalyzeItem_Click;
            menu.Items.Add(analyzeItem);
            this.ContextMenu = menu;
        }

        private void AnalyzeItem_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManagerInstance.handleAnalyzeCall(this.thisCallIDStr);
        }

        private void copyItemContextMenu_Click(object sender, RoutedEventArgs e)
        {
            try {
                // Clipboard access can throw when another process holds the clipboard. The
                // exception is swallowed, so the copy then silently does nothing.
                Clipboard.SetDataObject(this.thisCallIDStr);
            } catch (System.Exception) {
            }
        }

        private void fillCallIDThumbnail(ref CallIDThumbnailUIElements callIDThumbnailUI, 
                                            ref CallIDClass callIDInst)
        {
            // Strings at or under the limit pass through unchanged. Length is read directly, so
            // callIDStr, caller and callee must not be null.
            callIDThumbnailUI.callID = (callIDInst.callIDStr.Length <= strMaxSize) ? callIDInst.callIDStr : getShorterStr(callIDInst.callIDStr, StrType.CALLID);
            callIDThumbnailUI.caller = (callIDInst.callSummary.caller.Length <= strMaxSize) ? callIDInst.callSummary.caller : getShorterStr(callIDInst.callSummary.caller, StrType.CALLER);
            callIDThumbnailUI.callee = (callIDInst.callSummary.callee.Length <= strMaxSize) ? callIDInst.callSummary.callee : getShorterStr(callIDInst.callSummary.callee, StrType.CALLEE); 
            callIDThumbnailUI.startTime = callIDInst.callSummary.callStartedAt;
            // Suffixes tell the two otherwise bare version numbers apart in the display.
            callIDThumbnailUI.RTCVersion = callIDInst.callSummary.connectorVer + "(RTC)";
            callIDThumbnailUI.RTMEVersion = callIDInst.callSummary.MEVersion + "(RTME)";
            this.thisCallIDStr = callIDInst.callIDStr;
        }

        private string getShorterStr(string longStr, StrType type)
        {
            // Only reached when the length exceeds strMaxSize, so toReduce is at least 4. For a
            // 40-character string, toReduce = 43 - 32 = 11 and firstPart = (40 - 11) / 2 = 14. The
            // result keeps the first 14 characters, then "...", then the last 15, which is 32 in
            // all.
            int toReduce = (longStr.Length + 3) - this.strMaxSize;
            int firstPart = (longStr.Length - toReduce)/2;
            string shortStr = longStr.Remove(firstPart, toReduce).Insert(firstPart, "...");

            // The tooltip is set only here, so a label shows its full text on hover only when that
            // text was shortened.
            if (type == StrType.CALLID)
            {
                CallIDLabel.ToolTip = longStr;
                return shortStr;
            }

            if (type == StrType.CALLER) {
                CallerLabel.ToolTip = longStr;
                return shortStr;
            }

            if(type == StrType.CALLEE) {
                CalleeLabel.ToolTip = longStr;
            }

            return shortStr;
        }

        private void AnalyzeButton_Click(object sender, RoutedEventArgs e)
        {
            UIManager.UIManagerInstance.handleAnalyzeCall(this.thisCallIDStr);
        }
        private void brdr_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // The bitwise test also accepts Ctrl held together with other modifiers. A plain left
            // click does nothing here.
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) {
                //Control - key is down
                UIManager.UIManagerInstance.openFile(callIDInst.fileName, callIDInst.lineNo);
            }
        }

        private void brdr_GotFocus(object sender, RoutedEventArgs e) {
            // Focus swaps the border between two background colours, and LostFocus restores the
            // default one.
            this.brdr.Background = Brushes.Moccasin;
        }

        private void brdr_LostFocus(object sender, RoutedEventArgs e) {
            this.brdr.Background = Brushes.AliceBlue;
        }
    }

    /// <summary>
    /// View-model bound by the thumbnail. Each setter stores the value and raises PropertyChanged
    /// with the property's exact name, which is what bindings match on to refresh the labels.
    /// </summary>
    public class CallIDThumbnailUIElements : INotifyPropertyChanged
    {
        private string _callID = string.Empty;
        private string _caller = string.Empty;
        private string _callee = string.Empty;
        private string _startTime = string.Empty;
        private string _RTCVersion = string.Empty;
        private string _RTMEVersion = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string property)
        {
            // With no subscribers the event is null, so it is raised only when something is
            // listening.
            if(PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        public string callID
        {
            get { return this._callID; }
            set { 
                this._callID = value;
                OnPropertyChanged("callID");
            }
        }
        public string caller
        {
            get { return this._caller; }
            set
            {
                this._caller = value;
                OnPropertyChanged("caller");
            }
        }
        public string callee
        {
            get { return this._callee; }
            set
            {
                this._callee = value;
                OnPropertyChanged("callee");
            }
        }
        public string startTime
        {
            get { return this._startTime; }
            set
            {
                this._startTime = value;
                OnPropertyChanged("startTime");
            }
        }
        public string RTCVersion
        {
            get { return this._RTCVersion; }
            set
            {
                this._RTCVersion = value;
                OnPropertyChanged("RTCVersion");
            }
        }
        public string RTMEVersion
        {
            get { return this._RTMEVersion; }
            set
            {
                this._RTMEVersion = value;
                OnPropertyChanged("RTMEVersion");
            }
        }
    }
}
