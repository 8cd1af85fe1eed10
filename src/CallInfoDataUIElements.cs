/*
 * Holds the state the call info tab binds to: the five grid row collections, the plotter, snapshot
 * count and position, timestamp, simulcast flag, combo items, and the graph's legend caption and
 * item width. Every setter stores the value and then raises PropertyChanged with the property's
 * name, so bindings refresh when the tab swaps in a whole collection. ObservableCollection raises
 * its own change events only when items are added or removed, so replacing a collection relies on
 * these setters.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RTOP_Analyzer
{
    public class CallInfoDataUIElements : INotifyPropertyChanged
    {
        /// <summary>
        /// Each collection starts empty rather than null, so bindings have a source before any
        /// snapshot is loaded.
        /// </summary>
        private ObservableCollection<CurrentAndTotalDataGridClass> _currentAudioDataGrid = new ObservableCollection<CurrentAndTotalDataGridClass>();
        private ObservableCollection<CurrentAndTotalDataGridClass> _totalAudioDataGrid = new ObservableCollection<CurrentAndTotalDataGridClass>();
        private ObservableCollection<CurrentAndTotalDataGridClass> _currentVideoDataGrid = new ObservableCollection<CurrentAndTotalDataGridClass>();
        private ObservableCollection<CurrentAndTotalDataGridClass> _totalVideoDataGrid = new ObservableCollection<CurrentAndTotalDataGridClass>();
        private ObservableCollection<MediaInfoDataGridClass> _mediaInfoDataGrid = new ObservableCollection<MediaInfoDataGridClass>();

        /// <summary>
        /// Replaced by the tab with the XAML plotter during initialization; this default is only a
        /// placeholder instance.
        /// </summary>
        private NetworkGraph _avgDataRatePlotter = new NetworkGraph();
        /// <summary>
        /// The tab sets this to the number of snapshots once, when it builds the grids.
        /// </summary>
        private int _snapshotsCount = 0;
        /// <summary>
        /// Holds the 1-based position the tab sets; it stays 0 when there are no snapshots.
        /// </summary>
        private int _snapshotIndex = 0;
        private bool _simulcastSessionsAvailable;

        /// <summary>
        /// The tab only adds items to this collection, so the collection's own change events update
        /// the combo.
        /// </summary>
        ObservableCollection<GraphComboItemClass> _graphComboItems = new ObservableCollection<GraphComboItemClass>();

        /// <summary>
        /// Stays 15 until drawGraph computes a width from the plotter's ActualWidth.
        /// </summary>
        private int _ItemWidth = 15;
        private string _LegendCaption = "";

        string _timeStamp = string.Empty;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached; the property names passed in are
        /// literal strings and must match the property names exactly, or bindings will not refresh.
        /// </summary>
        void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        public string LegendCaption
        {
            get { return _LegendCaption; }
            set
            {
                _LegendCaption = value;
                OnPropertyChanged("LegendCaption");
            }
        }
        /// <summary>
        /// drawGraph sets this twice per draw, first to the computed width and then to the fallback
        /// if it was 0, so listeners may see two notifications.
        /// </summary>
        public int ItemWidth
        {
            get { return _ItemWidth; }
            set
            {
                _ItemWidth = value;
                OnPropertyChanged("ItemWidth");
            }
        }

        /// <summary>
        /// Setting this raises PropertyChanged, so a binding on the plotter follows the replacement
        /// made during tab initialization.
        /// </summary>
        public NetworkGraph avgDataRatePlotter
        {
            get { return _avgDataRatePlotter; }
            set
            {
                _avgDataRatePlotter = value;
                OnPropertyChanged("avgDataRatePlotter");
            }
        }

        public ObservableCollection<CurrentAndTotalDataGridClass> currentAudioDataGrid
        {
            get { return _currentAudioDataGrid; }
            set
            {
                _currentAudioDataGrid = value;
                OnPropertyChanged("currentAudioDataGrid");
            }
        }
        public ObservableCollection<CurrentAndTotalDataGridClass> totalAudioDataGrid
        {
            get { return _totalAudioDataGrid; }
            set
            {
                _totalAudioDataGrid = value;
                OnPropertyChanged("totalAudioDataGrid");
            }
        }

        public ObservableCollection<CurrentAndTotalDataGridClass> currentVideoDataGrid
        {
            get { return _currentVideoDataGrid; }
            set
            {
                _currentVideoDataGrid = value;
                OnPropertyChanged("currentVideoDataGrid");
            }
        }
        public ObservableCollection<CurrentAndTotalDataGridClass> totalVideoDataGrid
        {
            get { return _totalVideoDataGrid; }
            set
            {
                _totalVideoDataGrid = value;
                OnPropertyChanged("totalVideoDataGrid");
            }
        }

        public ObservableCollection<MediaInfoDataGridClass> mediaInfoDataGrid
        {
            get { return _mediaInfoDataGrid; }
            set
            {
                _mediaInfoDataGrid = value;
                OnPropertyChanged("mediaInfoDataGrid");
            }
        }
        public int snapshotsCount
        {
            get { return _snapshotsCount; }
            set
            {
                _snapshotsCount = value;
                OnPropertyChanged("snapshotsCount");
            }
        }
        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the new value equals the old one.
        /// </summary>
        public int snapshotIndex
        {
            get { return _snapshotIndex; }
            set
            {
                _snapshotIndex = value;
                OnPropertyChanged("snapshotIndex");
            }
        }
        public string timeStamp
        {
            get { return _timeStamp; }
            set
            {
                _timeStamp = value;
                OnPropertyChanged("timeStamp");
            }
        }

        /// <summary>
        /// Cleared at the start of each simulcast grid rebuild and set true only when the selected
        /// snapshot has sessions.
        /// </summary>
        public bool simulcastSessionsAvailable
        {
            get { return _simulcastSessionsAvailable; }
            set
            {
                _simulcastSessionsAvailable = value;
                OnPropertyChanged("simulcastSessionsAvailable");
            }
        }
        public ObservableCollection<GraphComboItemClass> graphComboItems
        {
            get { return _graphComboItems; }
            set
            {
                _graphComboItems = value;
                OnPropertyChanged("graphComboItems");
            }
        }
    }
}
