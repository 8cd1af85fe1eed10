/*
 * Turns parsed call-log data into the WPF views of the analyzer through one shared instance.
 * startProcessing stores the loaded file data and calls createAllUIElements. That method adds one
 * group of call thumbnails per log folder and builds each call's sequence diagram in advance.
 * createHopsOnCanvas draws the endpoint lines and records their positions, and
 * createSipMessagesOnCanvas then places each message by looking those positions up. Search,
 * ordering and expand/collapse requests rebuild or adjust the groups from a master dictionary
 * keyed by folder path. Opening a call builds a tabbed analysis window and registers its tabs by
 * call ID, so later clicks and list selections can push message bodies into them.
 */
using CallAnalysisTabsNS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Text;
using SDPFlowWindow;
using LinesArrows;
using ConstantsNS;
using System.Diagnostics;
using CommonNS;
using LOPManagerNS;
using DataStructuresNS;
using SIPMessagesWindow;
using QOEWindow;
using ViewNS;
using LOPErrorsWarningsWindow;
using System.Windows.Controls.Primitives;
using RTOP_Analyzer;
using System.Windows.Documents;

namespace UIManagerNS
{
    /// <summary>
    /// Reached only through UIManagerInstance, since the constructor is private. It owns the
    /// per-call window dictionaries and the thumbnail master dictionary. Its static layout values
    /// are shared by both diagram builders and the event handlers.
    /// </summary>
    public sealed class UIManager
    {     
        /// <summary>
        /// The FileData most recently passed to startProcessing.
        /// </summary>
        private FileData fileData;
        /// <summary>
        /// Set from the LOP manager's list in startProcessing. Every call lookup searches all files
        /// in it, so it must be set before any Draw or handle method runs.
        /// </summary>
        private List<FileData> fileDataList;

        /// <summary>
        /// Volatile so that a thread taking the unlocked fast path in UIManagerInstance sees the
        /// fully published reference.
        /// </summary>
        private static volatile UIManager _UIManagerInstance;
        /// <summary>
        /// Guards creation of the single instance in UIManagerInstance.
        /// </summary>
        private static object lockItem = new object();
        //LOP Log object to print timestamps/threadid/linexxxx/file etc
        private LOPLoggingMgr m_log;

        //Layout values for drawing on the canvas
        public static double Initial_Padding_X = 130;//Left Margin for displaying first item from left
        /// <summary>
        /// Top of every hop line, and the baseline from which messages step down. The first message
        /// row sits at 50 + 35 = 85.
        /// </summary>
        public static double Initial_Padding_Y = 50;//Topmost margin

        //Hop (Vertical Lines)
        public static double Hop_Separation_Distance = 400;//Hoplines are spaced horizontally Hop_Separation_Distance apart.

        //Message (Horizontal Lines)
        public static double Message_Seperation_Distance = 35;//Message seperations

        public static double Hop_Text_Size = 10;
        /// <summary>
        /// Vertical gap between an arrow and the label above it, and the horizontal gap between an
        /// arrow end and its label. State boxes get this gap added back, so they sit lower than
        /// message labels.
        /// </summary>
        public static double Line_And_Text_Space = 10;//Space between horizontal line and text above it

        //Message Text Size - It's height is the difference between last line and it's top Y value.
        public static double Message_Text_Size = 10;

        /// <summary>
        /// Rough width of one character, used to estimate text width for placement. For example, a
        /// 12-character timestamp is shifted 72 units to the left of its anchor.
        /// </summary>
        public static double Text_Size_On_Canvas = 6;//For SIP msg names
        /// <summary>
        /// Gap between a hop line and the start of an arrow. createHopsOnCanvas also uses seven
        /// times this value (21) to lift hop names above the lines.
        /// </summary>
        public static double Line_Arrow_Space = 3;//Horizontal space between start of horizontal line from hopline and corresponding arrow
        //Dictionary to contain SDPFlow UI Stuff for every CallID.
        //Call ID, SDPFlowWindowE
        private Dictionary<string, SDPFlowTabClass> callIDSDPFlowWindowDict;
        /// <summary>
        /// Maps a call ID to its SIP messages tab. DrawSIPMessages replaces the entry, and
        /// SIPMessagesListbox_SelectionChanged uses it to find the tab that shows a selected
        /// message body.
        /// </summary>
        private Dictionary<string, SIPMessagesTabClass> callIDSIPMessagesDict;
        /// <summary>
        /// Maps a call ID to its analysis window. handleAnalyzeCall reuses a loaded window and
        /// drops a closed one. clearData and closeAllChildWindows close every window held here.
        /// </summary>
        private Dictionary<string, CallAnalysisTabs> callIDCallAnalysisDict;
        /// <summary>
        /// Set by handleAnalyzeCall and read by every Draw method. getCallIDInstFromFileDataList
        /// also uses it when no ID is passed, so it must hold the target call before
        /// DrawCallAnalysisTabs runs.
        /// </summary>
        public static string CurrentSelectedCallID = String.Empty;

        /* Master dictionary to maintain the threadnails of call ids of previous and current logs. This is more usefull to maintain list of all 
         * thumbnails in a session instead of current log. Add/remove thumbnail from UIManager function is proxied anyway with entry in master dictionary */
        private Dictionary<string, List<CallIDThumbnailClass>> folderPathCallIDThumbnailsMasterDict;

        //For highlight toggle of last clicked arrow in diagram
        private Arrow prevArrow;
        /// <summary>
        /// The message label clicked last. The next click restores its background, so only one
        /// label stays highlighted.
        /// </summary>
        private Border prevBorder;

        //Object which will contain all UI updating elements.Will be passed as datacontext to MainWindow
        public UIElements updateUIElements;

        /// <summary>
        /// Bound general-information object, overwritten by updateGenInfoObject. It shows the
        /// values of the most recently loaded file.
        /// </summary>
        public ViewNS.GenInfo updateGenInfo;

        /// <summary>
        /// Shared ordering choice, last call first by default. handleCallOrder compares against it
        /// to skip no-op requests, and both thumbnail builders sort by it.
        /// </summary>
        public static DataStructuresNS.CallOrderEnum callOrder = DataStructuresNS.CallOrderEnum.LASTCALLFIRST;

        /// <summary>
        /// Shared expand/collapse choice. filterCallIDThumbnails applies it to rebuilt groups, and
        /// handleExpandCollapse applies it to existing ones.
        /// </summary>
        public static DataStructuresNS.ExpandCollapse excol = DataStructuresNS.ExpandCollapse.EXPANDALL;

        /// <summary>
        /// Remembered so that reordering through handleCallOrder rebuilds the groups with the same
        /// search text still applied.
        /// </summary>
        public static String currentSearchStr = String.Empty;

        /// <summary>
        /// Creates all dictionaries and the bound UI objects up front, so their references exist
        /// from the first access of UIManagerInstance.
        /// </summary>
        private UIManager()
        {
            m_log = CommonNS.LOPLoggingMgr.getInstance("UIManager");
            // The SDP and SIP dictionaries are filled as analysis windows open. The analysis
            // dictionary is filled by DrawCallAnalysisTabs.
            callIDSDPFlowWindowDict = new Dictionary<string, SDPFlowTabClass>();
            callIDSIPMessagesDict = new Dictionary<string, SIPMessagesTabClass>();
            callIDCallAnalysisDict = new Dictionary<string, CallAnalysisTabs>();
            folderPathCallIDThumbnailsMasterDict = new Dictionary<string, List<CallIDThumbnailClass>>();
            // Holds the thumbnail groups and the status bar value that MainWindow binds to.
            updateUIElements = new UIElements();
            updateGenInfo = new ViewNS.GenInfo();
        }

        //Called on MainWindow closing
        public void clearData()
        {
            m_log.Debug("clearData | Clearing the data structures.");

            // These two dictionaries are simply emptied. The windows that hold those tabs are
            // closed in the loop below.
            callIDSDPFlowWindowDict.Clear();
            callIDSIPMessagesDict.Clear();

            //Close before clearing the references.
            foreach (KeyValuePair<string, CallAnalysisTabs> kvp in callIDCallAnalysisDict)
            {
                // Each window is closed while the dictionary still references it. Clearing first
                // would lose the handles needed to close them.
                kvp.Value.Close();
            }
            // The entries are dropped only after every window has been closed.
            callIDCallAnalysisDict.Clear();

            //Clear the Tree to Origin
            updateUIElements.Reset();

            //Clear items from the dictionary
            foreach (KeyValuePair<string, List<CallIDThumbnailClass>> kvp in folderPathCallIDThumbnailsMasterDict)
            {
                // The same list objects were handed to the thumbnail groups in
                // createAllUIElements. Emptying them also empties them for any other holder of
                // those references.
                List<CallIDThumbnailClass> cidtList = kvp.Value;
                // Each folder's thumbnail list is emptied before the dictionary itself is cleared.
                cidtList.Clear();
            }
            //Clear the dictionary
            folderPathCallIDThumbnailsMasterDict.Clear();
        }

