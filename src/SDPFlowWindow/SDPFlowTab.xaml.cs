/*
 * Sets up a tab control for an SDP flow view and the bindable state it shows: a list of canvas
 * elements, the canvas height and width, and a message-body text. The control creates its state
 * object after InitializeComponent and exposes it as a public field so other code can fill it. The
 * state setters raise PropertyChanged so bound views refresh. Cut and paste on the message body
 * are blocked through a preview can-execute handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace SDPFlowWindow
{
    /// <summary>
    /// Interaction logic for SDPFlowTab.xaml
    /// </summary>
    public partial class SDPFlowTabClass : UserControl
    {
        /// <summary>
        /// Public field that other code fills with canvas items, sizes and body text.
        /// </summary>
        public SDPFlowTabUIElements sdpUI;

        public SDPFlowTabClass()
        {
            InitializeComponent();

            sdpUI = new SDPFlowTabUIElements();

        }

        /// <summary>
        /// Marking Cut and Paste as not executable and handled stops them in the preview stage, so
        /// clipboard edits cannot change the body text while Copy and other commands still pass
        /// through.
        /// </summary>
        private void SipMsgBody_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if ((e.Command == ApplicationCommands.Cut) || (e.Command == ApplicationCommands.Paste))
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        private void SDPFlow_Window_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checked and Unchecked share one handler; the as cast gives null if the sender is not a
        /// CheckBox.
        /// </summary>
        private void wrapCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            handleWrapCheckbox(sender as CheckBox);
        }

        private void wrapCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            handleWrapCheckbox(sender as CheckBox);
        }

        private void handleWrapCheckbox(CheckBox cb)
        {
        }
    }

    /// <summary>
    /// Bindable state for the SDP tab; each property setter notifies listeners by the property's
    /// own name.
    /// </summary>
    public class SDPFlowTabUIElements : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The collection raises its own change events on add and remove, but replacing the whole
        /// collection through this setter raises no PropertyChanged.
        /// </summary>
        public ObservableCollection<UIElement> canvasItemsOCList { get; set; }
        private double _canvasHeight;
        private double _canvasWidth;
        /// <summary>
        /// Placeholder text, two blank lines then an indented prompt, shown until other code sets a
        /// message body.
        /// </summary>
        private string _updateSipMsgBody = Environment.NewLine + Environment.NewLine + "			Click on SDP message";

        public SDPFlowTabUIElements()
        {
            canvasItemsOCList = new ObservableCollection<UIElement>();
        }

        /// <summary>
        /// The null check skips raising when nothing is subscribed.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public double canvasHeight
        {
            get
            {
                return _canvasHeight;
            }
            // Raises a change even when the new value equals the old one.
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
    }
}
