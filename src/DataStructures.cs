/*
 * Plain data holders for parsed call, media, signaling, simulcast, VSR, device and quality data,
 * plus a per-folder container that gathers results. Most types derive from FileContext and start
 * their string fields as empty strings, so readers can test for emptiness rather than null. Many
 * types keep named fields alongside a list of raw key/value pairs, so values with no named field
 * are still kept. Constructors build nested objects and lists eagerly, so a new CallInfoData
 * already owns empty RTP, media, signaling and simulcast parts that callers can fill in without
 * null checks. The only other logic is the field-by-field copying in two copy constructors.
 */
using System.Collections.Generic;
using static ConstantsNS.Constants;

namespace DataStructuresNS
{
    /// <summary>
    /// Root record for one call: scalar call attributes as strings, a raw key/value list, and four
    /// nested sections created by the constructor.
    /// </summary>
    public class CallInfoData : FileContext
    {
        public string CallID = string.Empty;
        /// <summary>
        /// A list of pairs rather than a dictionary, so repeated keys are all kept in the order
        /// they were added, and lookups are linear scans.
        /// </summary>
        public List<KeyValuePair<string, string>> callInfoDatakv;
        public string Type = string.Empty;
        public string RemoteDisplayName = string.Empty;
        public string RemoteURL = string.Empty;
        public string RemoteContact = string.Empty;
        public string LocalDisplayName = string.Empty;
        public string LocalURL = string.Empty;
        public string StartTime = string.Empty;
        public string AcceptTime = string.Empty;
        public string EndTime = string.Empty;
        public string EndReasonCode = string.Empty;
        public string PreviousCallID = string.Empty;
        public string RemoteSupportsTransfer = string.Empty;
        public string SynchronizationPending = string.Empty;
        public string MetaData = string.Empty;
        public string Secured = string.Empty;
        /// <summary>
        /// A separate field from CallID; the names differ only in case, so setting one leaves the
        /// other empty.
        /// </summary>
        public string callID = string.Empty;
        public string timestamp = string.Empty;
        public RTPInfo rtpInfo;
        public MediaInfo mediaInfo;
        public SignalingInfo signalingInfo;
        public SimulcastSessionInfo simulcastSessionInfo;
        /// <summary>
        /// Creates every nested section up front, so code that fills a call can reach
        /// rtpInfo.rtpInfoItemList or signalingInfo.signalingInfokv directly on a fresh instance.
        /// </summary>
        public CallInfoData()
        {
            this.callInfoDatakv = new List<KeyValuePair<string, string>>();
            this.rtpInfo = new RTPInfo();
            this.mediaInfo = new MediaInfo();
            this.signalingInfo = new SignalingInfo();
            this.simulcastSessionInfo = new SimulcastSessionInfo();
        }
    }

    /// <summary>
    /// Signaling details for a call, held as individual strings plus a raw key/value list for any
    /// other entries.
    /// </summary>
    public class SignalingInfo : FileContext
    {
        public string SIPRoute = string.Empty;
        public string SIPVias = string.Empty;
        public string RemoteSIPServer = string.Empty;
        public string RemoteSIPUserAgent = string.Empty;
        public string SIPInviteResponseCode = string.Empty;
        public string SIPInviteResponseMessage = string.Empty;
        public string SIPInviteWarningCode = string.Empty;
        public string SIPInviteWarningHost = string.Empty;
        public string SIPInviteWarningMessage = string.Empty;
        public List<KeyValuePair<string, string>> signalingInfokv;
        public SignalingInfo()
        {
            this.signalingInfokv = new List<KeyValuePair<string, string>>();
        }
    }