        /// <summary>
        /// Double-checked locking: the lock is taken only while the instance is still null.
        /// </summary>
        public static UIManager UIManagerInstance // singleton accesser
        {
            get
            {
                // Fast path: once the instance exists, no lock is taken.
                if (_UIManagerInstance == null)
                {

                    // Only one thread at a time can enter the creation block.
                    lock (lockItem)
                    {
                        // Checked again inside the lock, because another thread may have created
                        // the instance between the first check and acquiring the lock.
                        if (_UIManagerInstance == null)
                        {
                            _UIManagerInstance = new UIManager();
                        }
                    }
                }
                return _UIManagerInstance;
            }
        }

        /// <summary>
        /// Entry point after a log folder has been parsed. The ref parameter is only read, not
        /// reassigned.
        /// </summary>
        public void startProcessing(ref FileData fileData)
        {
            try
            {
                m_log.Debug("startProcessing | Creating CallIDTree");

                this.fileData = fileData;
                // The manager's shared list of every loaded file, so later call lookups search all
                // loaded logs and not just this one.
                fileDataList = LOPManagerNS.LOPManager.LOPMgrInstance.fileDataList;

                // Adds this file's thumbnail group and builds every call's diagram.
                createAllUIElements(ref fileData);
            }
            catch (Exception e)
            {
                // Any exception while building the UI is shown in a message box and logged instead
                // of propagating. Whatever was built before the failure stays in place.
                System.Windows.Forms.MessageBox.Show(e.ToString(),
                    "Exception Caught!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                m_log.Debug("startProcessing: caught exception: {0}", e.ToString());
            }
        }

        /// <summary>
        /// Returns the first match in fileDataList order, so if two loaded files share a call ID,
        /// the earlier file wins. An empty or omitted ID means CurrentSelectedCallID. On no match
        /// it returns false and sets the out value to null.
        /// </summary>
        private bool getCallIDInstFromFileDataList(out CallIDClass callIDInst, string callIDStr = "")
        {
            CallIDClass callIDV = null;

            //No CallID present, use selected callID 
            if (String.IsNullOrEmpty(callIDStr))
            {
                // Lets callers that already set CurrentSelectedCallID omit the argument.
                callIDStr = CurrentSelectedCallID;
            }

            foreach (FileData fd in fileDataList)
            {
                // Each file keeps its own call dictionary keyed by call ID string.
                if (fd.callIDDict.TryGetValue(callIDStr, out callIDV))
                {
                    callIDInst = callIDV;
                    return true;
                }
            }

            // The out parameter must be assigned on every path, so it is set to null on a miss.
            callIDInst = null;

            return false;
        }

        /// <summary>
        /// Builds a call's sequence diagram once, at load time, and stores it in
        /// callIDInst.canvasDetails. DrawSDPFlow later copies the stored items into the SDP tab
        /// without redrawing them.
        /// </summary>
        private void createCallIDCanvases(ref CallIDClass callIDInst)
        {
            //ouccList contains list of UI objects to be added on the canvass in CallAnalysis tab. first SDP flow tab will use this list.
            callIDCanvas cidCanvas = new callIDCanvas();
            // The elements are collected in order: hop lines and names first, then messages, then
            // the legend.
            cidCanvas.canvasItemsList = new List<UIElement>();

            m_log.Debug("createCallIDCanvas | ============", callIDInst.callIDStr, "============");
            m_log.Debug("createCallIDCanvas | Creating ", callIDInst.hopsHash.Count().ToString(), " hops on the canvas");
            // Must run before the message step. It fills hopLocationDict, which the message
            // placement looks up for every arrow.
            createHopsOnCanvas(ref cidCanvas, ref callIDInst);


            m_log.Debug("createCallIDCanvas | Adding ", callIDInst.messagesList.Count().ToString(), " Messages to the canvas");
            // Messages whose endpoints have no hop are skipped, so the diagram may hold fewer rows
            // than the message count.
            createSipMessagesOnCanvas(ref cidCanvas, ref callIDInst);
            
            m_log.Debug("createCallIDCanvas | Adding ", callIDInst.callIDStr, " to dictionary.");

            //Save the canvas details of this callID.
            callIDInst.canvasDetails = cidCanvas;
        }

        /// <summary>
        /// Writes the bound status bar text.
        /// </summary>
        public void setStatusBarValue(String str)
        {
            updateUIElements.statusBarValue = str;
        }

        /// <summary>
        /// Draws each message as one row, 35 units below the previous one. Messages with an
        /// offer/answer state between placeholder endpoints become green state boxes beside the
        /// local hop, with no arrow. All other messages become an arrow between their two hops,
        /// with a clickable label and a timestamp.
        /// </summary>
        private void createSipMessagesOnCanvas(ref callIDCanvas cidCanvas, ref CallIDClass callIDInst)
        {
            double X1;
            // Y1 and Y2 move together and are advanced only for messages that are actually drawn.
            double Y1 = Initial_Padding_Y;
            double X2;
            double Y2 = Initial_Padding_Y;

            double opTextYCoordinate; //SIP method text (y cood), display text above nexy sip/sdp message
            double sipMethodTextX;

            // Both are filled by dictionary lookups on each pass. The destination is needed only
            // for arrows.
            HopLocation sourceHop = null;
            HopLocation destinationHop = null;

            //SDP exchange states like offer state/provisional offer state/answer states
            bool sdpState = false;

            // messagesList is read in stored order, which becomes the top-to-bottom order of the
            // diagram.
            foreach (SDPMessage msg in callIDInst.messagesList)
            {
                // A message counts as a state entry only if both source and destination contain
                // the initial-IP constant and offerAnswerState is non-empty. With an empty state,
                // the same endpoints take the arrow path and need hops of their own.
                if (msg != null)
                {
                    //Make a seperate SDP Entry to show SDP Flow State
                    if (((msg.source.Contains(ConstantsNS.Constants.SIPMsgSrcDestInitialIP)) && (msg.dest.Contains(ConstantsNS.Constants.SIPMsgSrcDestInitialIP))) && (msg.offerAnswerState.Length > 0))
                    {
                        sdpState = true;
                    }
                    else
                    {
                        sdpState = false;
                    }

                    //If SDPFlowState, draw on source hop location only
                    if (sdpState)
                    {
                        // State entries are anchored to the local IP's hop, using the same
                        // "callID_endpoint" key that createHopsOnCanvas stores.
                        if (callIDInst.hopLocationDict.TryGetValue(callIDInst.callIDStr + "_" + callIDInst.localIP, out sourceHop))
                        {
                        }
                        else
                        {
                            m_log.Debug("createSipMessagesOnCanvas | could not find callIDInst.localIP: ", callIDInst.localIP, " in hopLocationDict");
                            // Skips the message before Y1 is advanced, so a skipped message leaves
                            // no empty row.
                            continue;
                        }
                    }

                    // An arrow needs both endpoints to resolve to hops. If either lookup fails,
                    // the message is skipped.
                    if (!sdpState)
                    {
                        //Get Source Hop
                        if (!callIDInst.hopLocationDict.TryGetValue(callIDInst.callIDStr + "_" + msg.source, out sourceHop) ||
                        !callIDInst.hopLocationDict.TryGetValue(callIDInst.callIDStr + "_" + msg.dest, out destinationHop))
                        {
                            // Logs every stored hop key with its coordinates, so a key mismatch
                            // can be seen in the log.
                            m_log.Debug("createSipMessagesOnCanvas | Error: source/destination not found in hopLocationDict, msg.source:", msg.source, " msg.dest:", msg.dest);
                            m_log.Debug("createSipMessagesOnCanvas | List of entries in hopLocationDict");

                            /* Print all Hoplocation - just to make sure that hops are created correctly.
                             * Assuming if there is differences in from/to and contact/via then they would not be created at all. (Else what has to be hash value.) */
                            foreach (KeyValuePair<string, HopLocation> entry in callIDInst.hopLocationDict)
                            {
                                HopLocation entryHop = entry.Value;
                                m_log.Debug("createSipMessagesOnCanvas | ", entry.Key.ToString(), "(", entryHop.X1.ToString(), ",", entryHop.Y1.ToString(), ") (", entryHop.X2.ToString(), ",", entryHop.Y2.ToString(), ")");
                            }
                            // Skipped without using a row, like the state-entry case.
                            continue;//Shouldn't happen
                        }
                    }

                    // Each drawn message moves one row down. For example, the first lands at 85
                    // and the second at 120.
                    Y1 = Y2 = Y1 + Message_Seperation_Distance;

                    TextBlock opTextBlock = new TextBlock();
                    opTextBlock.Foreground = new SolidColorBrush(Colors.Black);
                    opTextBlock.Padding = new Thickness(2);

                    String SIPMethod = "";
                    if (!sdpState)
                    {
                        // The final value is appended when present. For example, name "INVITE"
                        // with final "200" gives "INVITE, final=200".
                        if (msg.final.Length > 0)
                        {
                            SIPMethod = ", final=" + msg.final;
                        }
                        opTextBlock.Text = msg.name + SIPMethod;
                    }
                    else
                    {
                        // State boxes show only the offer/answer state text.
                        opTextBlock.Text = msg.offerAnswerState;
                    }

                    // Places the label above the arrow: at row 85 its top is 85 - 10 - 10 = 65.
                    opTextYCoordinate = Y1 - Line_And_Text_Space - Message_Text_Size;

                    if (sdpState)
                    {
                        // State boxes have no arrow to clear, so they move down by the gap: 65
                        // becomes 75.
                        opTextYCoordinate += Line_And_Text_Space;
                    }

                    TextBlock textBlock = new TextBlock();
                    // The timestamp is drawn as a separate element beside the arrow.
                    textBlock.Text = msg.time;
                    BorderExt textBlockBorder = new BorderExt();

                    // Message labels start PaleTurquoise and state boxes LightGreen. These match
                    // the legend colors, and the click handler restores PaleTurquoise.
                    textBlockBorder.Background = System.Windows.Media.Brushes.PaleTurquoise;

                    if (sdpState)
                    {
                        textBlockBorder.Background = Brushes.LightGreen;
                    }

                    textBlockBorder.BorderBrush = Brushes.Black;
                    textBlockBorder.BorderThickness = new Thickness(1);
                    textBlockBorder.CornerRadius = new CornerRadius(5);

                    // The bordered label is the clickable element that carries the message.
                    textBlockBorder.Child = opTextBlock;

                    // Stays null for state entries. Such entries add no arrow below.
                    Arrow arrow = null;
                    if (!sdpState)
                    {
                        // Direction comes from the hop X positions. Equal positions take the
                        // left-pointing branch. For example, source at 130 and destination at 530
                        // give an arrow from 133 to 527, with the label starting at 143.
                        if (sourceHop.X1 < destinationHop.X1)
                        {
                            //Create Source Arrow
                            X1 = sourceHop.X1 + Line_Arrow_Space;

                            //destination arrow
                            X2 = destinationHop.X1 - Line_Arrow_Space;

                            // In the right-pointing case the source end is the left end.
                            arrow = new Arrow(new Point(X1, Y1), new Point(X2, Y2), ArrowDirection.RIGHT);

                            sipMethodTextX = X1 + Line_And_Text_Space;

                            Canvas.SetLeft(textBlockBorder, sipMethodTextX);
                            Canvas.SetLeft(textBlock, X1 - textBlock.Text.Length * Text_Size_On_Canvas);
                        }
                        else
                        {
                            //Create Source Arrow
                            X1 = sourceHop.X1 - Line_Arrow_Space;

                            //destination arrow
                            X2 = destinationHop.X1 + Line_Arrow_Space;

                            // The points are passed left end first in this branch too. The
                            // direction value says which end gets the head.
                            arrow = new Arrow(new Point(X2, Y2), new Point(X1, Y1), ArrowDirection.LEFT);

                            // The label is placed to end 10 units left of the source end, using
                            // the estimated width. For source 530 and a 6-character label: 527 -
                            // 10 - 36 = 481.
                            sipMethodTextX = X1 - Line_And_Text_Space - opTextBlock.Text.Length * Text_Size_On_Canvas;

                            Canvas.SetLeft(textBlockBorder, sipMethodTextX);
                            // In both branches the timestamp sits just left of the arrow's left
                            // end: the source end when pointing right, the destination end when
                            // pointing left.
                            Canvas.SetLeft(textBlock, X2 - textBlock.Text.Length * Text_Size_On_Canvas);
                        }

                        // Only message labels get handlers. Left click shows the body and
                        // highlights the label, and right click opens the log file at the
                        // message's line.
                        textBlockBorder.MouseLeftButtonDown += sipMsgTextBrdr_MouseLeftButtonDown;
                        textBlockBorder.MouseRightButtonDown += SipMsgTextBrdr_MouseRightButtonDown;
                    }
                    else
                    {
                        // A state box is offset right from the local hop, like the start of a
                        // right-pointing arrow.
                        X1 = sourceHop.X1 + Line_Arrow_Space;

                        sipMethodTextX = X1 + Line_And_Text_Space;

                        Canvas.SetLeft(textBlockBorder, sipMethodTextX);
                        Canvas.SetLeft(textBlock, X1 - textBlock.Text.Length * Text_Size_On_Canvas);
                    }


                    // Every element of a row shares the label's top. The timestamp sits 10 units
                    // lower.
                    Canvas.SetTop(textBlockBorder, opTextYCoordinate);
                    Canvas.SetTop(textBlock, opTextYCoordinate + 10);

                    m_log.Debug("createSipMessagesOnCanvas | Adding SIP request/response with ", opTextBlock.Text, " to the canvas, from source:", msg.source, " to dest:", msg.dest);

                    if (!sdpState)
                    {
                        // Arrows are added before their labels, so labels are drawn on top.
                        cidCanvas.canvasItemsList.Add(arrow);
                    }
                    cidCanvas.canvasItemsList.Add(textBlockBorder);
                    cidCanvas.canvasItemsList.Add(textBlock);

                    if (!sdpState)
                    {
                        // The message is attached only to clickable labels, since both mouse
                        // handlers read sdpMsg.
                        textBlockBorder.sdpMsg = msg;
                    }
                }
            }

            //Draw State Legend
            Rectangle csRect = new Rectangle { Height = 10, Width = 10, Fill = System.Windows.Media.Brushes.LightGreen };
            // The legend sits at fixed coordinates in the top-left corner, above the hop names
            // that start at Y 29.
            csRect.Stroke = Brushes.Black;
            Canvas.SetLeft(csRect, 0);
            Canvas.SetTop(csRect, 3);

            TextBlock csText = new TextBlock();
            csText.Text = ConstantsNS.Constants.CallState_Legend;

            Canvas.SetLeft(csText, 15);
            Canvas.SetTop(csText, 0);

            //Draw SDPFlow Legend
            Rectangle sdpRect = new Rectangle { Height = 10, Width = 10, Fill = System.Windows.Media.Brushes.PaleTurquoise };
            sdpRect.Stroke = Brushes.Black;
            // The second legend entry starts after the estimated width of the first legend text
            // plus a 20-unit gap. Its text is 15 units further right.
            Canvas.SetLeft(sdpRect, ConstantsNS.Constants.CallState_Legend.Length * Text_Size_On_Canvas + 20);
            Canvas.SetTop(sdpRect, 3);

            TextBlock sdpText = new TextBlock();
            sdpText.Text = ConstantsNS.Constants.SDP_Legend;

            Canvas.SetLeft(sdpText, ConstantsNS.Constants.CallState_Legend.Length * Text_Size_On_Canvas + 20 + 15);
            Canvas.SetTop(sdpText, 0);

            // Legend items are appended last, after every message row.
            cidCanvas.canvasItemsList.Add(csRect);
            cidCanvas.canvasItemsList.Add(csText);
            cidCanvas.canvasItemsList.Add(sdpRect);
            cidCanvas.canvasItemsList.Add(sdpText);
        }

        /// <summary>
        /// Opens the log file at the line the clicked message came from.
        /// </summary>
        private void SipMsgTextBrdr_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            BorderExt bordExt = (BorderExt)sender;
            openFile(bordExt.sdpMsg.fileName, bordExt.sdpMsg.lineNo);           
        }

