/*
 * Holds the text shown by a call statistics tab as string properties that a WPF view can bind to:
 * machine details, then audio and video values, most of them split into inbound and outbound. Each
 * property has a backing field that starts as an empty string. Its setter stores the new value and
 * then calls OnPropertyChanged with the property's own name, so bound controls read it again.
 * Values are kept as the text given; nothing here parses, checks or formats them, so units and
 * layout come from whoever sets them. One group of backing fields is public and can be written
 * directly, which skips the notification.
 */
using System.ComponentModel;
using System.Windows;

namespace QOEWindow
{
    /// <summary>
    /// Bindable values shown in the call statistics tab.
    /// </summary>
    public class CallStatisticsTabUIElements : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by OnPropertyChanged once per setter call and carries the changed property's
        /// name; it stays null until a listener, such as a WPF binding on this object, subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Machine details are kept as text, so a core count of 4 is stored as the string "4" and
        /// is never added or compared here.
        /// </summary>
        private string _name = string.Empty;
        private string _os = string.Empty;
        private string _cpuName = string.Empty;
        private string _cpuCores = string.Empty;
        private string _cpuSpeed = string.Empty;
        private string _virtualizationFlag = string.Empty;
        /// <summary>
        /// Audio connection fields: security, transport, offerer, mid-call report and ice each have
        /// a matching video field declared further down, one field per medium.
        /// </summary>
        private string _securityAudio = string.Empty;
        private string _transportAudio = string.Empty;
        private string _offererAudio = string.Empty;
        private string _midCallReportAudio = string.Empty;
        private string _iceAudio = string.Empty;
        private string _iceWarningFlagsAudio = string.Empty;
        /// <summary>
        /// Addresses and ports are plain strings with no parsing or range check, so a port such as
        /// 50000 or an empty string is stored exactly as given.
        /// </summary>
        private string _localIpAddressAudio = string.Empty;
        private string _remoteIpAddressAudio = string.Empty;
        private string _localPortAudio = string.Empty;
        private string _remotePortAudio = string.Empty;
        /// <summary>
        /// From here on most audio values come in in/out pairs, each half with its own field and
        /// property, so setting the inbound value leaves the outbound one and its bound control
        /// untouched.
        /// </summary>
        private string _inAudioStreamID = string.Empty;
        private string _outAudioStreamID = string.Empty;
        private string _inAudioJitterInterArrival = string.Empty;
        private string _outAudioJitterInterArrival = string.Empty;
        /// <summary>
        /// Each Max field sits beside its running value but is set on its own; nothing here keeps a
        /// maximum at or above its matching current value.
        /// </summary>
        private string _inAudioJitterInterArrivalMax = string.Empty;
        private string _outAudioJitterInterArrivalMax = string.Empty;
        private string _inAudioPacketLossRate = string.Empty;
        private string _outAudioPacketLossRate = string.Empty;
        /// <summary>
        /// Round-trip delay exists only for the outbound direction, both here and for video, so
        /// there is no inbound property to bind to.
        /// </summary>
        private string _outAudioPacketDelayRoundTrip = string.Empty;
        private string _outAudioPacketDelayRoundTripMax = string.Empty;
        private string _inAudioPacketLossRateMax = string.Empty;
        private string _outAudioPacketLossRateMax = string.Empty;
        private string _inAudioUtilizationPackets = string.Empty;
        private string _outAudioUtilizationPackets = string.Empty;
        /// <summary>
        /// SD fields follow the Max pattern: separate text per direction, with no link to the value
        /// they accompany.
        /// </summary>
        private string _inAudioJitterInterArrivalSD = string.Empty;
        private string _outAudioJitterInterArrivalSD = string.Empty;
        private string _inAudioPayloadDescription = string.Empty;
        private string _outAudioPayloadDescription = string.Empty;
        /// <summary>
        /// Sample rates are text too, so any unit must be part of the string the caller supplies.
        /// </summary>
        private string _inAudioSampleRate = string.Empty;
        private string _outAudioSampleRate = string.Empty;


        /// <summary>
        /// These level and echo fields are one-sided: the receive levels exist only for inbound
        /// audio, and the send level and both echo percentages only for outbound.
        /// </summary>
        private string _inAudioInitialSignalLevelRMS = string.Empty;
        private string _inAudioReceiveSignalLevelCH1 = string.Empty;
        private string _inAudioReceiveAGCSignalLevel = string.Empty;
        private string _outAudioSendSignalLevelCH1 = string.Empty;
        private string _outAudioEchoPercentMicIn = string.Empty;
        private string _outAudioEchoPercentSend = string.Empty;
        /// <summary>
        /// Echo event causes is a single string, not a collection, so whatever causes apply arrive
        /// as one piece of text.
        /// </summary>
        private string _outAudioEchoEventCauses = string.Empty;

