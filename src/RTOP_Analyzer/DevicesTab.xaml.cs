/*
 * A WPF user control that lists the devices recorded on one call object and the events tied to the
 * selected device. The constructor that takes a call object stores it and fills seven summary
 * strings from counts over its device list. Radio-button handlers then rebuild the bound device
 * collection, either by device type or, for available devices, by a substring of the Type field.
 * Selecting a device copies its events from the call's dictionary, keyed by vidpid, into a second
 * bound collection. Holding Ctrl while selecting in either list asks the UI manager to open the
 * row's file at its stored line.
 */
using DataStructuresNS;
using ConstantsNS;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace RTOP_Analyzer
{
    /// <summary>
    /// Interaction logic for DevicesTab.xaml
    /// </summary>
    public partial class DevicesTabClass : UserControl
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; InitializeValues and both
        /// filterDeviceList overloads then return without doing anything.
        /// </summary>
        private CallIDClass callIDInst = null;
        public DevicesUIElements devicesUI;

        public DevicesTabClass()
        {
            InitializeComponent();
            devicesUI = new DevicesUIElements();
            this.DataContext = devicesUI;
        }

        public DevicesTabClass(ref CallIDClass callIDObj)
        {
            InitializeComponent();
            devicesUI = new DevicesUIElements();
            this.DataContext = devicesUI;

            // Must be assigned before InitializeValues runs, which returns early while this is
            // null.
            callIDInst = callIDObj;

            InitializeValues();
        }
       
        private void InitializeValues()
        {
            if (callIDInst == null)
                return;

            ActiveRadio.IsChecked = true;
            // Each count is formatted into a Constants format string; for example, three ACTIVE
            // devices put 3 into the activeDevices placeholder.
            int count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.ACTIVE);
            devicesUI.activeCount = string.Format(Constants.activeDevices, count);

            count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.AVAILABLE);
            devicesUI.availableCount = string.Format(Constants.availableDevices, count);

            count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.PRIORITIZED);
            devicesUI.prioritizedCount = string.Format(Constants.prioritizedDevices, count);

            // The four media counts include only AVAILABLE devices, matching the string overload
            // of filterDeviceList. Contains is a substring match, so a device whose Type holds
            // several markers counts in each matching category.
            count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.AVAILABLE && d.Type.Contains(Constants.audioCaptureType));
            devicesUI.audioCapture = string.Format(Constants.audioCaptureRadioText, count);

            count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.AVAILABLE && d.Type.Contains(Constants.audioRenderType));
            devicesUI.audioRender = string.Format(Constants.audioRenderRadioText, count);

            count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.AVAILABLE && d.Type.Contains(Constants.audioRingingType));
            devicesUI.audioRinging = string.Format(Constants.audioRingingRadioText, count);

            count = callIDInst.devicesList.Count(d => d.deviceType == DeviceType.AVAILABLE && d.Type.Contains(Constants.videoCaptureType));
            devicesUI.videoCapture = string.Format(Constants.videoCaptureRadioText, count);
        }

        /// <summary>
        /// Handles selection in the events list: only with Ctrl held does it open the event's file
        /// at its line, so a plain click just selects.
        /// </summary>
        private void devicesEventsListViewx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(e.AddedItems.Count > 0)
            {
                // Only the first added item of type DeviceEventsClass is used; items of other
                // types are skipped by OfType.
                var lst = e.AddedItems.OfType<DeviceEventsClass>().First();
                if(lst != null)
                {
                    if((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        UIManagerNS.UIManager.UIManagerInstance.openFile(lst.fileName, lst.lineNo);
                    }
                }
            }
        }

        #region Events
        /// <summary>
        /// Rebuilds the event list for the newly selected device; it is cleared first even when
        /// nothing new is selected, so deselecting leaves no stale events.
        /// </summary>
        private void devicesListViewx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                devicesUI.devicesEventsList.Clear();
                if (e.AddedItems.Count > 0)
                {
                    var lst = e.AddedItems.OfType<DeviceUIClass>().First();
                    if (lst != null)
                    {
                        
                        List<DeviceEventsClass> val = null;
                        // Events are grouped by vidpid, so devices that share a vidpid show the
                        // same events, and a device with no entry leaves the list empty.
                        if(callIDInst.deviceEventsDict.TryGetValue(lst.vidpid, out val))
                        {
                            val.ForEach(delegate (DeviceEventsClass dEvent)
                            {
                                // Each stored event is wrapped in a new DeviceEventsClass built
                                // from it before being added to the bound list.
                                devicesUI.devicesEventsList.Add(new DeviceEventsClass(dEvent));
                            });
                        }
                        

                        if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                        {
                            UIManagerNS.UIManager.UIManagerInstance.openFile(lst.fileName, lst.lineNo);
                        }
                    }
                }
            }
            catch(System.Exception ex)
            {
                // Any exception, including the one First throws when no DeviceUIClass item was
                // added, is shown in full in a message box instead of propagating.
                MessageBox.Show(ex.ToString());
            }
        }

        private void ActiveRadio_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(DeviceType.ACTIVE);
        }

        /// <summary>
        /// The Available view takes two passes: the first clears the list and adds AVAILABLE
        /// devices, then the second appends AVAILABLE_HID_CONTROLS devices without clearing. Row
        /// numbers therefore continue, so two available devices and one HID control device get rows
        /// 1, 2 and 3.
        /// </summary>
        private void AvailableRadio_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(DeviceType.AVAILABLE);
            filterDeviceList(DeviceType.AVAILABLE_HID_CONTROLS, false);
        }

        private void PrioritizedRadio_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(DeviceType.PRIORITIZED);
        }

        /// <summary>
        /// All four media filters use the string overload, which shows only AVAILABLE devices whose
        /// Type contains the given marker.
        /// </summary>
        private void AudioCapture_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(Constants.audioCaptureType);
        }

        private void AudioRender_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(Constants.audioRenderType);
        }

        private void AudioRinging_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(Constants.audioRingingType);
        }

        private void VideoCapture_Checked(object sender, RoutedEventArgs e)
        {
            filterDeviceList(Constants.videoCaptureType);
        }
        #endregion
        #region Device List Filtering Functions
        /// <summary>
        /// Adds every device whose deviceType equals dType. When clearList is false, rows are
        /// appended and the counter keeps running. A name gets a leading asterisk when
        /// deviceEventsDict has events for that device's vidpid.
        /// </summary>
        private void filterDeviceList(DeviceType dType, bool clearList = true)
        {
            if (callIDInst == null)
                return;

            if (clearList)
            {
                devicesUI.devicesList.Clear();
                DeviceUIClass.resetCounter();
            }
            
            foreach (DeviceClass d in callIDInst.devicesList)
            {
                if (d.deviceType == dType)
                {
                    devicesUI.devicesList.Add(new DeviceUIClass (d, callIDInst.deviceEventsDict.ContainsKey(d.vidpid)));
                }
            }
        }

        /// <summary>
        /// Works like the type overload but selects AVAILABLE devices whose Type contains type as a
        /// substring, so AVAILABLE_HID_CONTROLS devices never match here.
        /// </summary>
        private void filterDeviceList(string type, bool clearList = true)
        {
            if (callIDInst == null)
                return;

            if (clearList)
            {
                devicesUI.devicesList.Clear();
                DeviceUIClass.resetCounter();
            }

            foreach (DeviceClass d in callIDInst.devicesList)
            {
                if (d.deviceType == DeviceType.AVAILABLE && d.Type.Contains(type))
                {
                    devicesUI.devicesList.Add(new DeviceUIClass(d, callIDInst.deviceEventsDict.ContainsKey(d.vidpid)));
                }
            }
        }
        #endregion
        #region Devices UI Class
        /// <summary>
        /// View model set as the control's DataContext. Its seven summary strings raise
        /// PropertyChanged from their setters so bound labels update. The two collection properties
        /// raise no notification of their own; they are created once in the constructor, then only
        /// cleared and refilled, so bindings follow them through the collections' own change
        /// events.
        /// </summary>
        public class DevicesUIElements : INotifyPropertyChanged
        {
            public ObservableCollection<DeviceUIClass> devicesList { get; set;}
            public ObservableCollection<DeviceEventsClass> devicesEventsList { get; set; }

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string property)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(property));
            }

            #region Data Members
            /// <summary>
            /// Each summary string stays empty until InitializeValues formats a count into it, so
            /// with no call object the labels remain blank.
            /// </summary>
            private string _activeCount = string.Empty;
            private string _availableCount = string.Empty;
            private string _prioritizedCount = string.Empty;
            private string _audioCapture = string.Empty;
            private string _audioRender = string.Empty;
            private string _audioRinging = string.Empty;
            private string _videoCapture = string.Empty;
            #endregion
            public DevicesUIElements()
            {
                devicesList = new ObservableCollection<DeviceUIClass>();
                devicesEventsList = new ObservableCollection<DeviceEventsClass>();
            }

            public string activeCount
            {
                get { return _activeCount; }
                set { _activeCount = value; OnPropertyChanged("activeCount"); }
            }

            public string availableCount
            {
                get { return _availableCount; }
                set { _availableCount = value; OnPropertyChanged("availableCount");  }
            }

            public string prioritizedCount
            {
                get { return _prioritizedCount; }
                set { _prioritizedCount = value; OnPropertyChanged("prioritizedCount"); }
            }

            public string audioCapture
            {
                get { return _audioCapture; }
                set { _audioCapture = value; OnPropertyChanged("audioCapture"); }
            }

            public string audioRender
            {
                get { return _audioRender; }
                set { _audioRender = value; OnPropertyChanged("audioRender"); }
            }

            public string audioRinging
            {
                get { return _audioRinging; }
                set { _audioRinging = value; OnPropertyChanged("audioRinging"); }
            }

            public string videoCapture
            {
                get { return _videoCapture; }
                set { _videoCapture = value; OnPropertyChanged("videoCapture"); }
            }
        }
        #endregion

        #region Device UI Class
        /// <summary>
        /// Display row for one device: copies the DeviceClass fields, prefixes the name with an
        /// asterisk when the device has events, and assigns a one-based serial number.
        /// </summary>
        public class DeviceUIClass
        {
            /// <summary>
            /// Shared by every instance, so numbering runs across all lists built in the process; a
            /// clearing filterDeviceList pass resets it to 1.
            /// </summary>
            public static int counter = 1;

            public DeviceUIClass(DeviceClass d, bool hasEvents = false)
            {
                // Post-increment: the first row after a reset gets "1" and leaves counter at 2.
                SNo = (counter++).ToString();
                Name = (hasEvents ? "*" : "") + d.Name;
                Type = d.Type;
                IsAvailable = d.IsAvailable;
                IsDefaultDevice = d.IsDefaultDevice;
                IsDefaultCommunicationsDevice = d.IsDefaultCommunicationsDevice;
                DriverVersion = d.DriverVersion;
                Priority = d.Priority;
                CompositeIdentifier = d.CompositeIdentifier;
                CompositeDeviceName = d.CompositeDeviceName;
                UCQ = d.UCQ;
                Capabilities = d.Capabilities;
                UniqueId = d.UniqueId;
                vidpid = d.vidpid;
                fileName = d.fileName;
                lineNo = d.lineNo;
            }

            public static void resetCounter()
            {
                counter = 1;
            }

            public string SNo { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string IsAvailable { get; set; }
            public string IsDefaultDevice { get; set; }
            public string IsDefaultCommunicationsDevice { get; set; }
            public string DriverVersion { get; set; }
            public string Priority { get; set; }
            public string CompositeIdentifier { get; set; }
            public string CompositeDeviceName { get; set; }
            public string UCQ { get; set; }
            public string Capabilities { get; set; }
            public string UniqueId { get; set; }
            public string vidpid { get; set; }

            /// <summary>
            /// Passed to UIManager openFile together with lineNo when the row is selected with Ctrl
            /// held.
            /// </summary>
            public string fileName { get; set; }
            public int lineNo { get; set; }
        }
        #endregion

    }
}