        /// <summary>
        /// Does nothing if the file is missing. It prefers an editor executable at either of two
        /// fixed install paths and passes the line number to it. Otherwise it hands the file to
        /// Process.Start and ignores the line number.
        /// </summary>
        public void openFile(String fileName, Int32 lineNo)
        {
            if (!File.Exists(fileName))
            {
                m_log.Debug("openFile | ", fileName, " does not exist.");
                return;
            }

            String FileExePath = "";
            if (File.Exists(@"C:\Program Files\Notepad++\notepad++.exe"))
            {
                FileExePath = @"C:\Program Files\Notepad++\notepad++.exe";
            }
            else if (File.Exists(@"C:\Program Files (x86)\Notepad++\notepad++.exe"))
            {
                FileExePath = @"C:\Program Files (x86)\Notepad++\notepad++.exe";
            }

            if (FileExePath.Length > 0)
            {
                StringBuilder args = new StringBuilder();
                args.AppendFormat("\"{0}\" -n{1}", fileName, lineNo);
            
                Process.Start(FileExePath, args.ToString());
            }
            else
            {
                // No editor was found, so the file alone is passed and no line is selected.
                Process.Start(fileName);
            }
        }

        /// <summary>
        /// Does nothing when the order is unchanged. Otherwise it rebuilds every folder group with
        /// the current search text, so the active filter is kept.
        /// </summary>
        internal void handleCallOrder(CallOrderEnum orderType)
        {
            if (UIManager.callOrder == orderType)
            {
                /* No need to reorder - requested on same order */
                return;
            }

            UIManager.callOrder = orderType;

            filterCallIDThumbnails(currentSearchStr);
            return;
        }