        /// <summary>
        /// The video connection fields repeat the audio set name for name with a Video suffix; the
        /// two sets are independent, so a value must be set for each medium separately.
        /// </summary>
        private string _securityVideo = string.Empty;
        private string _transportVideo = string.Empty;
        private string _offererVideo = string.Empty;
        private string _midCallReportVideo = string.Empty;
        private string _iceVideo = string.Empty;
        private string _iceWarningFlagsVideo = string.Empty;
        private string _localIpAddressVideo = string.Empty;
        private string _remoteIpAddressVideo = string.Empty;
        private string _localPortVideo = string.Empty;
        private string _remotePortVideo = string.Empty;
        private string _inVideoStreamID = string.Empty;
        private string _outVideoStreamID = string.Empty;
        private string _inVideoJitterInterArrival = string.Empty;
        private string _outVideoJitterInterArrival = string.Empty;
        private string _inVideoJitterInterArrivalMax = string.Empty;
        private string _outVideoJitterInterArrivalMax = string.Empty;
        /// <summary>
        /// Video keeps two loss-rate pairs; the NetworkPacketLossRate fields here and the
        /// PacketLossRate fields below are separate storage behind separate properties, so setting
        /// one never changes the other.
        /// </summary>
        private string _inVideoNetworkPacketLossRate = string.Empty;
        private string _outVideoNetworkPacketLossRate = string.Empty;
        private string _outVideoPacketDelayRoundTrip = string.Empty;
        private string _outVideoPacketDelayRoundTripMax = string.Empty;
        private string _inVideoNetworkPacketLossRateMax = string.Empty;
        private string _outVideoNetworkPacketLossRateMax = string.Empty;
        private string _inVideoUtilizationPackets = string.Empty;
        private string _outVideoUtilizationPackets = string.Empty;
        private string _inVideoJitterInterArrivalSD = string.Empty;
        private string _outVideoJitterInterArrivalSD = string.Empty;
        private string _inVideoPayloadDescription = string.Empty;
        private string _outVideoPayloadDescription = string.Empty;
        /// <summary>
        /// Frame rate and bit rate exist only for video; audio has no matching fields.
        /// </summary>
        private string _inVideoAverageFrameRate = string.Empty;
        private string _outVideoAverageFrameRate = string.Empty;
        private string _inVideoAverageBitRate = string.Empty;
        private string _outVideoAverageBitRate = string.Empty;

        /// <summary>
        /// This is the second video loss pair, plus frame loss rates; each is stored apart from the
        /// network loss fields above.
        /// </summary>
        private string _inVideoPacketLossRate = string.Empty;
        private string _outVideoPacketLossRate = string.Empty;
        private string _inVideoFrameLossRate = string.Empty;
        private string _outVideoFrameLossRate = string.Empty;

        /// <summary>
        /// There is one quality string per direction for each of CIF, VGA and HD720; the six fields
        /// are unrelated, and nothing ranks or compares them.
        /// </summary>
        private string _inVideoCIFQuality = string.Empty;
        private string _outVideoCIFQuality = string.Empty;
        private string _inVideoVGAQuality = string.Empty;
        private string _outVideoVGAQuality = string.Empty;
        private string _inVideoHD720Quality = string.Empty;
        private string _outVideoHD720Quality = string.Empty;

        /// <summary>
        /// Unlike the fields above, these are public. Code that writes _SubnetMaskAudio and the
        /// rest directly changes what the getter returns but raises no PropertyChanged, so a bound
        /// control keeps its old text until something goes through the property setter.
        /// </summary>
        public string _SubnetMaskAudio = string.Empty;
        public string _MACAddrAudio = string.Empty;
        public string _CaptureDeviceAudio = string.Empty;
        public string _RenderDeviceAudio = string.Empty;

        /// <summary>
        /// Video has no render-device field; only the subnet mask, MAC address and capture device
        /// have video counterparts.
        /// </summary>
        public string _SubnetMaskVideo = string.Empty;
        public string _MACAddrVideo = string.Empty;
        public string _CaptureDeviceVideo = string.Empty;