    /// <summary>
    /// RTP section of a call: its own key/value pairs plus a list of per-stream items.
    /// </summary>
    public class RTPInfo : FileContext
    {
        public List<KeyValuePair<string, string>> rtpInfokv;
        /// <summary>
        /// Not set by the constructor, so it holds the enum's default value, unlike RTPInfoItem,
        /// which sets INVALID explicitly.
        /// </summary>
        public MediaType mediaTypeEnum;
        public List<RTPInfoItem> rtpInfoItemList;
        public RTPInfo()
        {
            this.rtpInfokv = new List<KeyValuePair<string, string>>();
            this.rtpInfoItemList = new List<RTPInfoItem>();
        }
    }

    /// <summary>
    /// One RTP entry; current and total counters are kept apart, and sending and receiving each get
    /// their own instance, so filling one never touches the other three.
    /// </summary>
    public class RTPInfoItem : FileContext
    {
        public List<KeyValuePair<string, string>> rtpInfoItemkv;
        public MediaType mediaTypeEnum;
        public CurrentSendingReceiving currentSending;
        public CurrentSendingReceiving currentReceiving;
        public TotalSendingReceiving totalSending;
        public TotalSendingReceiving totalReceiving;

        public RTPInfoItem()
        {
            this.rtpInfoItemkv = new List<KeyValuePair<string, string>>();
            // Set explicitly so an item counts as untyped until a parser assigns a real media
            // type.
            this.mediaTypeEnum = MediaType.INVALID;
            this.currentSending = new CurrentSendingReceiving();
            this.currentReceiving = new CurrentSendingReceiving();
            this.totalSending = new TotalSendingReceiving();
            this.totalReceiving = new TotalSendingReceiving();
        }
    }

    /// <summary>
    /// Has the same shape as TotalSendingReceiving but is a distinct type, so current and total
    /// figures cannot be swapped by mistake at compile time.
    /// </summary>
    public class CurrentSendingReceiving : FileContext
    {
        public List<KeyValuePair<string, string>> currentSendingReceivingkv;
        public CurrentSendingReceiving()
        {
            this.currentSendingReceivingkv = new List<KeyValuePair<string, string>>();
        }
    }

    /// <summary>
    /// Holds the cumulative counterpart of CurrentSendingReceiving as raw key/value pairs.
    /// </summary>
    public class TotalSendingReceiving : FileContext
    {
        public List<KeyValuePair<string, string>> totalSendingReceivingkv;
        public TotalSendingReceiving()
        {
            this.totalSendingReceivingkv = new List<KeyValuePair<string, string>>();
        }
    }

    public class MediaInfo : FileContext
    {
        public List<KeyValuePair<string, string>> mediaInfokv;
        public MediaInfo()
        {
            this.mediaInfokv = new List<KeyValuePair<string, string>>();
        }
    }

    /// <summary>
    /// Simulcast section of a call: session-level pairs plus one SimulcastSession per session
    /// found.
    /// </summary>
    public class SimulcastSessionInfo : FileContext
    {
        public List<SimulcastSession> simulcastSessionsList;
        public List<KeyValuePair<string, string>> simulcastSessionInfokv;
        /// <summary>
        /// Not set in the constructor, so it stays false until code sets it; the flag is not
        /// derived from simulcastSessionsList.
        /// </summary>
        public bool sessionUsesSimulcastbool;
        public SimulcastSessionInfo()
        {
            this.simulcastSessionsList = new List<SimulcastSession>();
            this.simulcastSessionInfokv = new List<KeyValuePair<string, string>>();
        }
    }
    public class SimulcastSession : FileContext
    {
        public List<KeyValuePair<string, string>> simulcastSessionkv;
        public SimulcastSession()
        {
            this.simulcastSessionkv = new List<KeyValuePair<string, string>>();
        }
    }
    /// <summary>
    /// One VSR record: header values, the raw body text, the parsed entries, and a simulcast
    /// configuration built by the constructor.
    /// </summary>
    public class VSRClass : FileContext
    {
        public string msi = string.Empty;
        public string requestID = string.Empty;
        public VSRType vsrType;
        public string keyFrameRequest = string.Empty;
        public string simulcastCaptureAndEncodingState = string.Empty;
        /// <summary>
        /// Unlike the other strings here it has no initializer, so it is null until assigned.
        /// </summary>
        public string timestamp;
        /// <summary>
        /// The class does not keep this count in step with vsrEntries.Count; code that reads both
        /// must not assume they match.
        /// </summary>
        public int numOfEntries;
        public string VSRbody = string.Empty;
        public List<VSREntry> vsrEntries;
        /// <summary>
        /// Created with the record, so its capture objects and processor list are ready to fill.
        /// </summary>
        public simulcastConfiguration simulcastConfig;