        /// <summary>
        /// Only flips IsExpanded on the groups already shown. Nothing is rebuilt.
        /// </summary>
        internal void handleExpandCollapse(ExpandCollapse expand)
        {
            if (UIManager.excol == expand)
            {
                /* No need to reorder - requested on same order */
                return;
            }

            UIManager.excol = expand;

            /* update the expander flag as per received */
            foreach (Expander exDo in updateUIElements.ThumbnailsGroup)
            {
                // Every group gets the same state.
                if (expand == ExpandCollapse.EXPANDALL)
                {
                    exDo.IsExpanded = true;
                }
                else
                {
                    exDo.IsExpanded = false;
                }
            }
            return;
        }

        /* Will be called upon Searchbox keyword change. Takes search str as input and filters call id thumbnails */
        internal void filterCallIDThumbnails(String searchStr)
        {
            // Stored so that handleCallOrder can reapply the same filter.
            currentSearchStr = searchStr;

            // Every group is discarded and rebuilt from the master dictionary, one expander per
            // folder in dictionary order.
            updateUIElements.ThumbnailsGroup.Clear();

            foreach (KeyValuePair<String, List<CallIDThumbnailClass>> group in folderPathCallIDThumbnailsMasterDict)
            {
                List<CallIDThumbnailClass> cidThumbnailList = group.Value;

                WrapPanel wp = new WrapPanel();

                /* Reorder list based on the option selected */
                List<CallIDThumbnailClass> orderedList = null;

                // Sorts by the call's index, not by its call ID string.
                if (callOrder == CallOrderEnum.FIRSTCALLFIRST)
                {
                    orderedList = cidThumbnailList.OrderBy(t => t.callIDInst.index).ToList();
                }
                else if (callOrder == CallOrderEnum.LASTCALLFIRST)
                {
                    orderedList = cidThumbnailList.OrderByDescending(t => t.callIDInst.index).ToList();
                }

                foreach (CallIDThumbnailClass callIDThumbnail in orderedList)
                {
                    // Only calls that pass match get a thumbnail in this folder's panel.
                    if (match(searchStr, callIDThumbnail.callIDInst))
                    {
                        // Builds a new thumbnail instead of reusing the stored one. A WPF element
                        // can have only one parent, and the stored control still belongs to an
                        // earlier panel.
                        CallIDThumbnailClass cidt = createCallIDThumbnail(ref callIDThumbnail.callIDInst);
                        wp.Children.Add(cidt);
                    }
                }
                //Create a Expander to store all CallIDThumbnail controls

                Label callIDExpanderLable = getCallIDExpanderLable();

                // Header examples: 3 hits with search text give "3 Calls matched in Logs: " plus
                // the folder, and an empty search gives "Calls found".
                if (wp.Children.Count > 0)
                {
                    string callsMatchedORFoundInLogs = string.Empty;
                    if (searchStr.Length == 0)
                    {
                        callsMatchedORFoundInLogs = " Calls found in Logs: ";
                    }
                    else
                    {
                        callsMatchedORFoundInLogs = " Calls matched in Logs: ";
                    }
                    callIDExpanderLable.Content = wp.Children.Count + callsMatchedORFoundInLogs + group.Key;
                }
                else
                {
                    // A folder with no hits still gets a group, with a header that says so.
                    callIDExpanderLable.Content = "No calls matched in Logs: " + group.Key;
                }

                Expander callIDThumbnailsExpander = new Expander { Header = callIDExpanderLable };
                // Rebuilt groups follow the shared expand/collapse choice.
                callIDThumbnailsExpander.IsExpanded = (excol == ExpandCollapse.EXPANDALL);
                callIDThumbnailsExpander.Content = wp;
                
                updateUIElements.ThumbnailsGroup.Add(callIDThumbnailsExpander);
            }
        }

        /* Callback function to match search string with call id for thumbnails filter */
        private bool match(String searchStr, CallIDClass callIDInst)
        {
            // Case-insensitive substring test against the call ID, the call summary fields, bound
            // and status. An empty search matches every call. Each field must be non-null, because
            // ToLower is called on each one.
            bool _matched = false;

            if (searchStr.Length == 0)
            {
                _matched = true;
            }

            if ((callIDInst.callIDStr.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.callee.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.caller.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.connectorVer.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.MEVersion.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.SfBVersion.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.videoCodecInbound.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.videoCodecOutbound.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.VDAOS.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.fallbackMode.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.clientOS.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.audioCodecInbound.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.audioCodecOutbound.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.callType.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.callSummary.connectionStatus.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.bound.ToLower().Contains(searchStr.ToLower()))
            || (callIDInst.status.ToLower().Contains(searchStr.ToLower())))
            {
                _matched = true;
            }

            return _matched;
        }


        /// <summary>
        /// Draws one vertical line per hop, starting at X 130 and spaced 400 apart, with the local
        /// IP first. Each hop's position is recorded in hopLocationDict under "callID_endpoint".
        /// Dictionary.Add throws on a repeated key, so this may run only once per call.
        /// </summary>
        private void createHopsOnCanvas(ref callIDCanvas cidCanvas, ref CallIDClass callIDInst)
        {
            // Each line is two rows longer than the message count. For example, 10 messages give
            // 420, so the lines run from 50 to 470 while the last row sits at 400.
            double verticalLineLength = (callIDInst.messagesList.Count + 2) * Message_Seperation_Distance;

            double X1 = Initial_Padding_X;
            double Y1 = Initial_Padding_Y;
            double X2 = Initial_Padding_X;
            double Y2 = Initial_Padding_Y + verticalLineLength;

            double textX = Initial_Padding_X;
            // Hop names sit 21 units above the lines, at Y 29.
            double textY = Initial_Padding_Y - Line_Arrow_Space * 7;

            //Copy hops unorder set to list and make local ip as first hop (1st in the list)
            List<string> orderedHops = new List<string>(callIDInst.hopsHash);
            // Fewer than two hops give no diagram, only an error note. hopLocationDict stays empty
            // and the canvas size is left unset, so the message step then skips every message and
            // only the legend is added.
            if (orderedHops.Count <= 1)
            {
                //Create Error Canvas
                TextBlock tbErr = new TextBlock();
                tbErr.Text = "Source or Destination not found.";
                tbErr.Foreground = new SolidColorBrush(Colors.Black);
                tbErr.Background = new SolidColorBrush(Colors.LightBlue);
                tbErr.TextWrapping = TextWrapping.Wrap;

                textX = X1 - 100 * Text_Size_On_Canvas/2;

                Canvas.SetLeft(tbErr, textX);
                Canvas.SetTop(tbErr, textY);

                cidCanvas.canvasItemsList.Add(tbErr);

                return;
            }

            String tmpLocalIP = callIDInst.localIP;
            // The local IP is swapped into slot 0, so its hop is the leftmost line at X 130. If it
            // is absent, the hops keep the set's enumeration order.
            int tIdx = orderedHops.FindIndex(delegate (string entry) { return entry == tmpLocalIP; });
            if (tIdx >= 0)
            {
                //exchange list[tIdx] with 0 
                String oldstr = orderedHops[tIdx];
                orderedHops[tIdx] = orderedHops[0];
                orderedHops[0] = oldstr;
            }
            
            foreach (string hash in orderedHops)
            {
                // Null entries are skipped without moving X forward.
                if (hash != null)
                {
                    Line vLine = new Line();
                    vLine.X1 = X1;
                    vLine.Y1 = Y1;
                    vLine.X2 = X2;
                    vLine.Y2 = Y2;
                    vLine.Stroke = System.Windows.Media.Brushes.Black;
                    vLine.StrokeThickness = 2;


                    TextBlock tb = new TextBlock();
                    tb.Text = hash;
                    tb.Foreground = new SolidColorBrush(Colors.Black);
                    tb.Background = new SolidColorBrush(Colors.LightBlue);
                    tb.TextWrapping = TextWrapping.Wrap;

                    // Centers the name on its line by estimated width. For example, a 12-character
                    // name at X 130 starts at 94.
                    textX = vLine.X1 - hash.Length * Text_Size_On_Canvas / 2;

                    Canvas.SetLeft(tb, textX);
                    Canvas.SetTop(tb, textY);

                    //Add to dictionary for sipmessage's hop retrieval
                    m_log.Debug("createHopsOnCanvas | Adding ", callIDInst.callIDStr + "_" + hash, " with (", vLine.X1.ToString(), ",", vLine.Y1.ToString(), ") (", vLine.X2.ToString(), ",", vLine.Y2.ToString(), ") to hoplocation dictionary");
                    // This key format must match the lookups in createSipMessagesOnCanvas.
                    callIDInst.hopLocationDict.Add(callIDInst.callIDStr + "_" + hash, new HopLocation { X1 = vLine.X1, Y1 = vLine.Y1, X2 = vLine.X2, Y2 = vLine.Y2 });

                    cidCanvas.canvasItemsList.Add(vLine);
                    cidCanvas.canvasItemsList.Add(tb);

                    /*For next iteration*/
                    X1 = X2 = X2 + Hop_Separation_Distance;
                    // The next hop starts again at the top padding, 400 units to the right.
                    Y1 = Initial_Padding_Y;
                }
            }

            // Four rows more than the message count, leaving room below the last row.
            cidCanvas.canvasHeight = (callIDInst.messagesList.Count + 4) * Message_Seperation_Distance;
            // X1 has already moved one step past the last hop, so subtracting 400 gives the last
            // hop's X. For example, 3 hops leave X1 = 1330, giving a width of 1330 - 400 + 130 +
            // 50 = 1110.
            cidCanvas.canvasWidth = X1 - Hop_Separation_Distance + Initial_Padding_X + 50;
            
        }


