/*
 * Builds a per-snapshot viewer for one call's recorded statistics. The constructor that takes a
 * CallIDClass walks every snapshot in its callInfoDataList once. For each snapshot it turns the
 * audio and video current/total sending/receiving pairs and the media info into grid row
 * collections, kept in parallel lists indexed by snapshot. It also appends each value, as a
 * string, to a per-attribute history in _attributeGraphValuesDict. A 1-based slider and the
 * prev/next buttons choose which precomputed collections are bound to the CallInfoDataUIElements
 * data context, and rebuild the simulcast grid for that snapshot. The combo box lists the
 * non-excluded attribute keys, and picking one converts that history to doubles for the plotter.
 */
using DataStructuresNS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RTOP_Analyzer
{
    /// <summary>
    /// Interaction logic for CallInfoDataTab.xaml
    /// </summary>
    public partial class CallInfoDataTabClass : UserControl
    {
        /// <summary>
        /// Set at the end of initializeValues; graphCombox_SelectionChanged checks it and runs
        /// initializeValues first when it is still false.
        /// </summary>
        bool _initialized;
        /// <summary>
        /// Source of every snapshot; the size of its callInfoDataList bounds the slider, the next
        /// button and generateSimulcastGrid's index.
        /// </summary>
        CallIDClass _callIDInst;

        /// <summary>
        /// View model used as DataContext; every grid, counter and graph value the XAML shows is
        /// pushed through it.
        /// </summary>
        public CallInfoDataUIElements callInfoUI;

        /// <summary>
        /// Each list gets one entry per snapshot in callInfoDataList order, so index i of these
        /// five lists and of _timeStampList all describe the same snapshot.
        /// </summary>
        List<ObservableCollection<CurrentAndTotalDataGridClass>> _currentAudioDataGridList = null;
        List<ObservableCollection<CurrentAndTotalDataGridClass>> _totalAudioDataGridList = null;

        List<ObservableCollection<CurrentAndTotalDataGridClass>> _currentVidoDataGridList = null;
        List<ObservableCollection<CurrentAndTotalDataGridClass>> _totalVidoDataGridList = null;

        List<ObservableCollection<MediaInfoDataGridClass>> _mediaInfoDataGridList = null;

        /// <summary>
        /// Maps an attribute key to the values collected across snapshots in order. Audio and video
        /// keys are a prefix such as audioCurrentSendingKey plus the key from the rtp data, while
        /// media info keys are stored as they are. A snapshot without two rtp items adds no audio
        /// or video values, so those lists can be shorter than the snapshot count.
        /// </summary>
        Dictionary<string, List<string>> _attributeGraphValuesDict;

        List<string> _timeStampList;

        /// <summary>
        /// Taken once from callInfoDataList.Count in initializeValues and used as the upper bound
        /// in the slider handler.
        /// </summary>
        int nCallInfoSnapshots;

        // DS has throws "send" with side = 0 so the index of the receiving is by 8
        public int currentSendingRecevingDSMembersCount = 8;
        // DS has throws "send" with side = 0 so the index of the receiving is by 13
        public int totalSendingReceivingDSMembersCount = 13;

        /// <summary>
        /// These eight prefixes end in a space, so drawGraph's Split(' ').Last() drops them for the
        /// legend: "(Audio | Current | Sending) Codec" gives "Codec".
        /// </summary>
        public string audioCurrentSendingKey = "(Audio | Current | Sending) ";
        public string audioCurrentReceivingKey = "(Audio | Current | Receiving) ";
        public string audioTotalSendingKey = "(Audio | Total | Sending) ";
        public string audioTotalReceivingKey = "(Audio | Total | Receiving) ";

        public string videoCurrentSendingKey = "(Video | Current | Sending) ";
        public string videoCurrentReceivingKey = "(Video | Current | Receiving) ";
        public string videoTotalSendingKey = "(Video | Total | Sending) ";
        public string videoTotalReceivingKey = "(Video | Total | Receiving) ";


        /// <summary>
        /// Sets only the view model; _callIDInst and the snapshot lists stay unset, and only the
        /// CallIDClass constructor loads data.
        /// </summary>
        public CallInfoDataTabClass()
        {
            InitializeComponent();
            callInfoUI = new CallInfoDataUIElements();
            this.DataContext = callInfoUI;
        }
        /// <summary>
        /// The ref parameter is only read and stored; the argument variable itself is never
        /// reassigned here.
        /// </summary>
        public CallInfoDataTabClass(ref CallIDClass callIDObj)
        {
            InitializeComponent();
            _callIDInst = callIDObj;
            initializeValues();
        }

        /// <summary>
        /// The order matters: callInfoUI must exist before createDataGrids writes into it, and
        /// createDataGrids must fill _attributeGraphValuesDict before fillGraphAttributesComboBox
        /// reads its keys.
        /// </summary>
        void initializeValues()
        {
            callInfoUI = new CallInfoDataUIElements();
            this.DataContext = callInfoUI;
            // Points the view model at the plotter declared in XAML, so drawGraph's DataPoints
            // assignment reaches the visible control rather than the NetworkGraph the view model
            // created.
            callInfoUI.avgDataRatePlotter = avgDataRatePlotterx;

            _currentAudioDataGridList = new List<ObservableCollection<CurrentAndTotalDataGridClass>>();
            _totalAudioDataGridList = new List<ObservableCollection<CurrentAndTotalDataGridClass>>();
            _currentVidoDataGridList = new List<ObservableCollection<CurrentAndTotalDataGridClass>>();
            _totalVidoDataGridList = new List<ObservableCollection<CurrentAndTotalDataGridClass>>();
            _mediaInfoDataGridList = new List<ObservableCollection<MediaInfoDataGridClass>>();

            _timeStampList = new List<string>();

            _attributeGraphValuesDict = new Dictionary<string, List<string>>();

            nCallInfoSnapshots = _callIDInst.callInfoDataList.Count;
            createDataGrids();

            fillGraphAttributesComboBox();
            _initialized = true;
        }

        /// <summary>
        /// Fills the combo with the keys createDataGrids collected, sorted by key, skipping any key
        /// in this list; each item is created with true and "blue". The match is an exact string
        /// comparison, so prefixed entries must include the full prefix and its trailing space.
        /// </summary>
        private void fillGraphAttributesComboBox()
        {
            List<string> attributesToExclude = new List<string>();

            // add all audio/video to exclude them
            attributesToExclude.Add(audioCurrentSendingKey + "Codec");
            attributesToExclude.Add(audioCurrentSendingKey + "CodecType");
            attributesToExclude.Add(audioCurrentReceivingKey + "Codec");
            attributesToExclude.Add(audioCurrentReceivingKey + "CodecType");

            attributesToExclude.Add(audioTotalSendingKey + "Codec");
            attributesToExclude.Add(audioTotalSendingKey + "CodecType");
            attributesToExclude.Add(audioTotalReceivingKey + "Codec");
            attributesToExclude.Add(audioTotalReceivingKey + "CodecType");

            attributesToExclude.Add(videoCurrentSendingKey + "Codec");
            attributesToExclude.Add(videoCurrentSendingKey + "CodecType");
            attributesToExclude.Add(videoCurrentReceivingKey + "Codec");
            attributesToExclude.Add(videoCurrentReceivingKey + "CodecType");

            attributesToExclude.Add(videoTotalSendingKey + "Codec");
            attributesToExclude.Add(videoTotalSendingKey + "CodecType");
            attributesToExclude.Add(videoTotalReceivingKey + "Codec");
            attributesToExclude.Add(videoTotalReceivingKey + "CodecType");

            // Unprefixed names can only match media info keys, since those are the only keys
            // stored without a prefix.
            attributesToExclude.Add("AudioCaptureDevice");
            attributesToExclude.Add("AudioPlaybackDevice");
            attributesToExclude.Add("VideoCaptureDevice");
            attributesToExclude.Add("VideoPlaybackMethod");

            attributesToExclude.Add("TransmitResolutionConstraint");
            attributesToExclude.Add("ReceiveResolutionConstraint");
            attributesToExclude.Add("PresentationVideoCaptureDevice");

            attributesToExclude.Add("AudioCaptureDevice");
            attributesToExclude.Add("AudioCaptureDevice");
            attributesToExclude.Add("AudioCaptureDevice");
            attributesToExclude.Add("PresentationVideoCaptureWidth");
            attributesToExclude.Add("PresentationVideoCaptureHeight");
            attributesToExclude.Add("PresentationVideoCapturePictureAspectRatioNum");
            attributesToExclude.Add("PresentationVideoCapturePictureAspectRatioDenom");
            attributesToExclude.Add("PresentationVideoCaptureNominalRate");
            attributesToExclude.Add("PresentationVideoCaptureCurrentRate");
            attributesToExclude.Add("PresentationVideoCaptureAverageRate");
            attributesToExclude.Add("PresentationVideoPlaybackMethod");
            attributesToExclude.Add("PresentationVideoPlaybackWidth");
            attributesToExclude.Add("PresentationVideoPlaybackHeight");
            attributesToExclude.Add("PresentationVideoPlaybackPictureAspectRatioNum");
            attributesToExclude.Add("PresentationVideoPlaybackPictureAspectRatioDenom");
            attributesToExclude.Add("PresentationVideoPlaybackCurrentRate");
            attributesToExclude.Add("PresentationVideoPlaybackAverageRate");
            attributesToExclude.Add("PresentationTransmitResolutionConstraint");
            attributesToExclude.Add("PresentationReceiveResolutionConstraint");
            attributesToExclude.Add("PresentationVideoTransmitWidth");
            attributesToExclude.Add("VideoReceptionStatus");
            attributesToExclude.Add("AudioReceptionStatus");
            attributesToExclude.Add("VideoCaptureFormat");

            // needs more math to avg xml values
            attributesToExclude.Add("ActiveSpeakerHistory");

            // A key never produced by any snapshot cannot appear, whatever this list holds.
            foreach (var item in _attributeGraphValuesDict.OrderBy(item => item.Key))
            {
                if (attributesToExclude.Contains(item.Key))
                {
                    continue;
                }
                callInfoUI.graphComboItems.Add(new GraphComboItemClass(item.Key, true, "blue"));
            }
            

        }

        /// <summary>
        /// Runs once per load. For each snapshot it builds five row collections and appends them
        /// even when they are empty, keeping every per-snapshot list aligned with callInfoDataList.
        /// Afterwards it shows snapshot 0 if one exists.
        /// </summary>
        private void createDataGrids()
        {
            callInfoUI.snapshotsCount = _callIDInst.callInfoDataList.Count;

            foreach (CallInfoData snapshot in _callIDInst.callInfoDataList)
            {
                ObservableCollection<CurrentAndTotalDataGridClass> currentAudioRowObs = new ObservableCollection<CurrentAndTotalDataGridClass>();
                ObservableCollection<CurrentAndTotalDataGridClass> totalAudioRowObs = new ObservableCollection<CurrentAndTotalDataGridClass>();
                ObservableCollection<CurrentAndTotalDataGridClass> currentVideoRowObs = new ObservableCollection<CurrentAndTotalDataGridClass>();
                ObservableCollection<CurrentAndTotalDataGridClass> totalVidoRowObs = new ObservableCollection<CurrentAndTotalDataGridClass>();
                ObservableCollection<MediaInfoDataGridClass> mediaInfoDataGridObs = new ObservableCollection<MediaInfoDataGridClass>();

                // Both stay null unless the snapshot has at least two rtp items; null makes both
                // loops below skip, leaving the audio and video grids empty for that snapshot.
                RTPInfoItem audioItem = null;
                RTPInfoItem videoItem = null;


                // fails sometimes when jabber crashes
                if ((snapshot.rtpInfo.rtpInfoItemList != null && snapshot.rtpInfo.rtpInfoItemList.Count > 1))
                {
                    // Item 0 is read as audio and item 1 as video; a list with exactly one item
                    // yields neither.
                    audioItem = snapshot.rtpInfo.rtpInfoItemList[0];
                    videoItem = snapshot.rtpInfo.rtpInfoItemList[1];
                }

                // Added for every snapshot, even those without rtp data, so _timeStampList[i]
                // matches the grid lists' index i.
                _timeStampList.Add(snapshot.timestamp);

                // Row i pairs the i-th sending and the i-th receiving entries under the sending
                // entry's key, so both sides must list their entries in the same order.
                for(int i = 0; audioItem != null && i < currentSendingRecevingDSMembersCount; i++)
                {
                    KeyValuePair<String, String> cR = audioItem.currentReceiving.currentSendingReceivingkv[i];
                    KeyValuePair<String, String> vR = videoItem.currentReceiving.currentSendingReceivingkv[i];

                    KeyValuePair<String, String> cS = audioItem.currentSending.currentSendingReceivingkv[i];
                    KeyValuePair<String, String> vS = videoItem.currentSending.currentSendingReceivingkv[i];

                    currentAudioRowObs.Add(addRowCurrentAndTotal(cS.Key, cS.Value, cR.Value));
                    currentVideoRowObs.Add(addRowCurrentAndTotal(vS.Key, vS.Value, vR.Value));

                    // Each value is stored under its own side's key, so sending and receiving
                    // histories stay separate even though the grid row shows only the sending key.
                    getDoubleList(audioCurrentSendingKey + cS.Key).Add(cS.Value);
                    getDoubleList(audioCurrentReceivingKey + cR.Key).Add(cR.Value);
                    getDoubleList(videoCurrentSendingKey + vS.Key).Add(vS.Value);
                    getDoubleList(videoCurrentReceivingKey + vR.Key).Add(vR.Value);

                }

                // Same pairing as the current loop, but over totalSendingReceivingDSMembersCount
                // entries of the total lists.
                for (int i = 0; audioItem != null && i < totalSendingReceivingDSMembersCount; i++)
                {
                    KeyValuePair<String, String> cR = audioItem.totalReceiving.totalSendingReceivingkv[i];
                    KeyValuePair<String, String> vR = videoItem.totalReceiving.totalSendingReceivingkv[i];

                    KeyValuePair<String, String> cS = audioItem.totalSending.totalSendingReceivingkv[i];
                    KeyValuePair<String, String> vS = videoItem.totalSending.totalSendingReceivingkv[i];

                    totalAudioRowObs.Add(addRowCurrentAndTotal(cS.Key, cS.Value, cR.Value));
                    totalVidoRowObs.Add(addRowCurrentAndTotal(vS.Key, vS.Value, vR.Value));

                    getDoubleList(audioTotalSendingKey + cS.Key).Add(cS.Value);
                    getDoubleList(audioTotalReceivingKey + cR.Key).Add(cR.Value);
                    getDoubleList(videoTotalSendingKey + vS.Key).Add(vS.Value);
                    getDoubleList(videoTotalReceivingKey + vR.Key).Add(vR.Value);
                }

                // Media info has no guard: every pair becomes a row and is appended to the history
                // under its own key, with no prefix.
                foreach (var item in snapshot.mediaInfo.mediaInfokv)
                {
                    mediaInfoDataGridObs.Add(addRowMediaInfo(item.Key, item.Value));
                    getDoubleList(item.Key).Add(item.Value);
                }

                // Appended on every iteration, even when empty, so snapshot i always maps to entry
                // i.
                _currentAudioDataGridList.Add(currentAudioRowObs);
                _currentVidoDataGridList.Add(currentVideoRowObs);

                _totalAudioDataGridList.Add(totalAudioRowObs);
                _totalVidoDataGridList.Add(totalVidoRowObs);

                _mediaInfoDataGridList.Add(mediaInfoDataGridObs);
            }

            // With no snapshots the view model keeps its empty default collections and
            // snapshotIndex stays 0.
            if(_callIDInst.callInfoDataList.Count > 0)
            {
                callInfoUI.currentAudioDataGrid = _currentAudioDataGridList[0];
                callInfoUI.totalAudioDataGrid = _totalAudioDataGridList[0];
                callInfoUI.currentVideoDataGrid = _currentVidoDataGridList[0];
                callInfoUI.totalVideoDataGrid = _totalVidoDataGridList[0];
                callInfoUI.mediaInfoDataGrid = _mediaInfoDataGridList[0];

                // Display index is 1-based to match the slider: list entry 0 is shown as 1.
                callInfoUI.snapshotIndex = 1;
                callInfoUI.timeStamp = _timeStampList[0];
                generateSimulcastGrid(0);
            }
            
        }

        /// <summary>
        /// Returns the history for key, creating and registering an empty list on first use, so
        /// callers can append without checking.
        /// </summary>
        List<string> getDoubleList(string key)
        {
            List<string> newList;
            if(!_attributeGraphValuesDict.TryGetValue(key, out newList))
            {
                newList = new List<string>();
                _attributeGraphValuesDict.Add(key, newList);
            }
            return newList;
        }

        // index in XML
        void generateSimulcastGrid(int index)
        {
            // Columns and rows are cleared first so a previous snapshot's sessions never mix with
            // this one; the flag is reset and set true only once sessions are found.
            simulcastSessionsGridx.Columns.Clear();
            simulcastSessionsGridx.Items.Clear();

            callInfoUI.simulcastSessionsAvailable = false;

            // An out-of-range index or zero sessions leaves a single placeholder column and no
            // rows.
            if(index < 0 || index >= _callIDInst.callInfoDataList.Count)
            {
                NoSessionsFoundAtThisTime();
                return;
            }

            int simulcastSesions = _callIDInst.callInfoDataList[index].simulcastSessionInfo.simulcastSessionsList.Count;
            if(simulcastSesions == 0)
            {
                NoSessionsFoundAtThisTime();
                return;
            }

            callInfoUI.simulcastSessionsAvailable = true;
            // first column header is attribute
            simulcastSessionsGridx.Columns.Add(getColumnHeader("Attribute", "Attribute"));
            // Headers read "Session 0" with a space, but binding paths are "Session0" without one,
            // matching the keys written into each row below.
            for (int i = 0; i < simulcastSesions; i++)
            {
                simulcastSessionsGridx.Columns.Add(getColumnHeader("Session " + i, "Session" + i));
            }

            // Thirteen rows are read by position: each row takes its attribute name from session
            // 0's i-th pair and the value from each session's i-th pair.
            int kvSize = 13;
            for (int i = 0; i < kvSize; i++)
            {
                // ExpandoObject implements IDictionary<string, object>, so entries added by key
                // are the members the "Attribute" and "SessionN" column bindings resolve against.
                dynamic dEntry = new System.Dynamic.ExpandoObject();
                KeyValuePair<string, string> item = _callIDInst.callInfoDataList[index].simulcastSessionInfo.simulcastSessionsList[0].simulcastSessionkv[i];

                (dEntry as IDictionary<String, Object>)["Attribute"] = item.Key;

                for (int j = 0; j < simulcastSesions; j++)
                {
                    KeyValuePair<string, string> valueItem = _callIDInst.callInfoDataList[index].simulcastSessionInfo.simulcastSessionsList[j].simulcastSessionkv[i];
                    (dEntry as IDictionary<String, Object>)["Session" + j] = valueItem.Value;
                }

                simulcastSessionsGridx.Items.Add(dEntry);
            }

        }

        /// <summary>
        /// Header text and binding path are both the NoSessionsFound constant; no rows are added,
        /// so the grid shows only that header.
        /// </summary>
        private void NoSessionsFoundAtThisTime()
        {
            simulcastSessionsGridx.Columns.Add(getColumnHeader(ConstantsNS.Constants.NoSessionsFound, ConstantsNS.Constants.NoSessionsFound));
        }
        /// <summary>
        /// Header and binding path are taken separately because session headers contain a space
        /// that their binding paths do not.
        /// </summary>
        DataGridColumn getColumnHeader(string header, string bindingPath)
        {
            DataGridTextColumn col = new DataGridTextColumn();
            col.Header = header;
            // to save time and copy code, binding is of same string name
            col.Binding = new System.Windows.Data.Binding(bindingPath);
            return col;
        }

        /// <summary>
        /// Builds one grid row from a key and its sending and receiving values.
        /// </summary>
        CurrentAndTotalDataGridClass addRowCurrentAndTotal(string attribute, string sending, string receiving)
        {
            CurrentAndTotalDataGridClass newRow = new CurrentAndTotalDataGridClass();
            newRow.Attribute = attribute;
            newRow.Sending = sending;
            newRow.Receiving = receiving;
            return newRow;
        }
        /// <summary>
        /// Builds one media info row from a key and its value.
        /// </summary>
        MediaInfoDataGridClass addRowMediaInfo(string attribute, string value, bool header = false)
        {
            MediaInfoDataGridClass newRow = new MediaInfoDataGridClass();
            newRow.Attribute = attribute;
            newRow.AttributeValue = value;
            return newRow;
        }
        /// <summary>
        /// Slider values are 1-based: value 3 gives i = 2, the third snapshot. Out-of-range values
        /// return early and leave the current display. The precomputed collections are swapped into
        /// the view model by reference, and each setter raises PropertyChanged. Any exception is
        /// shown in a message box.
        /// </summary>
        private void callInfoSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                int i = (int)(sender as Slider).Value -1;
                if (i < 0 || i >= nCallInfoSnapshots)
                {
                    return;
                }
                callInfoUI.currentAudioDataGrid = _currentAudioDataGridList[i];
                callInfoUI.totalAudioDataGrid = _totalAudioDataGridList[i];
                callInfoUI.currentVideoDataGrid = _currentVidoDataGridList[i];
                callInfoUI.totalVideoDataGrid = _totalVidoDataGridList[i];
                callInfoUI.mediaInfoDataGrid = _mediaInfoDataGridList[i];

                generateSimulcastGrid(i);

                callInfoUI.timeStamp = _timeStampList[i];
                callInfoUI.snapshotIndex = i + 1;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Stops at 1; setting Value raises ValueChanged, and that handler updates the grids.
        /// </summary>
        private void slider_prev_button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = (int)callInfoSlider.Value;
            if (i <= 1)
            {
                return;
            }
            callInfoSlider.Value = i - 1;
        }

        /// <summary>
        /// Stops at the snapshot count, the last 1-based position; ValueChanged does the update.
        /// </summary>
        private void slider_next_button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = (int)callInfoSlider.Value;
            if (i >= _callIDInst.callInfoDataList.Count)
            {
                return;
            }
            callInfoSlider.Value = i + 1;
        }

        /// <summary>
        /// Builds the data on first use if needed, then draws the selected attribute; exceptions
        /// are shown in a message box.
        /// </summary>
        private void graphCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if(!_initialized)
                {
                    initializeValues();
                }
                var selectedItem = graphCombox.SelectedItem as GraphComboItemClass;
                drawGraph(selectedItem);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Does nothing when there are no snapshots.
        /// </summary>
        void drawGraph(GraphComboItemClass selectedItem)
        {
             if (_callIDInst.callInfoDataList.Count == 0)
            {
                return;
            }
            // The legend uses the last space-separated word of the key, dropping any "(Audio | ...
            // ) " prefix.
            callInfoUI.LegendCaption = selectedItem.attributeName.Split(' ').Last();
            // ActualWidth is cast to int before an integer division by the count plus 5: a width
            // of 600 with 10 snapshots gives 600 / 15 = 40. If the result is 0, for example before
            // layout when ActualWidth is 0, the next line uses 100.
            callInfoUI.ItemWidth = (int)avgDataRatePlotterx.ActualWidth / (_callIDInst.callInfoDataList.Count + 5);
            callInfoUI.ItemWidth = callInfoUI.ItemWidth == 0 ? 100 : callInfoUI.ItemWidth;
            callInfoUI.avgDataRatePlotter.DataPoints = getDataPoints(selectedItem.attributeName);
        }

        ObservableCollection<Double> getDataPoints(string attributeName)
        {
            ObservableCollection<Double> doubleList = new ObservableCollection<Double>();
            foreach (string i in _attributeGraphValuesDict[attributeName])
            {
                doubleList.Add(Convert.ToDouble(i));
            }
            return doubleList;
        }

        /// <summary>
        /// Returns ten random integers from min up to, but not including, max, since Random.Next
        /// excludes its upper bound.
        /// </summary>
        ObservableCollection<Double> GetFakeCountersToTest(int min, int max)
        {
            ObservableCollection<Double> doubleList = new ObservableCollection<Double>();
            System.Random rand = new Random();
            for(int i = 0; i < 10; i++)
            {
                doubleList.Add(rand.Next(min, max));
            }
            return doubleList;
        }
    }
}