        /// <summary>
        /// Send codec types is one public string for the whole object, not split by medium or
        /// direction.
        /// </summary>
        public string _SendCodecTypes = string.Empty;




        /// <summary>
        /// Network connection is kept per medium as public fields, so direct writes skip
        /// notification just as they do for the device fields above.
        /// </summary>
        public string _NetworkConnectionAudio = string.Empty;
        public string _NetworkConnectionVideo = string.Empty;

        /// <summary>
        /// Shared by every setter in the class; the null test skips raising when no handler is
        /// attached, and each call builds a new PropertyChangedEventArgs for the given name.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Setters in this class raise PropertyChanged even when the new value equals the stored
        /// one, so a repeated assignment still makes bound controls refresh.
        /// </summary>
        public string NetworkConnectionVideo
        {
            get { return _NetworkConnectionVideo; }
            set
            {
                _NetworkConnectionVideo = value;
                // The literal must match the property name exactly; if the property is renamed and
                // this string is not, bindings to the new name stop updating.
                OnPropertyChanged("NetworkConnectionVideo");
            }
        }

        /// <summary>
        /// The order of properties in the class differs from the order of fields; neither affects
        /// binding, which goes by name.
        /// </summary>
        public string NetworkConnectionAudio
        {
            get { return _NetworkConnectionAudio; }
            set
            {
                _NetworkConnectionAudio = value;
                OnPropertyChanged("NetworkConnectionAudio");
            }
        }

        /// <summary>
        /// Accepts null as well as text; a null assignment is stored and handed to bindings as
        /// null, not turned back into an empty string.
        /// </summary>
        public string SendCodecTypes
        {
            get { return _SendCodecTypes; }
            set
            {
                _SendCodecTypes = value;
                OnPropertyChanged("SendCodecTypes");
            }
        }

        /// <summary>
        /// Wraps a public field, so this getter also returns any value written directly to
        /// _CaptureDeviceVideo without notification.
        /// </summary>
        public string CaptureDeviceVideo
        {
            get { return _CaptureDeviceVideo; }
            set
            {
                _CaptureDeviceVideo = value;
                OnPropertyChanged("CaptureDeviceVideo");
            }
        }

        public string MACAddrVideo
        {
            get { return _MACAddrVideo; }
            set
            {
                _MACAddrVideo = value;
                OnPropertyChanged("MACAddrVideo");
            }
        }

        public string SubnetMaskVideo
        {
            get { return _SubnetMaskVideo; }
            set
            {
                _SubnetMaskVideo = value;
                OnPropertyChanged("SubnetMaskVideo");
            }
        }

        public string RenderDeviceAudio
        {
            get { return _RenderDeviceAudio; }
            set
            {
                _RenderDeviceAudio = value;
                OnPropertyChanged("RenderDeviceAudio");
            }
        }

        public string CaptureDeviceAudio
        {
            get { return _CaptureDeviceAudio; }
            set
            {
                _CaptureDeviceAudio = value;
                OnPropertyChanged("CaptureDeviceAudio");
            }
        }

        public string MACAddrAudio
        {
            get { return _MACAddrAudio; }
            set
            {
                _MACAddrAudio = value;
                OnPropertyChanged("MACAddrAudio");
            }
        }

        public string SubnetMaskAudio
        {
            get { return _SubnetMaskAudio; }
            set
            {
                _SubnetMaskAudio = value;
                OnPropertyChanged("SubnetMaskAudio");
            }
        }