        /// <summary>
        /// Copies the file's general information into the bound GenInfo, replacing what the
        /// previous file set.
        /// </summary>
        private void updateGenInfoObject(ref FileData fileData)
        {
            updateGenInfo.updateRtcVersion = fileData.genInfo.rtcVersion;
            updateGenInfo.updateRtmeVersion = fileData.genInfo.rtmeVersion;
            updateGenInfo.updateRegistered = fileData.genInfo.registered;
            updateGenInfo.updateSecured = fileData.genInfo.secured;
            updateGenInfo.updateOptimized = fileData.genInfo.optimized;
            updateGenInfo.updateReasonCode = fileData.genInfo.reasonCode;
            updateGenInfo.updateCertValidFrom = fileData.genInfo.certValidFrom;
            updateGenInfo.updateCertValidUntil = fileData.genInfo.certValidUntil;
        }

        /// <summary>
        /// Gives every folder group header the same bold maroon style.
        /// </summary>
        private Label getCallIDExpanderLable()
        {
            Label expanderHeaderLabel = new Label();
            expanderHeaderLabel.FontWeight = System.Windows.FontWeights.Bold;
            expanderHeaderLabel.Foreground = System.Windows.Media.Brushes.Maroon;
            expanderHeaderLabel.FontSize = 15;
            return expanderHeaderLabel;
        }

        /// <summary>
        /// Adds one folder group for a newly loaded file and builds the diagram of every call in
        /// it. Older groups are collapsed and the new one is appended expanded. If the folder is
        /// already in the master dictionary, the new group is shown but the dictionary keeps the
        /// earlier list, which is what later filtering rebuilds from.
        /// </summary>
        public void createAllUIElements(ref FileData fileData)
        {
            // Without a call dictionary there is nothing to show, so no group is added.
            if ((fileData == null) || (fileData.callIDDict == null))
            {
                m_log.Debug("createAllUIElements | Error: fileData or fileData.callIDDict is null, returning");
                return;
            }

            CallIDClass callIDInst = null;

            m_log.Debug("createAllUIElements | Call IDs:", fileData.callIDDict.Count().ToString());

            //Create a Expander to store all CallIDThumbnail controls

            Label callIDExpanderLable = getCallIDExpanderLable();

            if (fileData.callIDDict.Count > 0)
            {
                // The count is the number of dictionary entries, including any with null values.
                callIDExpanderLable.Content = fileData.callIDDict.Count + " Calls found in Logs: " + fileData.folderPath;
            }
            else
            {
                callIDExpanderLable.Content = "No calls found in Logs: " + fileData.folderPath;
            }

            Expander callIDThumbnailsExpander = new Expander { Header = callIDExpanderLable };
            // A new group always opens expanded, whatever the shared expand/collapse choice.
            callIDThumbnailsExpander.IsExpanded = true;
            WrapPanel wpOut = new WrapPanel();

            List<CallIDThumbnailClass> cidThumbnailList = new List<CallIDThumbnailClass>();

            /* Reorder list based on the option selected */
            List<KeyValuePair<string, CallIDClass>> orderedList = null;

            // Sorting by index descending gives true reverse load order. Call IDs may be
            // alphanumeric, so reversing them as strings would not.
            if (callOrder == CallOrderEnum.LASTCALLFIRST)
            {
                /* to get the data in descending order we have to sort it reverse. not just reverse the list. alphanumerically call ids might be present, so we should not 
                simply reverses call ids */
                orderedList = ((fileData.callIDDict).OrderByDescending(c => c.Value.index)).ToList();
            }
            else if (callOrder == CallOrderEnum.FIRSTCALLFIRST)
            {
                orderedList = ((fileData.callIDDict).OrderBy(c => c.Value.index)).ToList();
            }

            foreach (KeyValuePair<string, CallIDClass> entry in orderedList)
            {
                callIDInst = entry.Value;

                // Null entries get neither a thumbnail nor a diagram.
                if (callIDInst != null)
                {
                    /* Instead of adding canvas to the call id class, add CallIDCanvas for CallAnalysis UI, re-use
                     * available data objects anywhere required. CallIDThumbnail contains canvas in message flow column
                     */
                    CallIDThumbnailClass cidt = createCallIDThumbnail(ref callIDInst);
                    // The same control is stored for later filtering and shown in this group's
                    // panel.
                    cidThumbnailList.Add(cidt);
                    wpOut.Children.Add(cidt);

                    // Diagrams are built for every call at load time, so opening a call's analysis
                    // later only copies the stored items.
                    createCallIDCanvases(ref callIDInst);
                }
            }

            callIDThumbnailsExpander.Content = wpOut;

            // Collapses every earlier group so that the newly added one is the open group.
            foreach (Expander exDo in updateUIElements.ThumbnailsGroup)
            {
                exDo.IsExpanded = false;
            }

            updateUIElements.ThumbnailsGroup.Add(callIDThumbnailsExpander);

            // The first list registered for a folder path is kept.
            if (!folderPathCallIDThumbnailsMasterDict.ContainsKey(fileData.folderPath))
            {
                folderPathCallIDThumbnailsMasterDict.Add(fileData.folderPath, cidThumbnailList);
            }

            // General information follows the most recently loaded file.
            updateGenInfoObject(ref fileData);
        }

        /// <summary>
        /// Builds a new thumbnail control on every call.
        /// </summary>
        private CallIDThumbnailClass createCallIDThumbnail(ref CallIDClass callIDInst)
        {
            return new CallIDThumbnailClass(ref callIDInst);
        }

        private void sdpFlowItemContextMenu_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Restores the previous label's color, highlights the clicked one, and pushes the message
        /// body to the SDP tab registered for that message's call ID. With Ctrl held, it also opens
        /// the log file at the message's line.
        /// </summary>
        private void sipMsgTextBrdr_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_log.Debug("sipMsgTextBrdr_MouseLeftButtonDown | Clicked on arrow");

            BorderExt textBlockBorder = (BorderExt)sender;

            //Toggle highlight of last highlighted arrow
            if (prevArrow != null)
            {
                prevArrow.Stroke = System.Windows.Media.Brushes.DarkGray;
            }
            if (prevBorder != null)
            {
                // PaleTurquoise matches the starting color set in createSipMessagesOnCanvas.
                prevBorder.Background = System.Windows.Media.Brushes.PaleTurquoise;
            }

            prevBorder = textBlockBorder;
            prevBorder.Background = System.Windows.Media.Brushes.LightSalmon;

            m_log.Debug("sipMsgTextBrdr_MouseLeftButtonDown | msgBody :" , textBlockBorder.sdpMsg.body);

            //Call ID is not the correct index of window, so directly pass the object reference to fill up the UI elements
            SDPFlowTabClass sdpWindow = null;

            // The tab is found only if DrawSDPFlow registered one for this call. Otherwise nothing
            // is updated.
            if (callIDSDPFlowWindowDict.TryGetValue(textBlockBorder.sdpMsg.callID, out sdpWindow))
            {
                sdpWindow.sdpUI.updateSipMsgBody = textBlockBorder.sdpMsg.body;
            }