        public VSRClass()
        {
            this.vsrEntries = new List<VSREntry>();
            this.simulcastConfig = new simulcastConfiguration();
        }
    }

    /// <summary>
    /// Simulcast setup inside a VSR: the chosen capture mode, raw and compressed capture settings,
    /// and one VideoProcessors item per processor.
    /// </summary>
    public class simulcastConfiguration : FileContext
    {
        public string selectedCaptureMode = string.Empty;
        public RawCapture rawCapture;
        public CompressedCapture compressedCapture;
        public List<VideoProcessors> videoProcessorsList;

        /// <summary>
        /// Builds both capture objects and an empty processor list, so none of the three is null
        /// after construction.
        /// </summary>
        public simulcastConfiguration()
        {
            this.rawCapture = new RawCapture();
            this.compressedCapture = new CompressedCapture();
            this.videoProcessorsList = new List<VideoProcessors>();
        }
    }

    /// <summary>
    /// Capture settings kept as the text they were read as; enabled is a string, not a bool.
    /// </summary>
    public class RawCapture : FileContext
    {
        public string enabled = string.Empty;
        public string resolution = string.Empty;
        public string frameRate = string.Empty;
        public string crop = string.Empty;
        public string cropSize = string.Empty;
    }

    /// <summary>
    /// Inherits every RawCapture field (and through it FileContext), adding only the settings for
    /// transmitting a compressed stream.
    /// </summary>
    public class CompressedCapture : RawCapture
    {
        public string enabledTransmit = string.Empty;
        public string priorityID = string.Empty;
        public string bitRateKbps = string.Empty;
        public string FECLeve = string.Empty;
    }

    /// <summary>
    /// One video processor entry from a simulcast configuration, all values kept as text.
    /// </summary>
    public class VideoProcessors : FileContext
    {
        public string codec = string.Empty;
        public string mode = string.Empty;
        public string resolution = string.Empty;
        public string frameRate = string.Empty;
        public string priorityID = string.Empty;
        public string highBitRate = string.Empty;
        public string onBoardAcceleration = string.Empty;
        public string baseLineProfileOnly = string.Empty;
        public string bitRateKbps = string.Empty;
        public string fecLevel = string.Empty;
    }

    /// <summary>
    /// One entry of a VSR; histograms and list-like values such as aspectRatios stay as unparsed
    /// strings.
    /// </summary>
    public class VSREntry : FileContext
    {
        public string requestID = string.Empty;
        public string payloadType = string.Empty;
        public string ucconfigMode = string.Empty;
        public string flags = string.Empty;
        public string aspectRatios = string.Empty;
        public string maxWidth = string.Empty;
        public string maxHeight = string.Empty;
        public string maxPixels = string.Empty;
        public string frameRates = string.Empty;
        public string minBitrate = string.Empty;
        public string bitratePerLevel = string.Empty;
        public string bitrateHistogram = string.Empty;
        public string mustInstances = string.Empty;
        public string mayInstances = string.Empty;
        public string qualityReportHistogram = string.Empty;
    }

