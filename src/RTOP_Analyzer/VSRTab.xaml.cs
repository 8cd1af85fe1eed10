/*
 * Shows the VSR entries of one call in a WPF tab. The constructor that takes a CallIDClass splits
 * its VSRList by vsrType into incoming and outgoing lists. Each entry is wrapped in a
 * TextBlockExtn holding a bold summary plus the body, file name and line number. VSRUIElements is
 * the DataContext and raises PropertyChanged so bound headers and the body view update. Selecting
 * an entry shows its body, and holding Ctrl during selection asks UIManager to open the source
 * file at that line.
 */
using System;
using System.Linq;

using System.Windows.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using DataStructuresNS;
using System.Windows;
using System.Windows.Media;

namespace RTOP_Analyzer
{
    /// <summary>
    /// Interaction logic for VSRTab.xaml
    /// </summary>
    public partial class VSRTab : UserControl
    {
        
        /// <summary>
        /// This constructor leaves callIDInst null and both lists empty, because createVSRTreeView
        /// is not called.
        /// </summary>
        public VSRTab() // Default Constructor.
        {
            InitializeComponent();
            vsrUI = new VSRUIElements();            
            this.DataContext = vsrUI;
        }

        public VSRTab(ref CallIDClass callIDObj)
        {
            InitializeComponent();
            vsrUI = new VSRUIElements();
            // vsrUI must exist before createVSRTreeView runs, since that method writes the headers
            // and lists into it.
            this.DataContext = vsrUI;

            callIDInst = callIDObj;
            createVSRTreeView();
        }

        private DataStructuresNS.CallIDClass callIDInst;

        public VSRUIElements vsrUI;


        private void createVSRTreeView()
        {
           
                

                // The count is appended to the existing header text, so three incoming entries
                // turn "Incoming " into "Incoming (3)". A second call would append another count.
                vsrUI.incomingCountHeader += "(" + callIDInst.VSRList.Count(item => item.vsrType == DataStructuresNS.VSRType.INCOMING) + ")";
                vsrUI.outgoingCountHeader += "(" + callIDInst.VSRList.Count(item => item.vsrType == DataStructuresNS.VSRType.OUTGOING) + ")";

                
                // Entries keep their VSRList order within each list.
                foreach (var vsrObj in callIDInst.VSRList)
                {
                    if (vsrObj.vsrType == DataStructuresNS.VSRType.INCOMING)
                    {
                        vsrUI.vsrIncomingList.Add(getVSRMessageTextBlockExtn(vsrObj));
                    }
                    else if (vsrObj.vsrType == DataStructuresNS.VSRType.OUTGOING)
                    {
                        vsrUI.vsrOutgoingList.Add(getVSRMessageTextBlockExtn(vsrObj));
                    }
                }

        }

        private TextBlockExtn getVSRMessageTextBlockExtn(VSRClass vsrObj)
        {

            TextBlockExtn msgOnVSRDisplay;

            msgOnVSRDisplay = new TextBlockExtn();

            msgOnVSRDisplay.Foreground = new SolidColorBrush(Colors.Black);
            msgOnVSRDisplay.Padding = new Thickness(2);

            
            // The summary line concatenates the fields into one string, and a null field shows as
            // empty text.
            System.Windows.Documents.Bold bold = new System.Windows.Documents.Bold(new System.Windows.Documents.Run(" MSI = " + vsrObj.msi + "; RequestID = " + vsrObj.requestID + "; KeyFrameRequest = " + vsrObj.keyFrameRequest +  "; NumberofEntries = " + vsrObj.numOfEntries + "   ...@" + vsrObj.timestamp));
            msgOnVSRDisplay.Inlines.Add(bold);

            // Body, file and line are kept on the element itself, so the selection handler can use
            // them without searching VSRList again.
            msgOnVSRDisplay.vsrBody = vsrObj.VSRbody;
            msgOnVSRDisplay.fileName = vsrObj.fileName;
            msgOnVSRDisplay.lineNo = vsrObj.lineNo;

            return msgOnVSRDisplay;
        }

        private void VSRMsgBody_PreviewCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Cut and Paste are disabled on the body view by setting CanExecute to false and
            // marking the event handled. Other commands such as Copy pass through.
            if (e.Command == System.Windows.Input.ApplicationCommands.Cut ||
                e.Command == System.Windows.Input.ApplicationCommands.Paste)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        private void VSRList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TextBlockExtn selectedTextBlock = (sender as System.Windows.Controls.ListBox).SelectedItem as TextBlockExtn;
            // SelectedItem is null when the selection is cleared. In that case the previously
            // shown body stays in place.
            if (selectedTextBlock != null)
            {
                vsrUI.vsrBody = selectedTextBlock.vsrBody;
                // The Ctrl test reads the keyboard state at the moment the selection changes. A
                // plain click only shows the body, while Ctrl with a selection also opens the
                // file.
                if ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control)
                {
                    UIManagerNS.UIManager.UIManagerInstance.openFile(selectedTextBlock.fileName, selectedTextBlock.lineNo);
                }
            }

        }

        
    }

    public class VSRUIElements : INotifyPropertyChanged
    {
        public VSRUIElements()
        {
            vsrIncomingList = new ObservableCollection<TextBlockExtn>();
            vsrOutgoingList = new ObservableCollection<TextBlockExtn>();
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<TextBlockExtn> vsrIncomingList { get; set; }
        public ObservableCollection<TextBlockExtn> vsrOutgoingList { get; set; }

        private void OnPropertyChanged(string property)
        {
            // The event is raised only when a handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Placeholder text is shown until an entry is selected.
        /// </summary>
        private string _vsrBody = System.Environment.NewLine + System.Environment.NewLine + "\t\t\tClick on the VSR entry.";
        public string vsrBody
        {
            get { return _vsrBody; }
            set
            {
                _vsrBody = value;
                OnPropertyChanged("vsrBody");
            }
        }

        private string _incomingCountHeader = "Incoming ";
        public string incomingCountHeader
        {
            get { return _incomingCountHeader; }
            set
            {
                _incomingCountHeader = value;
                OnPropertyChanged("incomingCountHeader");
            }
        }
        private string _outgoingCountHeader = "Outgoing ";
        public string outgoingCountHeader
        {
            get { return _outgoingCountHeader; }
            set
            {
                _outgoingCountHeader = value;
                OnPropertyChanged("outgoingCountHeader");
            }
        }

    }

    /// <summary>
    /// A TextBlock that also carries the VSR body and its source location for the selection
    /// handler.
    /// </summary>
    public class TextBlockExtn : TextBlock
    {
        public string vsrBody { get; set; }
        public string fileName { get; set; }

        public int lineNo { get; set; }
    }

}