            // Bitwise test, so Ctrl counts even when other modifier keys are held too.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                openFile(textBlockBorder.sdpMsg.fileName, textBlockBorder.sdpMsg.lineNo);
            }
        }

        private static string getNextWord(string str, char ch = ' ')
        {
            string[] strArray = str.Split(ch);

            if (strArray.Length == 0)
            {
                return "";
            }

            return strArray[0];//next word
        }

        /// <summary>
        /// Copies the selected call's stored diagram items and size into the SDP tab, then
        /// registers the tab under CurrentSelectedCallID so that label clicks can reach it.
        /// </summary>
        public bool DrawSDPFlow(ref SDPFlowTabClass sdp)
        {
            m_log.Debug("DrawSDPFlow | Drawing SDPflow for callid: ", CurrentSelectedCallID);

            CallIDClass callIDInst = null;
            // Uses CurrentSelectedCallID, which handleAnalyzeCall sets before the tabs are drawn.
            getCallIDInstFromFileDataList(out callIDInst, CurrentSelectedCallID);

            foreach (UIElement ui in callIDInst.canvasDetails.canvasItemsList)
            {
                sdp.sdpUI.canvasItemsOCList.Add(ui);
            }

            sdp.sdpUI.canvasHeight = callIDInst.canvasDetails.canvasHeight;
            sdp.sdpUI.canvasWidth = callIDInst.canvasDetails.canvasWidth;

            //Below hashmap to retain the window pointer and retain ui elements for nect call activate
            SDPFlowTabClass sdpTabClass = null;

            //Remove if present in the map
            if(callIDSDPFlowWindowDict.TryGetValue(CurrentSelectedCallID, out  sdpTabClass))
            {
                // The old entry is removed so the Add below cannot throw on a duplicate key. The
                // newest tab wins.
                callIDSDPFlowWindowDict.Remove(CurrentSelectedCallID);
            }

            callIDSDPFlowWindowDict.Add(CurrentSelectedCallID, sdp);

            return true;
        }

        public bool DrawCallSummary(ref CallSummaryTab callSummary)
        {
            return true;
        }

        /// <summary>
        /// Closes every analysis window but keeps the entries. handleAnalyzeCall later finds such
        /// windows unloaded and removes them.
        /// </summary>
        public void closeAllChildWindows()
        {
            foreach (KeyValuePair<string, CallAnalysisTabs> entry in callIDCallAnalysisDict)
            {
                entry.Value.Close();
            }
        }

        /// <summary>
        /// Adds one formatted entry per SIP message to the tab's list, subscribes the selection
        /// handler, and registers the tab under the current call ID.
        /// </summary>
        private void DrawSIPMessages(ref SIPMessagesTabClass sipWin)
        {
            m_log.Debug("DrawSIPMessages | Adding SIP Messages for callid: ", CurrentSelectedCallID);

            CallIDClass callIDInst = null;

            if (!getCallIDInstFromFileDataList(out callIDInst))
            {
                m_log.Debug("DrawSIPMessages | Couldn't find callid: ", CurrentSelectedCallID, " in dictionary, serious one!");
                return;
            }

            foreach (LyncSIPMessage msg in callIDInst.lyncMessagesList)
            {
                TextBlockExt tb = getSIPMessageTextBlock(msg);
                sipWin.sipUI.sipMsgsOCList.Add(tb);
                // Attaching the message lets SIPMessagesListbox_SelectionChanged read its call ID
                // and body.
                tb.sipMsg = msg;
            }

            // Subscribed once per new tab, since each analysis window builds a new
            // SIPMessagesTabClass.
            sipWin.SIPMessagesListbox.SelectionChanged += SIPMessagesListbox_SelectionChanged;

            SIPMessagesTabClass tabClass = null;

            //Remove if present in the map
            if (callIDSIPMessagesDict.TryGetValue(CurrentSelectedCallID, out tabClass))
            {
                // Removed first so the Add below cannot throw on a duplicate key.
                callIDSIPMessagesDict.Remove(CurrentSelectedCallID);
            }

            callIDSIPMessagesDict.Add(CurrentSelectedCallID, sipWin);
        }

        /// <summary>
        /// The selection becomes null when it is cleared, which the null check returns on. The tab
        /// is found through the message's own call ID, and the body is shown after a leading line
        /// break.
        /// </summary>
        private void SIPMessagesListbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TextBlockExt selectedTextBlock = (sender as System.Windows.Controls.ListBox).SelectedItem as TextBlockExt;
            if (selectedTextBlock == null)
                return;
            LyncSIPMessage sipMessage = selectedTextBlock.sipMsg;
            
            //Call ID is not the correct index of window, so directly pass the object reference to fill up the UI elements
            SIPMessagesWindow.SIPMessagesTabClass sipWindow = null;

            if (callIDSIPMessagesDict.TryGetValue(sipMessage.callid, out sipWindow))
            {
                sipWindow.sipUI.updateSipMsgBody = Environment.NewLine + sipMessage.body;
            }
        }

        /// <summary>
        /// Builds one bold, tab-separated line of time, direction and name. It is shown white on
        /// red when the name contains any SIP error term or the Cancel constant, or when the body
        /// contains any diagnostic error term.
        /// </summary>
        private TextBlockExt getSIPMessageTextBlock(LyncSIPMessage msg)
        {
            TextBlockExt opTextBlockExt = new TextBlockExt();
            opTextBlockExt.Foreground = new SolidColorBrush(Colors.Black);

            opTextBlockExt.Padding = new Thickness(2);

            /* Condition on msg.name is checked as Message body most times contain 'Refer' keyword, so it would be decided as not ERRORS_WARNS message with empty body */
            if (ConstantsNS.Constants.SIPErrors.Any(w => msg.name.Contains(w)) || (msg.name.IndexOf(ConstantsNS.Constants.Cancel) >= 0) || (ConstantsNS.Constants.MSDiagnosticErrors.Any(w => msg.body.IndexOf(w) >= 0)))
            {
                opTextBlockExt.Background = new SolidColorBrush(Colors.Firebrick);
                opTextBlockExt.Foreground = new SolidColorBrush(Colors.White);
            }

            //Create text block item with all msg fields
            Bold mainText = new Bold(new Run("\t" + msg.time + "\t|\t" + msg.in_out + "\t|\t" + msg.name));

            opTextBlockExt.Inlines.Add(mainText);
            
            return opTextBlockExt;
        }

        /// <summary>
        /// Logs when the selected call is not found in any loaded file.
        /// </summary>
        private void DrawLOPErrWarMessages(ref ErrorsWarningsTabClass LOPWin)
        {
            m_log.Debug("DrawLOPErrWarMessages | Adding LOP Error/Warning Messages for callid: ", CurrentSelectedCallID);

            CallIDClass callIDInst = null;
            if (!getCallIDInstFromFileDataList(out callIDInst))
            {
                m_log.Debug("DrawLOPErrWarMessages | Couldn't find callid: ", CurrentSelectedCallID, " in dictionary, serious one!");
                return;
            }
        }

        private TextBox getLOPErrWarTextBox(String msg)
        {
            TextBox opTextBlock = new TextBox();
            opTextBlock.Foreground = new SolidColorBrush(Colors.Black);
            opTextBlock.Padding = new Thickness(2);
            opTextBlock.FontSize = 14;
            opTextBlock.IsReadOnly = true;
            opTextBlock.Background = new SolidColorBrush(Colors.AliceBlue);
            opTextBlock.BorderThickness = new Thickness(0);
            opTextBlock.Text = msg;

            return opTextBlock;
        }

        /// <summary>
        /// Copies the selected call's quality values into the tab's bound object, one field at a
        /// time. If the call is not found, it logs and returns, and every field keeps its default.
        /// </summary>
        private void DrawCallStats(ref CallStatisticsTabClass qoeWin)
        {
            m_log.Debug("DrawCallStats | Adding LOP Calls Stats for callid: ", CurrentSelectedCallID);

            CallIDClass callIDInst = null;
            if (!getCallIDInstFromFileDataList(out callIDInst))
            {
                m_log.Debug("DrawCallStats | Couldn't find callid: ", CurrentSelectedCallID, " in dictionary, serious one!");
                return;
            }

            // Machine details first: name, OS, CPU and virtualization.
            qoeWin.qoeUI.name = callIDInst.callQoe.name;
            qoeWin.qoeUI.os = callIDInst.callQoe.os;
            qoeWin.qoeUI.cpuName = callIDInst.callQoe.cpuName;
            qoeWin.qoeUI.cpuCores = callIDInst.callQoe.cpuCores;
            qoeWin.qoeUI.cpuSpeed = callIDInst.callQoe.cpuSpeed;
            qoeWin.qoeUI.virtualizationFlag = callIDInst.callQoe.virtualizationFlag;

            /* Major Stuff - Audio */
            //Media encryption parameters
            qoeWin.qoeUI.securityAudio = callIDInst.callQoe.securityAudio;
            // Audio section: transport and security, ICE and addressing, then jitter, loss, delay,
            // signal and echo values, inbound and outbound.
            qoeWin.qoeUI.transportAudio = callIDInst.callQoe.transportAudio;
            //Get ICE Info
            qoeWin.qoeUI.offererAudio = callIDInst.callQoe.offererAudio;
            qoeWin.qoeUI.midCallReportAudio = callIDInst.callQoe.midCallReportAudio;
            qoeWin.qoeUI.iceAudio = callIDInst.callQoe.iceAudio;
            qoeWin.qoeUI.iceWarningFlagsAudio = callIDInst.callQoe.iceWarningFlagsAudio;
            qoeWin.qoeUI.localIpAddressAudio = callIDInst.callQoe.localIpAddressAudio;
            qoeWin.qoeUI.remoteIpAddressAudio = callIDInst.callQoe.remoteIpAddressAudio;
            qoeWin.qoeUI.localPortAudio = callIDInst.callQoe.localPortAudio;
            qoeWin.qoeUI.remotePortAudio = callIDInst.callQoe.remotePortAudio;
            qoeWin.qoeUI.inAudioStreamID = callIDInst.callQoe.inAudioStreamID;
            qoeWin.qoeUI.outAudioStreamID = callIDInst.callQoe.outAudioStreamID;

            // Each pair copies the inbound and outbound value of the same measure.
            qoeWin.qoeUI.inAudioJitterInterArrival = callIDInst.callQoe.inAudioJitterInterArrival;
            qoeWin.qoeUI.outAudioJitterInterArrival = callIDInst.callQoe.outAudioJitterInterArrival;
            qoeWin.qoeUI.inAudioJitterInterArrivalMax = callIDInst.callQoe.inAudioJitterInterArrivalMax;
            qoeWin.qoeUI.outAudioJitterInterArrivalMax = callIDInst.callQoe.outAudioJitterInterArrivalMax;

            qoeWin.qoeUI.inAudioPacketLossRate = callIDInst.callQoe.inAudioPacketLossRate;
            qoeWin.qoeUI.outAudioPacketLossRate = callIDInst.callQoe.outAudioPacketLossRate;
            qoeWin.qoeUI.outAudioPacketDelayRoundTrip = callIDInst.callQoe.outAudioPacketDelayRoundTrip;
            qoeWin.qoeUI.outAudioPacketDelayRoundTripMax = callIDInst.callQoe.outAudioPacketDelayRoundTripMax;

            qoeWin.qoeUI.inAudioPacketLossRateMax = callIDInst.callQoe.inAudioPacketLossRateMax;
            qoeWin.qoeUI.outAudioPacketLossRateMax = callIDInst.callQoe.outAudioPacketLossRateMax;
            qoeWin.qoeUI.inAudioUtilizationPackets = callIDInst.callQoe.inAudioUtilizationPackets;
            qoeWin.qoeUI.outAudioUtilizationPackets = callIDInst.callQoe.outAudioUtilizationPackets;
            qoeWin.qoeUI.inAudioJitterInterArrivalSD = callIDInst.callQoe.inAudioJitterInterArrivalSD;
            qoeWin.qoeUI.outAudioJitterInterArrivalSD = callIDInst.callQoe.outAudioJitterInterArrivalSD;
            qoeWin.qoeUI.inAudioPayloadDescription = callIDInst.callQoe.inAudioPayloadDescription;
            qoeWin.qoeUI.outAudioPayloadDescription = callIDInst.callQoe.outAudioPayloadDescription;
            qoeWin.qoeUI.inAudioSampleRate = callIDInst.callQoe.inAudioSampleRate;
            qoeWin.qoeUI.outAudioSampleRate = callIDInst.callQoe.outAudioSampleRate;
            qoeWin.qoeUI.inAudioInitialSignalLevelRMS = callIDInst.callQoe.inAudioInitialSignalLevelRMS;
            qoeWin.qoeUI.inAudioReceiveSignalLevelCH1 = callIDInst.callQoe.inAudioReceiveSignalLevelCH1;
            qoeWin.qoeUI.inAudioReceiveAGCSignalLevel = callIDInst.callQoe.inAudioReceiveAGCSignalLevel;
            qoeWin.qoeUI.outAudioSendSignalLevelCH1 = callIDInst.callQoe.outAudioSendSignalLevelCH1;
            qoeWin.qoeUI.outAudioEchoPercentMicIn = callIDInst.callQoe.outAudioEchoPercentMicIn;
            qoeWin.qoeUI.outAudioEchoPercentSend = callIDInst.callQoe.outAudioEchoPercentSend;
            qoeWin.qoeUI.outAudioEchoEventCauses = callIDInst.callQoe.outAudioEchoEventCauses;

            /* Major Stuff - Video */
            //Media encryption parameters
            qoeWin.qoeUI.securityVideo = callIDInst.callQoe.securityVideo;
            // The video section repeats the audio layout and adds frame rate, bit rate, frame loss
            // and the quality shares by resolution.
            qoeWin.qoeUI.transportVideo = callIDInst.callQoe.transportVideo;
            //Get ICE Info
            qoeWin.qoeUI.offererVideo = callIDInst.callQoe.offererVideo;
            qoeWin.qoeUI.midCallReportVideo = callIDInst.callQoe.midCallReportVideo;
            qoeWin.qoeUI.iceVideo = callIDInst.callQoe.iceVideo;
            qoeWin.qoeUI.iceWarningFlagsVideo = callIDInst.callQoe.iceWarningFlagsVideo;
            qoeWin.qoeUI.localIpAddressVideo = callIDInst.callQoe.localIpAddressVideo;
            qoeWin.qoeUI.remoteIpAddressVideo = callIDInst.callQoe.remoteIpAddressVideo;
            qoeWin.qoeUI.localPortVideo = callIDInst.callQoe.localPortVideo;
            qoeWin.qoeUI.remotePortVideo = callIDInst.callQoe.remotePortVideo;
            qoeWin.qoeUI.inVideoStreamID = callIDInst.callQoe.inVideoStreamID;
            qoeWin.qoeUI.outVideoStreamID = callIDInst.callQoe.outVideoStreamID;
            qoeWin.qoeUI.inVideoJitterInterArrival = callIDInst.callQoe.inVideoJitterInterArrival;
            qoeWin.qoeUI.outVideoJitterInterArrival = callIDInst.callQoe.outVideoJitterInterArrival;
            qoeWin.qoeUI.inVideoJitterInterArrivalMax = callIDInst.callQoe.inVideoJitterInterArrivalMax;
            qoeWin.qoeUI.outVideoJitterInterArrivalMax = callIDInst.callQoe.outVideoJitterInterArrivalMax;
            qoeWin.qoeUI.inVideoNetworkPacketLossRate = callIDInst.callQoe.inVideoNetworkPacketLossRate;
            qoeWin.qoeUI.outVideoNetworkPacketLossRate = callIDInst.callQoe.outVideoNetworkPacketLossRate;
            qoeWin.qoeUI.outVideoPacketDelayRoundTrip = callIDInst.callQoe.outVideoPacketDelayRoundTrip;
            qoeWin.qoeUI.outVideoPacketDelayRoundTripMax = callIDInst.callQoe.outVideoPacketDelayRoundTripMax;
            qoeWin.qoeUI.inVideoNetworkPacketLossRateMax = callIDInst.callQoe.inVideoNetworkPacketLossRateMax;
            qoeWin.qoeUI.outVideoNetworkPacketLossRateMax = callIDInst.callQoe.outVideoNetworkPacketLossRateMax;
            qoeWin.qoeUI.inVideoUtilizationPackets = callIDInst.callQoe.inVideoUtilizationPackets;
            qoeWin.qoeUI.outVideoUtilizationPackets = callIDInst.callQoe.outVideoUtilizationPackets;
            qoeWin.qoeUI.inVideoJitterInterArrivalSD = callIDInst.callQoe.inVideoJitterInterArrivalSD;
            qoeWin.qoeUI.outVideoJitterInterArrivalSD = callIDInst.callQoe.outVideoJitterInterArrivalSD;
            qoeWin.qoeUI.inVideoPayloadDescription = callIDInst.callQoe.inVideoPayloadDescription;
            qoeWin.qoeUI.outVideoPayloadDescription = callIDInst.callQoe.outVideoPayloadDescription;
            qoeWin.qoeUI.inVideoAverageFrameRate = callIDInst.callQoe.inVideoAverageFrameRate;
            qoeWin.qoeUI.outVideoAverageFrameRate = callIDInst.callQoe.outVideoAverageFrameRate;
            qoeWin.qoeUI.inVideoAverageBitRate = callIDInst.callQoe.inVideoAverageBitRate;
            qoeWin.qoeUI.outVideoAverageBitRate = callIDInst.callQoe.outVideoAverageBitRate;
            qoeWin.qoeUI.inVideoPacketLossRate = callIDInst.callQoe.inVideoPacketLossRate;
            qoeWin.qoeUI.outVideoPacketLossRate = callIDInst.callQoe.outVideoPacketLossRate;
            qoeWin.qoeUI.inVideoFrameLossRate = callIDInst.callQoe.inVideoFrameLossRate;
            qoeWin.qoeUI.outVideoFrameLossRate = callIDInst.callQoe.outVideoFrameLossRate;
            qoeWin.qoeUI.inVideoCIFQuality = callIDInst.callQoe.inVideoCIFQuality;
            qoeWin.qoeUI.outVideoCIFQuality = callIDInst.callQoe.outVideoCIFQuality;
            qoeWin.qoeUI.inVideoVGAQuality = callIDInst.callQoe.inVideoVGAQuality;
            qoeWin.qoeUI.outVideoVGAQuality = callIDInst.callQoe.outVideoVGAQuality;
            qoeWin.qoeUI.inVideoHD720Quality = callIDInst.callQoe.inVideoHD720Quality;
            qoeWin.qoeUI.outVideoHD720Quality = callIDInst.callQoe.outVideoHD720Quality;

            /* Minute details for debugging */
            qoeWin.qoeUI.SubnetMaskAudio = callIDInst.callQoe.SubnetMaskAudio;
            // Lower-level device and network details, kept separately for audio and video.
            qoeWin.qoeUI.MACAddrAudio = callIDInst.callQoe.MACAddrAudio;
            qoeWin.qoeUI.CaptureDeviceAudio = callIDInst.callQoe.CaptureDeviceAudio;
            qoeWin.qoeUI.RenderDeviceAudio = callIDInst.callQoe.RenderDeviceAudio;
            
            qoeWin.qoeUI.SubnetMaskVideo = callIDInst.callQoe.SubnetMaskVideo;
            qoeWin.qoeUI.MACAddrVideo = callIDInst.callQoe.MACAddrVideo;
            qoeWin.qoeUI.CaptureDeviceVideo = callIDInst.callQoe.CaptureDeviceVideo;

            // Codec and network connection details that close the list.
            qoeWin.qoeUI.SendCodecTypes = callIDInst.callQoe.SendCodecTypes;
            qoeWin.qoeUI.NetworkConnectionAudio = callIDInst.callQoe.NetworkConnectionAudio;
            qoeWin.qoeUI.NetworkConnectionVideo = callIDInst.callQoe.NetworkConnectionVideo;
        }

        /// <summary>
        /// An empty ID does nothing. A loaded window for the call is brought to the front instead
        /// of opening a second one. A closed window still in the dictionary is removed first, so
        /// DrawCallAnalysisTabs can add the new one without a duplicate key.
        /// </summary>
        internal void handleAnalyzeCall(string callIDStr)
        {
            if (callIDStr == String.Empty)
            {
                return;
            }

            // Must be set before drawing, since every Draw method and the lookup read it.
            CurrentSelectedCallID = callIDStr;

            CallAnalysisTabs callAnalysisWindow = null;
            if (callIDCallAnalysisDict.TryGetValue(CurrentSelectedCallID, out callAnalysisWindow))
            {
                // IsLoaded turns false once a window has been closed.
                if (callAnalysisWindow.IsLoaded == true)
                {
                    m_log.Debug("handleAnalyzeCall | callid: ", CurrentSelectedCallID, " Window already opened, bringing to front.");
                    callAnalysisWindow.Activate();
                    return;
                }
            }

            // Reached only when no loaded window exists for the call.
            if (callAnalysisWindow != null)
            {
                if (callAnalysisWindow.IsLoaded == false)
                {
                    //closed, but saved in dictionary, remove and dont show it again
                    callIDCallAnalysisDict.Remove(CurrentSelectedCallID);
                }
            }

            DrawCallAnalysisTabs();
        }

        /// <summary>
        /// Creates the analysis window and one object per tab, then binds each tab's DataContext
        /// and Content and sets the counted headers. The Draw methods fill the bound objects, then
        /// the window is shown and registered under the current call ID.
        /// </summary>
        private void DrawCallAnalysisTabs()
        {
            m_log.Debug("DrawCallAnalysisTabs | Adding CallAnalysisTabs for callid: ", CurrentSelectedCallID);

            CallIDClass callIDInst = null;
            if (!getCallIDInstFromFileDataList(out callIDInst))
            {
                m_log.Debug("DrawCallAnalysisTabs | Couldn't find callid: ", CurrentSelectedCallID, " in dictionary, serious one!");
                return;
            }

            CallAnalysisTabs window = new CallAnalysisTabs();

            #region Call Summary
            //Call Summary
            CallSummaryTab callSummaryTabClass = new CallSummaryTab(ref callIDInst);
            #endregion

            SDPFlowTabClass sdpFlowTabClass = new SDPFlowTabClass();
            SIPMessagesTabClass sipMsgWindow = new SIPMessagesTabClass();
            CallStatisticsTabClass qoeWindow = new CallStatisticsTabClass();
            // This tab and the summary, VSR, call info and devices tabs receive the call instance
            // directly. The others are filled by the Draw calls below.
            ErrorsWarningsTabClass qoeErrWarWindow = new ErrorsWarningsTabClass(callIDInst);
            VSRTab vsrTab = new VSRTab(ref callIDInst);

            CallInfoDataTabClass callInfoDataTab = new CallInfoDataTabClass(ref callIDInst);
            DevicesTabClass devicesTab = new DevicesTabClass(ref callIDInst);

            // The title shows the call ID and its folder, so windows from different logs can be
            // told apart.
            window.Title = ConstantsNS.Constants.Application_Name + " - Call Analysis - " + callIDInst.callIDStr + " - " + callIDInst.folderPath;

            window.CallSummaryTab.DataContext = callSummaryTabClass.callSummaryTabUI;
            window.CallSummaryTab.Content = callSummaryTabClass.Content;

            window.SDPFlowTab.DataContext = sdpFlowTabClass.sdpUI;
            window.SDPFlowTab.Content = sdpFlowTabClass.Content;

            window.SIPTab.DataContext = sipMsgWindow.sipUI;
            window.SIPTab.Content = sipMsgWindow.Content;

            window.CallStatsTab.DataContext = qoeWindow.qoeUI;
            window.CallStatsTab.Content = qoeWindow.Content;

            window.ErrWarTab.DataContext = qoeErrWarWindow.LOPErrWarUI;
            window.ErrWarTab.Content = qoeErrWarWindow.Content;

            window.VSRTab.DataContext = vsrTab.vsrUI;
            window.VSRTab.Content = vsrTab.Content;

            // The header counts VSR entries by direction. For example, 2 incoming and 1 outgoing
            // give "(in:2, out:1)".
            window.VSRTab.Header = ConstantsNS.Constants.Video_Source_Requests + " (in:" + callIDInst.VSRList.Count(item => item.vsrType == VSRType.INCOMING) + ", out:" + callIDInst.VSRList.Count(item => item.vsrType == VSRType.OUTGOING) + ")";

            window.CallInfoDataTab.DataContext = callInfoDataTab.callInfoUI;
            window.CallInfoDataTab.Content = callInfoDataTab.Content;

            // The header shows the number of call info snapshots.
            window.CallInfoDataTab.Header = ConstantsNS.Constants.Call_Info_Data_Snapshots + " (" + callIDInst.callInfoDataList.Count + ")";

            window.DevicesTab.DataContext = devicesTab.devicesUI;
            window.DevicesTab.Content = devicesTab.Content;

            // The Draw methods run after the bindings are set and fill the same bound objects.
            DrawCallSummary(ref callSummaryTabClass);
            DrawSDPFlow(ref sdpFlowTabClass);
            DrawSIPMessages(ref sipMsgWindow);
            DrawCallStats(ref qoeWindow);
            DrawLOPErrWarMessages(ref qoeErrWarWindow);

            // Shown before registering. handleAnalyzeCall has already removed any stale entry for
            // this call.
            window.Show();

            // Registering the window lets handleAnalyzeCall bring it to the front later, and lets
            // clearData and closeAllChildWindows close it.
            callIDCallAnalysisDict.Add(CurrentSelectedCallID, window);


            window.Activate();
        }

        /// <summary>
        /// Hands a mailto URI to Process.Start. The body's encoded line breaks (%0D%0A) lay out two
        /// headed sections separated by blank lines.
        /// </summary>
        public void handleReportButtonClick()
        {
            Process process = new Process();
            process.StartInfo.FileName = "mailto:support@tools.example?subject=RTOP Analyzer Feedback &body=====Report Bug====%0D%0A%0D%0A%0D%0A%0D%0A%0D%0A====Suggest Feature====%0D%0A%0D%0A%0D%0A%0D%0A%0D%0A";
            process.Start();
        }
    }
}
