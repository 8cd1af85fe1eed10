/*
 * Sets up a tab control for a SIP message list and the bindable state behind it: a collection of
 * text blocks and a message-body text. The control creates its state object after
 * InitializeComponent and exposes both that object and its list box for other code to use. Cut and
 * paste on the message body are blocked in the preview stage.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Markup;

namespace SIPMessagesWindow
{
    /// <summary>
    /// Interaction logic for SIPMessagesTab.xaml
    /// </summary>
    public partial class SIPMessagesTabClass : UserControl
    {
        public SIPMessagesTabUIElements sipUI;

        public SIPMessagesTabClass()
        {
            InitializeComponent();

            sipUI = new SIPMessagesTabUIElements();
        }

        /// <summary>
        /// Wraps the generated list box field so other code can read or replace it by this name.
        /// </summary>
        public ListBox SIPMessagesListbox
        {
            get { return SIPMessagesListboxx; }
            set { SIPMessagesListboxx = value; }
        }

        /// <summary>
        /// Setting CanExecute false and Handled true for Cut and Paste keeps clipboard edits off
        /// the body text while Copy still works.
        /// </summary>
        private void SipMsgBody_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if ((e.Command == ApplicationCommands.Cut) || (e.Command == ApplicationCommands.Paste))
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }
    }

    public class SIPMessagesTabUIElements : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Add and remove on this collection notify bound lists; assigning a new collection raises
        /// nothing.
        /// </summary>
        public ObservableCollection<TextBlock> sipMsgsOCList { get; set; }

        /// <summary>
        /// Placeholder prompt shown until a SIP message body is set.
        /// </summary>
        private string _updateSipMsgBody = Environment.NewLine + Environment.NewLine + "			Click on SIP message";

        public SIPMessagesTabUIElements()
        {
            sipMsgsOCList = new ObservableCollection<TextBlock>();
        }

        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public string updateSipMsgBody
        {
            get
            {
                return _updateSipMsgBody;
            }
            // Notifies on every set, including an unchanged value.
            set
            {
                _updateSipMsgBody = value;
                OnPropertyChanged("updateSipMsgBody");
            }
        }
    }
}