        /// <summary>
        /// The property is named name in lower case, so a binding path must use the same spelling,
        /// such as Path=name, to reach it.
        /// </summary>
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("name");
            }
        }

        /// <summary>
        /// The getter returns the stored string with no trimming or default, so the view shows
        /// exactly what the setter received.
        /// </summary>
        public string os
        {
            get
            {
                return _os;
            }
            set
            {
                _os = value;
                OnPropertyChanged("os");
            }
        }


        public string cpuName
        {
            get
            {
                return _cpuName;
            }
            set
            {
                _cpuName = value;
                OnPropertyChanged("cpuName");
            }
        }

        /// <summary>
        /// The core count is stored as text, so a caller holding a number must convert it before
        /// assigning; any text, numeric or not, is accepted.
        /// </summary>
        public string cpuCores
        {
            get
            {
                return _cpuCores;
            }
            set
            {
                _cpuCores = value;
                OnPropertyChanged("cpuCores");
            }
        }


        public string cpuSpeed
        {
            get
            {
                return _cpuSpeed;
            }
            set
            {
                _cpuSpeed = value;
                OnPropertyChanged("cpuSpeed");
            }
        }

        /// <summary>
        /// The flag is whatever string the caller set; there is no boolean behind it here.
        /// </summary>
        public string virtualizationFlag
        {
            get
            {
                return _virtualizationFlag;
            }
            set
            {
                _virtualizationFlag = value;
                OnPropertyChanged("virtualizationFlag");
            }
        }

        /// <summary>
        /// The audio connection properties start here; each raises only its own name, so only the
        /// control bound to it updates.
        /// </summary>
        public string securityAudio
        {
            get
            {
                return _securityAudio;
            }
            set
            {
                _securityAudio = value;
                OnPropertyChanged("securityAudio");
            }
        }

        public string transportAudio
        {
            get
            {
                return _transportAudio;
            }
            set
            {
                _transportAudio = value;
                OnPropertyChanged("transportAudio");
            }
        }

        public string offererAudio
        {
            get
            {
                return _offererAudio;
            }
            set
            {
                _offererAudio = value;
                OnPropertyChanged("offererAudio");
            }
        }

        public string midCallReportAudio
        {
            get
            {
                return _midCallReportAudio;
            }
            set
            {
                _midCallReportAudio = value;
                OnPropertyChanged("midCallReportAudio");
            }
        }

        /// <summary>
        /// The two ice properties share no state; setting iceAudio leaves iceWarningFlagsAudio as
        /// it was.
        /// </summary>
        public string iceAudio
        {
            get
            {
                return _iceAudio;
            }
            set
            {
                _iceAudio = value;
                OnPropertyChanged("iceAudio");
            }
        }

        public string iceWarningFlagsAudio
        {
            get
            {
                return _iceWarningFlagsAudio;
            }
            set
            {
                _iceWarningFlagsAudio = value;
                OnPropertyChanged("iceWarningFlagsAudio");
            }
        }

        public string localIpAddressAudio
        {
            get
            {
                return _localIpAddressAudio;
            }
            set
            {
                _localIpAddressAudio = value;
                OnPropertyChanged("localIpAddressAudio");
            }
        }

        public string remoteIpAddressAudio
        {
            get
            {
                return _remoteIpAddressAudio;
            }
            set
            {
                _remoteIpAddressAudio = value;
                OnPropertyChanged("remoteIpAddressAudio");
            }
        }

        public string localPortAudio
        {
            get
            {
                return _localPortAudio;
            }
            set
            {
                _localPortAudio = value;
                OnPropertyChanged("localPortAudio");
            }
        }

        public string remotePortAudio
        {
            get
            {
                return _remotePortAudio;
            }
            set
            {
                _remotePortAudio = value;
                OnPropertyChanged("remotePortAudio");
            }
        }

        /// <summary>
        /// Stream IDs are kept per direction, and nothing checks that the inbound and outbound IDs
        /// differ.
        /// </summary>
        public string inAudioStreamID
        {
            get
            {
                return _inAudioStreamID;
            }
            set
            {
                _inAudioStreamID = value;
                OnPropertyChanged("inAudioStreamID");
            }
        }

        public string outAudioStreamID
        {
            get
            {
                return _outAudioStreamID;
            }
            set
            {
                _outAudioStreamID = value;
                OnPropertyChanged("outAudioStreamID");
            }
        }

        public string inAudioJitterInterArrival
        {
            get
            {
                return _inAudioJitterInterArrival;
            }
            set
            {
                _inAudioJitterInterArrival = value;
                OnPropertyChanged("inAudioJitterInterArrival");
            }
        }

        public string outAudioJitterInterArrival
        {
            get
            {
                return _outAudioJitterInterArrival;
            }
            set
            {
                _outAudioJitterInterArrival = value;
                OnPropertyChanged("outAudioJitterInterArrival");
            }
        }

        public string inAudioJitterInterArrivalMax
        {
            get
            {
                return _inAudioJitterInterArrivalMax;
            }
            set
            {
                _inAudioJitterInterArrivalMax = value;
                OnPropertyChanged("inAudioJitterInterArrivalMax");
            }
        }

        public string outAudioJitterInterArrivalMax
        {
            get
            {
                return _outAudioJitterInterArrivalMax;
            }
            set
            {
                _outAudioJitterInterArrivalMax = value;
                OnPropertyChanged("outAudioJitterInterArrivalMax");
            }
        }

        /// <summary>
        /// The loss rate is stored as the text given, so a rate written as 0.02 or as 2% is shown
        /// exactly that way.
        /// </summary>
        public string inAudioPacketLossRate
        {
            get
            {
                return _inAudioPacketLossRate;
            }
            set
            {
                _inAudioPacketLossRate = value;
                OnPropertyChanged("inAudioPacketLossRate");
            }
        }

        public string outAudioPacketLossRate
        {
            get
            {
                return _outAudioPacketLossRate;
            }
            set
            {
                _outAudioPacketLossRate = value;
                OnPropertyChanged("outAudioPacketLossRate");
            }
        }

        public string outAudioPacketDelayRoundTrip
        {
            get
            {
                return _outAudioPacketDelayRoundTrip;
            }
            set
            {
                _outAudioPacketDelayRoundTrip = value;
                OnPropertyChanged("outAudioPacketDelayRoundTrip");
            }
        }

        public string outAudioPacketDelayRoundTripMax
        {
            get
            {
                return _outAudioPacketDelayRoundTripMax;
            }
            set
            {
                _outAudioPacketDelayRoundTripMax = value;
                OnPropertyChanged("outAudioPacketDelayRoundTripMax");
            }
        }

        /// <summary>
        /// Max counterpart of inAudioPacketLossRate; assigning a max lower than the current rate is
        /// allowed and shown as is.
        /// </summary>
        public string inAudioPacketLossRateMax
        {
            get
            {
                return _inAudioPacketLossRateMax;
            }
            set
            {
                _inAudioPacketLossRateMax = value;
                OnPropertyChanged("inAudioPacketLossRateMax");
            }
        }

        public string outAudioPacketLossRateMax
        {
            get
            {
                return _outAudioPacketLossRateMax;
            }
            set
            {
                _outAudioPacketLossRateMax = value;
                OnPropertyChanged("outAudioPacketLossRateMax");
            }
        }

        /// <summary>
        /// Utilization packets are text as well; a count of 1500 arrives and is shown as the string
        /// 1500.
        /// </summary>
        public string inAudioUtilizationPackets
        {
            get
            {
                return _inAudioUtilizationPackets;
            }
            set
            {
                _inAudioUtilizationPackets = value;
                OnPropertyChanged("inAudioUtilizationPackets");
            }
        }

        public string outAudioUtilizationPackets
        {
            get
            {
                return _outAudioUtilizationPackets;
            }
            set
            {
                _outAudioUtilizationPackets = value;
                OnPropertyChanged("outAudioUtilizationPackets");
            }
        }

        public string inAudioJitterInterArrivalSD
        {
            get
            {
                return _inAudioJitterInterArrivalSD;
            }
            set
            {
                _inAudioJitterInterArrivalSD = value;
                OnPropertyChanged("inAudioJitterInterArrivalSD");
            }
        }

        public string outAudioJitterInterArrivalSD
        {
            get
            {
                return _outAudioJitterInterArrivalSD;
            }
            set
            {
                _outAudioJitterInterArrivalSD = value;
                OnPropertyChanged("outAudioJitterInterArrivalSD");
            }
        }

        public string inAudioPayloadDescription
        {
            get
            {
                return _inAudioPayloadDescription;
            }
            set
            {
                _inAudioPayloadDescription = value;
                OnPropertyChanged("inAudioPayloadDescription");
            }
        }

        public string outAudioPayloadDescription
        {
            get
            {
                return _outAudioPayloadDescription;
            }
            set
            {
                _outAudioPayloadDescription = value;
                OnPropertyChanged("outAudioPayloadDescription");
            }
        }

        public string inAudioSampleRate
        {
            get
            {
                return _inAudioSampleRate;
            }
            set
            {
                _inAudioSampleRate = value;
                OnPropertyChanged("inAudioSampleRate");
            }
        }

        public string outAudioSampleRate
        {
            get
            {
                return _outAudioSampleRate;
            }
            set
            {
                _outAudioSampleRate = value;
                OnPropertyChanged("outAudioSampleRate");
            }
        }

        public string inAudioInitialSignalLevelRMS
        {
            get
            {
                return _inAudioInitialSignalLevelRMS;
            }
            set
            {
                _inAudioInitialSignalLevelRMS = value;
                OnPropertyChanged("inAudioInitialSignalLevelRMS");
            }
        }

        public string inAudioReceiveSignalLevelCH1
        {
            get
            {
                return _inAudioReceiveSignalLevelCH1;
            }
            set
            {
                _inAudioReceiveSignalLevelCH1 = value;
                OnPropertyChanged("inAudioReceiveSignalLevelCH1");
            }
        }

        public string inAudioReceiveAGCSignalLevel
        {
            get
            {
                return _inAudioReceiveAGCSignalLevel;
            }
            set
            {
                _inAudioReceiveAGCSignalLevel = value;
                OnPropertyChanged("inAudioReceiveAGCSignalLevel");
            }
        }

        public string outAudioSendSignalLevelCH1
        {
            get
            {
                return _outAudioSendSignalLevelCH1;
            }
            set
            {
                _outAudioSendSignalLevelCH1 = value;
                OnPropertyChanged("outAudioSendSignalLevelCH1");
            }
        }

        /// <summary>
        /// The two echo percentages are separate values; nothing adds them or caps either one at
        /// 100.
        /// </summary>
        public string outAudioEchoPercentMicIn
        {
            get
            {
                return _outAudioEchoPercentMicIn;
            }
            set
            {
                _outAudioEchoPercentMicIn = value;
                OnPropertyChanged("outAudioEchoPercentMicIn");
            }
        }

        public string outAudioEchoPercentSend
        {
            get
            {
                return _outAudioEchoPercentSend;
            }
            set
            {
                _outAudioEchoPercentSend = value;
                OnPropertyChanged("outAudioEchoPercentSend");
            }
        }

        public string outAudioEchoEventCauses
        {
            get
            {
                return _outAudioEchoEventCauses;
            }
            set
            {
                _outAudioEchoEventCauses = value;
                OnPropertyChanged("outAudioEchoEventCauses");
            }
        }

        /// <summary>
        /// The video property block starts here and mirrors the audio block, so a new value needed
        /// for both media needs a field and a property for each.
        /// </summary>
        public string securityVideo
        {
            get
            {
                return _securityVideo;
            }
            set
            {
                _securityVideo = value;
                OnPropertyChanged("securityVideo");
            }
        }

        public string transportVideo
        {
            get
            {
                return _transportVideo;
            }
            set
            {
                _transportVideo = value;
                OnPropertyChanged("transportVideo");
            }
        }

        public string offererVideo
        {
            get
            {
                return _offererVideo;
            }
            set
            {
                _offererVideo = value;
                OnPropertyChanged("offererVideo");
            }
        }

        public string midCallReportVideo
        {
            get
            {
                return _midCallReportVideo;
            }
            set
            {
                _midCallReportVideo = value;
                OnPropertyChanged("midCallReportVideo");
            }
        }

        public string iceVideo
        {
            get
            {
                return _iceVideo;
            }
            set
            {
                _iceVideo = value;
                OnPropertyChanged("iceVideo");
            }
        }

        public string iceWarningFlagsVideo
        {
            get
            {
                return _iceWarningFlagsVideo;
            }
            set
            {
                _iceWarningFlagsVideo = value;
                OnPropertyChanged("iceWarningFlagsVideo");
            }
        }

        /// <summary>
        /// localIpAddressVideo is separate from localIpAddressAudio; both may hold the same
        /// address, and nothing links them.
        /// </summary>
        public string localIpAddressVideo
        {
            get
            {
                return _localIpAddressVideo;
            }
            set
            {
                _localIpAddressVideo = value;
                OnPropertyChanged("localIpAddressVideo");
            }
        }

        public string remoteIpAddressVideo
        {
            get
            {
                return _remoteIpAddressVideo;
            }
            set
            {
                _remoteIpAddressVideo = value;
                OnPropertyChanged("remoteIpAddressVideo");
            }
        }

        public string localPortVideo
        {
            get
            {
                return _localPortVideo;
            }
            set
            {
                _localPortVideo = value;
                OnPropertyChanged("localPortVideo");
            }
        }

        public string remotePortVideo
        {
            get
            {
                return _remotePortVideo;
            }
            set
            {
                _remotePortVideo = value;
                OnPropertyChanged("remotePortVideo");
            }
        }

        public string inVideoStreamID
        {
            get
            {
                return _inVideoStreamID;
            }
            set
            {
                _inVideoStreamID = value;
                OnPropertyChanged("inVideoStreamID");
            }
        }

        public string outVideoStreamID
        {
            get
            {
                return _outVideoStreamID;
            }
            set
            {
                _outVideoStreamID = value;
                OnPropertyChanged("outVideoStreamID");
            }
        }

        public string inVideoJitterInterArrival
        {
            get
            {
                return _inVideoJitterInterArrival;
            }
            set
            {
                _inVideoJitterInterArrival = value;
                OnPropertyChanged("inVideoJitterInterArrival");
            }
        }

        public string outVideoJitterInterArrival
        {
            get
            {
                return _outVideoJitterInterArrival;
            }
            set
            {
                _outVideoJitterInterArrival = value;
                OnPropertyChanged("outVideoJitterInterArrival");
            }
        }

        public string inVideoJitterInterArrivalMax
        {
            get
            {
                return _inVideoJitterInterArrivalMax;
            }
            set
            {
                _inVideoJitterInterArrivalMax = value;
                OnPropertyChanged("inVideoJitterInterArrivalMax");
            }
        }

        public string outVideoJitterInterArrivalMax
        {
            get
            {
                return _outVideoJitterInterArrivalMax;
            }
            set
            {
                _outVideoJitterInterArrivalMax = value;
                OnPropertyChanged("outVideoJitterInterArrivalMax");
            }
        }

        /// <summary>
        /// This is the video network loss pair; inVideoPacketLossRate and outVideoPacketLossRate
        /// are separate properties and are set on their own.
        /// </summary>
        public string inVideoNetworkPacketLossRate
        {
            get
            {
                return _inVideoNetworkPacketLossRate;
            }
            set
            {
                _inVideoNetworkPacketLossRate = value;
                OnPropertyChanged("inVideoNetworkPacketLossRate");
            }
        }

        public string outVideoNetworkPacketLossRate
        {
            get
            {
                return _outVideoNetworkPacketLossRate;
            }
            set
            {
                _outVideoNetworkPacketLossRate = value;
                OnPropertyChanged("outVideoNetworkPacketLossRate");
            }
        }

        /// <summary>
        /// Outbound only, like the audio round-trip delay.
        /// </summary>
        public string outVideoPacketDelayRoundTrip
        {
            get
            {
                return _outVideoPacketDelayRoundTrip;
            }
            set
            {
                _outVideoPacketDelayRoundTrip = value;
                OnPropertyChanged("outVideoPacketDelayRoundTrip");
            }
        }

        public string outVideoPacketDelayRoundTripMax
        {
            get
            {
                return _outVideoPacketDelayRoundTripMax;
            }
            set
            {
                _outVideoPacketDelayRoundTripMax = value;
                OnPropertyChanged("outVideoPacketDelayRoundTripMax");
            }
        }

        public string inVideoNetworkPacketLossRateMax
        {
            get
            {
                return _inVideoNetworkPacketLossRateMax;
            }
            set
            {
                _inVideoNetworkPacketLossRateMax = value;
                OnPropertyChanged("inVideoNetworkPacketLossRateMax");
            }
        }

        public string outVideoNetworkPacketLossRateMax
        {
            get
            {
                return _outVideoNetworkPacketLossRateMax;
            }
            set
            {
                _outVideoNetworkPacketLossRateMax = value;
                OnPropertyChanged("outVideoNetworkPacketLossRateMax");
            }
        }

        public string inVideoUtilizationPackets
        {
            get
            {
                return _inVideoUtilizationPackets;
            }
            set
            {
                _inVideoUtilizationPackets = value;
                OnPropertyChanged("inVideoUtilizationPackets");
            }
        }

        public string outVideoUtilizationPackets
        {
            get
            {
                return _outVideoUtilizationPackets;
            }
            set
            {
                _outVideoUtilizationPackets = value;
                OnPropertyChanged("outVideoUtilizationPackets");
            }
        }

        public string inVideoJitterInterArrivalSD
        {
            get
            {
                return _inVideoJitterInterArrivalSD;
            }
            set
            {
                _inVideoJitterInterArrivalSD = value;
                OnPropertyChanged("inVideoJitterInterArrivalSD");
            }
        }

        public string outVideoJitterInterArrivalSD
        {
            get
            {
                return _outVideoJitterInterArrivalSD;
            }
            set
            {
                _outVideoJitterInterArrivalSD = value;
                OnPropertyChanged("outVideoJitterInterArrivalSD");
            }
        }

        public string inVideoPayloadDescription
        {
            get
            {
                return _inVideoPayloadDescription;
            }
            set
            {
                _inVideoPayloadDescription = value;
                OnPropertyChanged("inVideoPayloadDescription");
            }
        }

        public string outVideoPayloadDescription
        {
            get
            {
                return _outVideoPayloadDescription;
            }
            set
            {
                _outVideoPayloadDescription = value;
                OnPropertyChanged("outVideoPayloadDescription");
            }
        }

        /// <summary>
        /// Average frame rate and bit rate have no audio equivalent in this class.
        /// </summary>
        public string inVideoAverageFrameRate
        {
            get
            {
                return _inVideoAverageFrameRate;
            }
            set
            {
                _inVideoAverageFrameRate = value;
                OnPropertyChanged("inVideoAverageFrameRate");
            }
        }

        public string outVideoAverageFrameRate
        {
            get
            {
                return _outVideoAverageFrameRate;
            }
            set
            {
                _outVideoAverageFrameRate = value;
                OnPropertyChanged("outVideoAverageFrameRate");
            }
        }

        public string inVideoAverageBitRate
        {
            get
            {
                return _inVideoAverageBitRate;
            }
            set
            {
                _inVideoAverageBitRate = value;
                OnPropertyChanged("inVideoAverageBitRate");
            }
        }

        public string outVideoAverageBitRate
        {
            get
            {
                return _outVideoAverageBitRate;
            }
            set
            {
                _outVideoAverageBitRate = value;
                OnPropertyChanged("outVideoAverageBitRate");
            }
        }

        /// <summary>
        /// The second video loss pair, stored apart from the network loss properties, so binding to
        /// one shows nothing written to the other.
        /// </summary>
        public string inVideoPacketLossRate
        {
            get
            {
                return _inVideoPacketLossRate;
            }
            set
            {
                _inVideoPacketLossRate = value;
                OnPropertyChanged("inVideoPacketLossRate");
            }
        }

        public string outVideoPacketLossRate
        {
            get
            {
                return _outVideoPacketLossRate;
            }
            set
            {
                _outVideoPacketLossRate = value;
                OnPropertyChanged("outVideoPacketLossRate");
            }
        }

        /// <summary>
        /// Frame loss rate is independent of packet loss rate; neither is derived from the other
        /// here.
        /// </summary>
        public string inVideoFrameLossRate
        {
            get
            {
                return _inVideoFrameLossRate;
            }
            set
            {
                _inVideoFrameLossRate = value;
                OnPropertyChanged("inVideoFrameLossRate");
            }
        }

        public string outVideoFrameLossRate
        {
            get
            {
                return _outVideoFrameLossRate;
            }
            set
            {
                _outVideoFrameLossRate = value;
                OnPropertyChanged("outVideoFrameLossRate");
            }
        }

        /// <summary>
        /// A view can bind each of the six quality properties separately; setting one raises only
        /// its own name.
        /// </summary>
        public string inVideoCIFQuality
        {
            get
            {
                return _inVideoCIFQuality;
            }
            set
            {
                _inVideoCIFQuality = value;
                OnPropertyChanged("inVideoCIFQuality");
            }
        }

        public string outVideoCIFQuality
        {
            get
            {
                return _outVideoCIFQuality;
            }
            set
            {
                _outVideoCIFQuality = value;
                OnPropertyChanged("outVideoCIFQuality");
            }
        }

        public string inVideoVGAQuality
        {
            get
            {
                return _inVideoVGAQuality;
            }
            set
            {
                _inVideoVGAQuality = value;
                OnPropertyChanged("inVideoVGAQuality");
            }
        }

        public string outVideoVGAQuality
        {
            get
            {
                return _outVideoVGAQuality;
            }
            set
            {
                _outVideoVGAQuality = value;
                OnPropertyChanged("outVideoVGAQuality");
            }
        }

        public string inVideoHD720Quality
        {
            get
            {
                return _inVideoHD720Quality;
            }
            set
            {
                _inVideoHD720Quality = value;
                OnPropertyChanged("inVideoHD720Quality");
            }
        }

        /// <summary>
        /// This is the last property. A new one needs a backing field set to string.Empty and a
        /// setter that passes its exact name to OnPropertyChanged, as the others do.
        /// </summary>
        public string outVideoHD720Quality
        {
            get
            {
                return _outVideoHD720Quality;
            }
            set
            {
                _outVideoHD720Quality = value;
                OnPropertyChanged("outVideoHD720Quality");
            }
        }
    }
}