    /// <summary>
    /// One device as text fields plus a DeviceType; it has no parameterless constructor, so callers
    /// must pick one of the three below.
    /// </summary>
    public class DeviceClass : FileContext
    {
        public string vidpid = string.Empty;
        public string Type = string.Empty;
        public string UniqueId = string.Empty;
        public string Name = string.Empty;
        public string IsAvailable = string.Empty;
        public string IsDefaultDevice = string.Empty;
        public string IsDefaultCommunicationsDevice = string.Empty;
        public string DriverVersion = string.Empty;
        public string Priority = string.Empty;
        public string CompositeIdentifier = string.Empty;
        public string CompositeDeviceName = string.Empty;
        public DeviceType deviceType;
        public string UCQ = string.Empty;
        public string Capabilities = string.Empty;

        /// <summary>
        /// Sets only the device type; vidpid and the other strings stay empty.
        /// </summary>
        public DeviceClass(DeviceType dType)
        {
            this.deviceType = dType;
        }

        /// <summary>
        /// Sets only vidpid; deviceType keeps the enum's default value.
        /// </summary>
        public DeviceClass(string vidpidStr)
        {
            this.vidpid = vidpidStr;
        }

        /// <summary>
        /// Copies every field, including the inherited fileName and lineNo, so the copy points back
        /// to the same source location. A field added to this class must also be added here or
        /// copies will silently drop it.
        /// </summary>
        public DeviceClass(DeviceClass d)
        {
            this.Type = d.Type;
            this.UniqueId = d.UniqueId;
            this.Name = d.Name;
            this.IsAvailable = d.IsAvailable;
            this.IsDefaultDevice = d.IsDefaultDevice;
            this.IsDefaultCommunicationsDevice = d.IsDefaultCommunicationsDevice;
            this.DriverVersion = d.DriverVersion;
            this.Priority = d.Priority;
            this.CompositeIdentifier = d.CompositeIdentifier;
            this.CompositeDeviceName = d.CompositeDeviceName;
            this.deviceType = d.deviceType;
            this.UCQ = d.UCQ;
            this.Capabilities = d.Capabilities;
            this.vidpid = d.vidpid;
            this.fileName = d.fileName;
            this.lineNo = d.lineNo;
        }
    }
    /// <summary>
    /// A device event as auto-properties; none has an initializer, so unset ones are null rather
    /// than empty.
    /// </summary>
    public class DeviceEventsClass : FileContext
    {
        public string timestamp { get; set; }
        public string deviceName { get; set; }
        public string eventName { get; set; }
        public string vidpid { get; set; }
        public string from { get; set; }
        public string to { get; set; }
        public string remarks { get; set; }

        /// <summary>
        /// Copies all seven properties plus the inherited fileName and lineNo; a new property must
        /// also be copied here.
        /// </summary>
        public DeviceEventsClass(DeviceEventsClass de)
        {
            this.timestamp = de.timestamp;
            this.deviceName = de.deviceName;
            this.eventName = de.eventName;
            this.vidpid = de.vidpid;
            this.from = de.from;
            this.to = de.to;
            this.remarks = de.remarks;
            this.fileName = de.fileName;
            this.lineNo = de.lineNo;
        }
        /// <summary>
        /// Leaves every property null, for callers that fill an event one property at a time.
        /// </summary>
        public DeviceEventsClass() { }
    }

    /// <summary>
    /// Flat quality figures for a call, split into audio and video and into inbound and outbound.
    /// It does not derive from FileContext, so it keeps no fileName or lineNo.
    /// </summary>
    public class CallQOE
    {
        /// <summary>
        /// Starts false, so an instance reads as unfilled until code marks it valid.
        /// </summary>
        public bool valid = false;
        public string name = string.Empty;
        public string os = string.Empty;
        public string cpuName = string.Empty;
        public string cpuCores = string.Empty;
        public string cpuSpeed = string.Empty;
        public string virtualizationFlag = string.Empty;
        public string securityAudio = string.Empty;
        public string transportAudio = string.Empty;
        public string offererAudio = string.Empty;
        public string midCallReportAudio = string.Empty;
        public string iceAudio = string.Empty;
        public string iceWarningFlagsAudio = string.Empty;
        public string localIpAddressAudio = string.Empty;
        public string remoteIpAddressAudio = string.Empty;
        public string localPortAudio = string.Empty;
        public string remotePortAudio = string.Empty;
        public string inAudioStreamID = string.Empty;
        public string outAudioStreamID = string.Empty;
        public string inAudioJitterInterArrival = string.Empty;
        public string outAudioJitterInterArrival = string.Empty;
        public string inAudioJitterInterArrivalMax = string.Empty;
        public string outAudioJitterInterArrivalMax = string.Empty;
        public string inAudioPacketLossRate = string.Empty;
        public string outAudioPacketLossRate = string.Empty;
        public string outAudioPacketDelayRoundTrip = string.Empty;
        public string outAudioPacketDelayRoundTripMax = string.Empty;
        public string inAudioPacketLossRateMax = string.Empty;
        public string outAudioPacketLossRateMax = string.Empty;
        public string inAudioUtilizationPackets = string.Empty;
        public string outAudioUtilizationPackets = string.Empty;
        public string inAudioJitterInterArrivalSD = string.Empty;
        public string outAudioJitterInterArrivalSD = string.Empty;
        public string inAudioPayloadDescription = string.Empty;
        public string outAudioPayloadDescription = string.Empty;
        public string inAudioSampleRate = string.Empty;
        public string outAudioSampleRate = string.Empty;
        public string inAudioInitialSignalLevelRMS = string.Empty;
        public string inAudioReceiveSignalLevelCH1 = string.Empty;
        public string inAudioReceiveAGCSignalLevel = string.Empty;
        public string outAudioSendSignalLevelCH1 = string.Empty;
        public string outAudioEchoPercentMicIn = string.Empty;
        public string outAudioEchoPercentSend = string.Empty;
        public string outAudioEchoEventCauses = string.Empty;
        public string securityVideo = string.Empty;
        public string transportVideo = string.Empty;
        public string offererVideo = string.Empty;
        public string midCallReportVideo = string.Empty;
        public string iceVideo = string.Empty;
        public string iceWarningFlagsVideo = string.Empty;
        public string localIpAddressVideo = string.Empty;
        public string remoteIpAddressVideo = string.Empty;
        public string localPortVideo = string.Empty;
        public string remotePortVideo = string.Empty;
        public string inVideoStreamID = string.Empty;
        public string outVideoStreamID = string.Empty;
        public string inVideoJitterInterArrival = string.Empty;
        public string outVideoJitterInterArrival = string.Empty;
        public string inVideoJitterInterArrivalMax = string.Empty;
        public string outVideoJitterInterArrivalMax = string.Empty;
        public string inVideoNetworkPacketLossRate = string.Empty;
        public string outVideoNetworkPacketLossRate = string.Empty;
        public string outVideoPacketDelayRoundTrip = string.Empty;
        public string outVideoPacketDelayRoundTripMax = string.Empty;
        public string inVideoNetworkPacketLossRateMax = string.Empty;
        public string outVideoNetworkPacketLossRateMax = string.Empty;
        public string inVideoUtilizationPackets = string.Empty;
        public string outVideoUtilizationPackets = string.Empty;
        public string inVideoJitterInterArrivalSD = string.Empty;
        public string outVideoJitterInterArrivalSD = string.Empty;
        public string inVideoPayloadDescription = string.Empty;
        public string outVideoPayloadDescription = string.Empty;
        public string inVideoAverageFrameRate = string.Empty;
        public string outVideoAverageFrameRate = string.Empty;
        public string inVideoAverageBitRate = string.Empty;
        public string outVideoAverageBitRate = string.Empty;
        public string inVideoPacketLossRate = string.Empty;
        public string outVideoPacketLossRate = string.Empty;
        public string inVideoFrameLossRate = string.Empty;
        public string outVideoFrameLossRate = string.Empty;
        public string inVideoCIFQuality = string.Empty;
        public string outVideoCIFQuality = string.Empty;
        public string inVideoVGAQuality = string.Empty;
        public string outVideoVGAQuality = string.Empty;
        public string inVideoHD720Quality = string.Empty;
        public string outVideoHD720Quality = string.Empty;
        public string SubnetMaskAudio = string.Empty;
        public string MACAddrAudio = string.Empty;
        public string CaptureDeviceAudio = string.Empty;
        public string RenderDeviceAudio = string.Empty;
        public string SubnetMaskVideo = string.Empty;
        public string MACAddrVideo = string.Empty;
        public string CaptureDeviceVideo = string.Empty;
        public string SendCodecTypes = string.Empty;
        public string NetworkConnectionAudio = string.Empty;
        public string NetworkConnectionVideo = string.Empty;
    }
    /// <summary>
    /// Summary of one call for reporting; like CallQOE it has no FileContext base.
    /// </summary>
    public class callDetailsSummary
    {
        public string SfBVersion = string.Empty;
        public string connectorVer = string.Empty;
        public string MEVersion = string.Empty;
        public string connectionStatus=string.Empty;
        public string clientOS = string.Empty;
        public string VDAOS = string.Empty;
        /// <summary>
        /// A dictionary, unlike the pair lists elsewhere: Add throws on a repeated key and the
        /// indexer overwrites it, so each key keeps one device value.
        /// </summary>
        public Dictionary<string, string> callerCalleeDevices;
        public string caller =string.Empty;
        public string callee = string.Empty;
        /// <summary>
        /// Defaults to the P2P constant from the statically imported Constants rather than empty,
        /// so a summary reads as that call type unless changed.
        /// </summary>
        public string callType=P2P;
        public string callStartedAt = string.Empty;
        public string callFinishedAt = string.Empty;
        public string callDuration = string.Empty;
        public string audioVideo = string.Empty;
        public string audioCodecInbound = string.Empty;
        public string audioCodecOutbound = string.Empty;
        public string videoCodecInbound = string.Empty;
        public string videoCodecOutbound = string.Empty;
        public string finalStatus = string.Empty;
        public string summaryDescription = string.Empty;
        public string fallbackMode = string.Empty;

        public callDetailsSummary()
        {
            this.callerCalleeDevices= new Dictionary<string, string>();
        }
    }
    /// <summary>
    /// Client-wide status; the three flags start false and the strings start empty until set.
    /// </summary>
    public class GeneralInfo
    {
        public bool registered = false;
        public bool secured = false;
        public bool optimized = false;
        public string rtcVersion = string.Empty;
        public string rtmeVersion = string.Empty;
        public string reasonCode = string.Empty;
        public string certValidFrom = string.Empty;
        public string certValidUntil = string.Empty;
    }
    /// <summary>
    /// Collects everything gathered for one folder: general info, calls keyed by string ID,
    /// accumulated file text, the folder path and a file count.
    /// </summary>
    public class FileData
    {
        public GeneralInfo genInfo;
        /// <summary>
        /// Keyed with the default ordinal, case-sensitive string comparer, so IDs that differ only
        /// in case are separate entries.
        /// </summary>
        public Dictionary<string, CallIDClass> callIDDict;
        public System.Text.StringBuilder m_fileContentSB;
        public string folderPath;
        public int fileCount;

        /// <summary>
        /// Starts with an empty dictionary, empty builder and a count of zero; the path is stored
        /// as given, without checks.
        /// </summary>
        public FileData(string dirPath)
        {
            this.callIDDict = new Dictionary<string, CallIDClass>();
            this.genInfo = new GeneralInfo();
            this.m_fileContentSB = new System.Text.StringBuilder();
            this.folderPath = dirPath;
            this.fileCount = 0;
        }
    }
}
