/*
 * Holds the analyzer's fixed text as public static fields of one static class. There are three
 * kinds: window labels and status messages, marker strings that appear in Optimization Pack, SIP
 * and device log lines, and lookup tables. The tables map call-state names to descriptions, hex
 * HID usage codes to names, and ICE warning bit values to flag names. The lists hold SIP 4xx
 * codes, diagnostic phrases, and error-keyword include and exclude sets. There are no methods, so
 * no call order applies; every field is set once, in textual order, the first time the class is
 * touched.
 */
namespace ConstantsNS
{
    using System.Collections.Generic;

    /// <summary>
    /// A static class, so it can't be instantiated and is reached only through its type name. None
    /// of its fields is const or readonly, so any code can reassign a field, and the Lists and
    /// Dictionaries are shared mutable instances. An Add or Remove on one is seen by every later
    /// reader in the process. None of the initializers refers to another field, so reordering
    /// declarations changes no value.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The fields from here down to Conference are display text: window title, menu captions
        /// and call-type labels. The View_ variants pair with a bare noun form (View_SDP_Flow with
        /// SDP_Flow, and so on), so renaming one of a pair leaves the other unchanged.
        /// </summary>
        public static string Application_Name = "RTOP Analyzer";
        public static string View_SDP_Flow = "View SDP Flow";
        public static string SDP_Flow = "SDP Flow";
        public static string View_SIP_Messages = "View SIP Messages";
        public static string SIP_Messages = "SIP Messages";
        public static string View_Err_Warnings = "View Error/Warnings";
        public static string Err_Warnings = "Error & Warnings";
        public static string View_Call_Stats = "View Call Stats";
        public static string Call_Stats = "Call Stats";
        public static string Copy = "Copy";
        public static string Copy_CallID = "Copy CallID";
        /// <summary>
        /// Upper case, unlike Copy and Copy_CallID beside it; any ordinal comparison against
        /// "Cancel" written in mixed case won't match it.
        /// </summary>
        public static string Cancel = "CANCEL";
        public static string P2P = "Peer to Peer";
        public static string Conference = "Conference";
        /// <summary>
        /// The run of spaces and the &lt;OSName&gt; tag are part of the value. Any exact or
        /// substring comparison with this string succeeds only against text that has the same
        /// spacing, so collapsing the spaces changes what it matches.
        /// </summary>
        public static string RMEP_Message_IN_Debug_OSName = "RmepMessage.In Debug:                 <OSName>";
        public static string App_ME_Engine_Info_OSName = "app.mediaengine.engine info:         <OSName>";
        public static string ScreenResolution = "<ScreenResolution>";
        public static string SystemEnvironment = "SystemEnvironment";
        /// <summary>
        /// Padded with a space on both sides, so joining two values with it, e.g. "A" +
        /// using_string + "B", yields "A using B" without extra spacing.
        /// </summary>
        public static string using_string = " using ";
        public static string Failed = "Failed";
        /// <summary>
        /// These three call-outcome words are lower case while Failed above is capitalised; ordinal
        /// comparisons treat "Answered" and "answered" as different.
        /// </summary>
        public static string Answered = "answered";
        public static string Unanswered = "unanswered";
        public static string Declined = "declined";
        /// <summary>
        /// The trailing slash means a substring match finds this only where the slash directly
        /// follows the name. Ctx_HDX_RTOP ends in a space for the same kind of reason: text placed
        /// after it is separated by that space.
        /// </summary>
        public static string AVSR_C3_ME = "AVSR-C3-ME/";
        public static string Ctx_HDX_RTOP = "Citrix HDX RealTime Optimization Pack Version ";

        /// <summary>
        /// Progress messages; the trailing three dots are literal characters, not a single ellipsis
        /// character.
        /// </summary>
        public static string Processing_Files = "Processing Files...";
        public static string Almost_There = "Almost there...";

        public static string CallIDs = "CallIDs";
        public static string Calls = "Calls";

        public static string SIPMsgSrcDestInitialIP = "1.1.1.1";
        public static string CallIDLocalRemoteInitialIP = "0.0.0.0";

        /// <summary>
        /// Legend captions describing two kinds of marks; they carry no formatting placeholders.
        /// </summary>
        public static string CallState_Legend = "Represents call state";
        public static string SDP_Legend = "Represents SDP payload";

        /// <summary>
        /// Display names for the machine type; Unrecognized_Hypervisor is the text for any case
        /// that is none of the other three.
        /// </summary>
        public static string Physical_Machine = "Physical Machine";
        public static string Xen_Hypervisor = "Xen Hypervisor";
        public static string MS_HyperV = "Microsoft Hyper-V";
        public static string VMW_Hypervisor = "VMWare Hypervisor";
        public static string Unrecognized_Hypervisor = "Unrecognized Hypervisor";

        /// <summary>
        /// Maps a call offer/answer state name to a help text. Keys carry the DVMCOAS_ prefix, and
        /// lookup uses the default ordinal, case-sensitive comparer. "DVMCOAS_Idle" finds an entry
        /// but "dvmcoas_idle" does not: TryGetValue then returns false and the indexer throws
        /// KeyNotFoundException. Keys must stay unique, because a repeated key in a collection
        /// initializer throws during static initialization and leaves the whole class unusable.
        /// </summary>
        public static Dictionary<string, string> OfferAnswerStateDescDict =
            new Dictionary<string, string>()
            {
                { "DVMCOAS_Invalid",                        "Invalid call state." },
                { "DVMCOAS_Idle",                           "Idle represents a state where LOP(Lync Optimization Pack) is ready to process calls." },
                { "DVMCOAS_PreparingOffer",                 "When user tries to make an audio/video call, SfB(Skype For Business) asks LOP(Lync Optimization Pack) to create a SDP payload. The first phase of ICE which is ICE candidates gathering will be started now. Once the candidates (a=candidate) are gathered they are filled into SDP payload with other information like codecs, encryption, IPs etc" },
                { "DVMCOAS_OfferReady",                     "LOP(Lync Optimization Pack) has now gathered all ICE candidates and created SDP payload which has various information like ports, audio video codecs, IPs etc details to start call. This can be seen multiple times if the user changes the conversation mid-call eg., escalated to video from audio or added new user etc." },
                { "DVMCOAS_ProcessingAnswers",              "LOP(Lync Optimization Pack) has sent SDPOffer to the callee, we got a notification that callee's (one of the) device has started ringing. There will be one DVMCOAS_ProcessingAnswers for each notification from callee's device. Callee can be logged in from multiple devices like thin client, iPhone, tab etc. The second phase in ICE which is ICE probing will start now." },
                { "DVMCOAS_ProcessedFinalAnswer",           "Callee has answered (SDPAnswer, final=True) from one of the device, and the corresponding SDP has been processed which means the IPs to send media has been finalized, and the audio video codecs have been determined. Its about to start the call." },
                { "DVMCOAS_PreparingProvisionalAnswer",     "When the user receives a call, SfB(Skype For Business) asks LOP(Lync Optimization Pack) to process the SDP data and create provisional answer. The first phase of ICE which is ICE candidates gathering will be started now. Once the candidates (a=candidate) are gathered they are filled into SDP payload with other information like codecs, encryption, IPs etc" },
                { "DVMCOAS_ProvisionalAnswerReady",         "LOP(Lync Optimization Pack) has now gathered all ICE candidates and created SDP payload which has various information like ports, audio video codecs, IPs etc details to start call. If this not the first time sending to the peer then it can be due to the user has changed the conversation mid-call eg., escalated to video from audio or added new user etc." },
                { "DVMCOAS_PreparingFinalAnswer",           "The offerer has sent final=true, this is where the second phase in ICE which is ICE probing will be started." },
                { "DVMCOAS_FinalAnswerReady",               "The candidates which are outcome of ICE probing phase will be filled in SDP payload in addition to codecs, encryption information etc. It is about to start the call." },
                { "DVMCOAS_Established",                    "The call has been established now, the users at both ends should be able to hear and see the video (if it is video call)." },
                { "DVMCOAS_EstablishedICEInProgress",       "This state signifies that the ICE probing is going on. Candidates on either sides will send probes, and respond to the probes finalizing the best candidates to send media." },
                { "DVMCOAS_EstablishedICEReinviteNeeded",   "This state signifies that a re-invite is necessary to start probing again, generally this occurs if audio call is escalated to video call, the ICE probing will start for video stream." },
                { "DVMCOAS_Finished",                       "The call has been completed. Both users has ended the call." },
                { "DVMCOAS_Failed",                         "The call has been failed, the failed reason will be displayed in the Summary box. eg. ICEProbingFailed" }
            };
        /// <summary>
        /// Text shown before any logs are loaded: the status bar value, the summary prompt and the
        /// summary description placeholder.
        /// </summary>
        public static string Initial_Status_Bar_Value = "Ready!";
        public static string Initial_Summary_Label_Value = "Drag and drop HDX RealTime Optimization Pack logs folder.";
        public static string Initial_Summary_Description = "Describes the call in detail.";

        /// <summary>
        /// Markers from the Lync-side log; "INFO  ::" has two spaces before the colons, so a
        /// version with one space won't match. Lync_Info below adds a leading space as well.
        /// </summary>
        public static string Lync_Info_Sending_Packet = "INFO  :: Sending Packet ";
        public static string Lync_Info_Data_Received = "INFO  :: Data Received";
        public static string Lync_Info = " INFO  :: ";
        public static string Lync_CallID = "Call-ID: ";
        /// <summary>
        /// Starts with CR, LF and a tab, so it matches only where INVITE begins a new, tab-indented
        /// line. The bare Invite and Bye values further down match the word anywhere.
        /// </summary>
        public static string Lync_Invite = "\r\n\tINVITE ";
        public static string Lync_Bye = "\r\n\tBYE ";
        /// <summary>
        /// Full SIP status lines with the same CR LF tab prefix. For example, Lync_OK matches
        /// "\r\n\tSIP/2.0 200 OK" but not a 200 OK that is not at the start of an indented line.
        /// </summary>
        public static string Lync_Ringing = "\r\n\tSIP/2.0 180 Ringing";
        public static string Lync_Decline = "\r\n\tSIP/2.0 603 Decline";
        public static string Lync_OK = "\r\n\tSIP/2.0 200 OK";
        /// <summary>
        /// Two spellings of the same header, because ordinal matching is case-sensitive.
        /// "User-Agent: " will not find "USER-AGENT: ", so both must be tried to cover both forms.
        /// </summary>
        public static string Lync_UserAgent = "User-Agent: ";
        public static string Lync_USERAGENT = "USER-AGENT: ";
        public static string Lync_From = "From:";
        public static string Lync_To = "To:";
        /// <summary>
        /// Two markers that each point to a conference rather than a peer-to-peer call; either can
        /// be present on its own.
        /// </summary>
        public static string Lync_Conf_Opaque = "opaque=app:conf";
        public static string Lync_Conf_Applicationxml = "application/ms-conf-invite+xml";
        public static string Lync_Tag = "tag=";
        /// <summary>
        /// These short values are substrings of longer words: "IN" occurs inside "INVITE" and
        /// "INFO", and "OUT" inside "TIMEOUT". A bare Contains test on them therefore also succeeds
        /// on those words.
        /// </summary>
        public static string Lync_SIP_IN = "IN";
        public static string Lync_SIP_OUT = "OUT";
        /// <summary>
        /// Two forms of the reason marker: a header form with a colon and space, and a lower-case
        /// parameter form ending in "=".
        /// </summary>
        public static string Lync_SIP_Reason = "Reason: ";
        public static string Lync_SIP_Reason2 = "reason=";
        public static string Lync_Server = "Server: ";
        public static string Lync_SIP_http = "http";

        /// <summary>
        /// Inbound debug line markers. The CallID line is indented with nine spaces after the
        /// colon, while call_CallID and the other field lines use five. That spacing is what tells
        /// the two CallID forms apart in a match.
        /// </summary>
        public static string SDP_In_CallID = "RmepMessage.In Debug:         CallID = ";
        public static string SDP_In_call_CallID = "RmepMessage.In Debug:     call_CallID = ";
        public static string SDP_In_OfferAnswerState = "RmepMessage.In Debug:     OfferAnswerState = ";
        /// <summary>
        /// Prefix shared by every SDP_In_/SDP_IN_ marker above and below; it has the same value as
        /// RMEP_Message_In_Debug further down. A test on it alone succeeds for all of those lines.
        /// </summary>
        public static string SDP_In_Debug = "RmepMessage.In Debug:";
        public static string SDP_IN_Originator = "RmepMessage.In Debug:         o=";
        public static string SDP_IN_HasVideo = "RmepMessage.In Debug:     HasVideo = ";
        public static string SDP_IN_AudioMode = "RmepMessage.In Debug:     AudioMode = ";
        /// <summary>
        /// Extends SDP_IN_AudioMode with "DVMM_". Any line that matches this also matches the
        /// shorter one, so when both are tested the longer one must be checked first to tell them
        /// apart. The VideoMode pair below works the same way.
        /// </summary>
        public static string SDP_IN_AudioMode_DVMM = "RmepMessage.In Debug:     AudioMode = DVMM_";
        public static string SDP_IN_VideoMode = "RmepMessage.In Debug:     VideoMode = ";
        public static string SDP_IN_VideoMode_DVMM = "RmepMessage.In Debug:     VideoMode = DVMM_";
        public static string SDP_IN_LastError_DVMLE = "RmepMessage.In Debug:     LastError = DVMLE_";
        /// <summary>
        /// Ends with an open parenthesis after "call ID = ", so the call ID value follows directly
        /// in the matched text.
        /// </summary>
        public static string EndpointMediaCall_SetState_CallID = "endpoint.call debug: EndpointMediaCall::SetState (call ID = ";

        /// <summary>
        /// Outbound debug markers; they use five spaces after the colon, like the inbound field
        /// lines.
        /// </summary>
        public static string SDP_Out_CallID = "RmepMessage.Out Debug:     CallID = ";
        public static string SDP_Out_RemoteTag = "RmepMessage.Out Debug:     remoteTag = ";
        /// <summary>
        /// SDP_Out_Final is a prefix of both SDP_Out_Final_True and SDP_Out_Final_False. A match on
        /// it alone does not tell which, and "final = True" differs from "final = true" under
        /// ordinal comparison.
        /// </summary>
        public static string SDP_Out_Final = "RmepMessage.Out Debug:     final = ";
        public static string SDP_Out_Final_True = "RmepMessage.Out Debug:     final = True";

        /// <summary>
        /// Prefix shared by every SDP_Out_ marker; SDP_Out_SDPAnswer and SDP_Out_SDPOffer end at
        /// "=" with no trailing space.
        /// </summary>
        public static string SDP_Out_Debug = "RmepMessage.Out Debug:";
        public static string SDP_Out_Originator = "RmepMessage.Out Debug:         o=";
        public static string SDP_Out_SDPAnswer = "RmepMessage.Out Debug:     sdpAnswer =";
        public static string SDP_Out_SDPOffer = "RmepMessage.Out Debug:     sdpOffer =";
        public static string SDP_Out_Final_False = "RmepMessage.Out Debug:     final = False";

        /// <summary>
        /// The tail of SDP_Out_SDPOffer without the log prefix, so it matches the offer marker
        /// wherever it appears in a line.
        /// </summary>
        public static string SDPOffer = "sdpOffer =";
        public static string Audio = "Audio";
        public static string Video = "Video";
        /// <summary>
        /// "INVALID" here is upper case, while Invalid_Bound below is "Invalid"; the two don't
        /// compare equal ordinally.
        /// </summary>
        public static string Invalid = "INVALID";
        /// <summary>
        /// Begins with a space so it can be appended to a media word: Audio + Only gives "Audio
        /// Only".
        /// </summary>
        public static string Only = " Only";
        public static string HandleTerminalDisconnected = "RmepClient Debug: HandleTerminalDisconnected";
        public static string HandleTerminalConnected = "RmepClient Debug: HandleTerminalConnected";
        /// <summary>
        /// Prefixes after which a version or host value follows on the same line.
        /// </summary>
        public static string RMEP_ME_Version = "RmepMessage.In Debug:     MediaEngineVersion = ";
        public static string RMEP_RTC_Version = "RmepClient Debug: RTC version: ";
        public static string RMEP_RTC_Host_Application = "RmepClient Debug: RTC Host Application: ";
        public static string LocalRMEPConnection_Debug_Connect = "LocalRmepConnection Debug: Connect";
        /// <summary>
        /// "Optimized" is contained in "UnOptimized", so a Contains or EndsWith test for Optimized
        /// also succeeds on UnOptimized. Checking UnOptimized first avoids that overlap.
        /// </summary>
        public static string Optimized = "Optimized";
        public static string UnOptimized = "UnOptimized";
        public static string RemoteRMEP_VirtualChannelQuery_Succeeded = "RemoteRmepConnection Debug: VirtualChannelQuery succeeded";
        /// <summary>
        /// Direction labels; Invalid_Bound is the third value, for when neither direction applies.
        /// </summary>
        public static string Outbound = "Outbound";
        public static string Inbound = "Inbound";
        public static string Invalid_Bound = "Invalid";

        /// <summary>
        /// SDP "i=" field prefix; it is short and can occur inside other text as well.
        /// </summary>
        public static string SDP_I = "i=";
        /// <summary>
        /// The same text as the tail of SDP_Out_RemoteTag, without the "RmepMessage.Out Debug:"
        /// prefix.
        /// </summary>
        public static string RemoteTag = "remoteTag = ";
        public static string PayloadDescription = "PayloadDescription";
        /// <summary>
        /// QoE media-line markers. The names QoeXmlAudioMediaLine and QoeXmlVideoMediaLine also
        /// appear in LOPErrorsWarningsExclude, so lines containing them fall in that exclude set.
        /// </summary>
        public static string QoeXmlVideoMediaLine = "RmepMessage.In Debug:     QoeXmlVideoMediaLine = ";
        public static string QoeXmlAudioMediaLine = "RmepMessage.In Debug:     QoeXmlAudioMediaLine = ";
        public static string QoeXmlEndpointLine = "RmepMessage.In Debug:     qoeEndpointLine = ";
        /// <summary>
        /// A prefix of Call_Info_Data_No_Data below, which continues with "&lt;call info data&gt;".
        /// A line matching that longer value also matches this one.
        /// </summary>
        public static string SDP_In_CallInfo = "RmepMessage.In Debug:     callInfo = ";
        public static string MediaPlatform_Ctor = "MediaPlatformExImpl Debug: .ctor";
        public static string RMEP_RTC_OS = "RmepClient Debug: RTC OS: ";

        /// <summary>
        /// Note text to accompany the error/warning list, because the keyword lists match broad
        /// words such as "error" and "fail".
        /// </summary>
        public static string LOPErrWar_Note = "PS: Not all listed entries are serious errors/warnings, some are listed for informational purposes.";

        /// <summary>
        /// Property names of a CPU or endpoint record, matched as written; "Id" and "Name" are
        /// short and may occur inside other words.
        /// </summary>
        public static string CPU_No_Of_Cores = "CPUNumberOfCores";
        public static string CPU_Processor_Speed = "CPUProcessorSpeed";
        public static string CPU_Virtualization_Flag = "VirtualizationFlag";
        public static string CPU_Name = "CPUName";
        public static string Endpoint_OS = "OS";
        public static string Endpoint_Name = "Name";
        public static string Stream_ID = "Id";

        public static string Call_Info_Data_No_Data = "RmepMessage.In Debug:     callInfo = <call info data>";
        /// <summary>
        /// Field markers ending in " =" with no trailing space, so the value that follows still has
        /// its leading space when cut after the marker.
        /// </summary>
        public static string EndReasonCode = "EndReasonCode =";
        public static string RMEP_Message_In_Debug = "RmepMessage.In Debug:";
        public static string SIPInviteWarningMessage = "SIPInviteWarningMessage =";
        /// <summary>
        /// Ends with an open bracket, so the index that follows is part of the remaining text.
        /// </summary>
        public static string Items = "Items[";
        public static string SendingControlTOS = "SendingControlTOS =";
        /// <summary>
        /// The value reads "PacketLossFraction =", which is not the same as the field name; any
        /// search uses the value.
        /// </summary>
        public static string PacketLostFraction = "PacketLossFraction =";
        public static string AverageJitter = "AverageJitter =";
        public static string ActiveSpeakerHistory = "ActiveSpeakerHistory =";
        public static string SessionUsesSimulcast = "SessionUsesSimulcast =";
        public static string ActualDataRate = "ActualDataRate =";
        public static string Secured = "Secured =";
        public static string MediaInfo = "MediaInfo =";
        public static string SignalingInfo = "SignalingInfo =";
        public static string RTPInfo = "RTPInfo =";
        public static string CurrentSending = "CurrentSending =";
        public static string CurrentReceiving = "CurrentReceiving =";
        public static string TotalSending = "TotalSending =";
        public static string TotalReceiving = "TotalReceiving =";
        public static string SimulcastInfo = "SimulcastSessionInfo =";

        /// <summary>
        /// Full markers for two notify messages about input/output devices; each is matched
        /// including its "RMEP &lt;--" arrow.
        /// </summary>
        public static string OnDeviceAvailabilityChanged = "RmepMessage.In Debug: RMEP <-- NOTIFY MsgId:IEndpointEvents_OnDeviceAvailabilityChanged";
        public static string OnDeviceSelectionChanged = "RmepMessage.In Debug: RMEP <-- NOTIFY MsgId:IEndpointEvents_OnDeviceSelectionChanged";
        /// <summary>
        /// Property names of a device notification, in three groups: available lists, prioritized
        /// lists, and the single active device of each kind.
        /// </summary>
        public static string availableVideoInputDevices = "availableVideoInputDevices";
        public static string availableAudioInputDevices = "availableAudioInputDevices";
        public static string availableAudioOutputDevices = "availableAudioOutputDevices";
        public static string availableAudioRingingDevices = "availableAudioRingingDevices";
        public static string prioritizedVideoInputDevices = "prioritizedVideoInputDevices";
        public static string prioritizedAudioInputDevices = "prioritizedAudioInputDevices";
        public static string prioritizedAudioOutputDevices = "prioritizedAudioOutputDevices";
        public static string prioritizedAudioRingingDevices = "prioritizedAudioRingingDevices";
        public static string availableHIDControls = "availableHIDControls";
        public static string activeVideoInput = "activeVideoInput";
        public static string activeAudioInput = "activeAudioInput";
        public static string activeAudioOutput = "activeAudioOutput";
        public static string activeRingingDevice = "activeRingingDevice";

        /// <summary>
        /// Composite format strings: string.Format(activeDevices, 3) gives "Active Devices (3)"
        /// followed by the trailing spaces, which are part of the value.
        /// </summary>
        public static string activeDevices = "Active Devices ({0})         ";
        public static string availableDevices = "Available Devices ({0})         ";
        public static string prioritizedDevices = "Prioritized Devices ({0})         ";
        public static string audioRenderRadioText = "Audio Render Devices ({0})         ";
        public static string audioCaptureRadioText = "Audio Capture Devices ({0})         ";
        public static string audioRingingRadioText = "Audio Ringing Devices ({0})         ";
        public static string videoCaptureRadioText = "Video Capture Devices ({0})         ";

        /// <summary>
        /// Marker for a device entry whose value is null, including the "= " before it.
        /// </summary>
        public static string nullDevice = "= <null>";
        /// <summary>
        /// Device type identifiers with the DVDT_ prefix, one for each of the four kinds of device
        /// covered by the radio texts above.
        /// </summary>
        public static string audioRenderType = "DVDT_AudioRender";
        public static string audioCaptureType = "DVDT_AudioCapture";
        public static string audioRingingType = "DVDT_RingingDevice";
        public static string videoCaptureType = "DVDT_VideoCapture";

        /// <summary>
        /// receivedBytesEvent ends with a space and receivedBytesFromDevice starts with one. Text
        /// of the form "Received 8 bytes from device: " therefore contains both, with the count
        /// between them.
        /// </summary>
        public static string receivedBytesFromDevice = " bytes from device: ";
        public static string receivedBytesEvent = "Received ";
        public static string offHookEventReceived = "Off Hook event received";
        public static string onHookEventReceived = "On Hook event received";
        public static string HIDDebug = "HID debug: ";
        /// <summary>
        /// Matching is literal: this value spells "propagated", while the value of EventPropogated
        /// spells "propogated". Each only matches text spelled the same way.
        /// </summary>
        public static string expectedHookTransitionNotPropogated = "Expected Hook transition not propagated";

        public static string MainDesktopSwep = "MainDesktopSWEPHandler::";
        public static string EventPropogated = "Event propogated";
        /// <summary>
        /// Method markers containing "::", matched as written, case included.
        /// </summary>
        public static string onPhoneMute = "AvHumanInterfaceDevice::OnPhoneMute";
        public static string onSpeedDial = "AvHumanInterfaceDevice::OnSpeedDial";
        public static string muteEventReceived = "Phone Mute event received";
        /// <summary>
        /// Inbound field markers for a device identifier and an on flag; rmepOn ends at "=" with no
        /// trailing space.
        /// </summary>
        public static string rmepCompositeIdentifier = "RmepMessage.In Debug:     compositeIdentifier = ";
        public static string rmepOn = "RmepMessage.In Debug:     on =";

        /// <summary>
        /// Marker for a sent HID usage; usageSent and EventSentToDevice can bracket the usage
        /// value, with the open parenthesis kept in usageSent.
        /// </summary>
        public static string SingleUsageHIDChunk = "AvHumanInterfaceDevice::SingleUsageHIDChunk::DoSend: Usage sent";
        public static string EventSentToDevice = " to the device";
        public static string usageSent = "Usage sent (";

        /// <summary>
        /// Device monitor notices; the first two end at "=" and the last two mark a device being
        /// added or removed.
        /// </summary>
        public static string deviceMonitorClassguid = "DeviceMonitorWindow notice:     pdi->pDI->dbcc_classguid =";
        public static string deviceMonitorName = "DeviceMonitorWindow notice:     Name =";
        public static string newDeviceFound = "DeviceMonitorWindow notice: New device found";
        public static string deviceRemoved = "DeviceMonitorWindow notice: Device removed";

        /// <summary>
        /// Prefix after which the fallback mode name follows. Two of its completed forms, "Fallback
        /// mode: Disabled" and "Fallback mode: VideoDisabled", are in LOPErrorsWarningsExclude.
        /// </summary>
        public static string RMEP_Client_Fallback_Mode = "RmepClient Debug: Fallback mode: ";
        /// <summary>
        /// Video source request markers. The _22 variants use a different logger and spacing from
        /// the others, so both forms must be tried to cover both.
        /// </summary>
        public static string VSR_Incoming_VideoTransmissionControlManager_debug = "VideoTransmissionControlManager debug: ProcessVideoSourceRequest MSI = ";
        public static string Process_Incoming_VSR_22 = "endpoint.swephandler debug: Process incoming VideoSourceRequest MSI =";
        public static string VSR_Outgoing_Endpoint_Swephandler = "endpoint.swephandler info: MSI = ";
        public static string VSR_Incoming_category = "VideoTransmissionControlManager debug:";
        public static string VSR_Outgoing_category = "endpoint.swephandler info:";
        /// <summary>
        /// Field markers within a request line, each ending in "= " with a trailing space, except
        /// FECLevel, which has none.
        /// </summary>
        public static string VSR_MustInstances = "MustInstances = ";
        public static string VSR_Simulcast_Debug = "simulcast debug:";
        public static string VSR_VideoTransmissionControlManager_debug = "VideoTransmissionControlManager debug:";
        public static string VSR_endpoint_swephandler_debug = "endpoint.swephandler debug:";
        public static string VSR_endpoint_swephandler_info = "endpoint.swephandler info:";
        public static string VSR_FEC_level = "FECLevel =";
        public static string VSR_VideoProcessorsNumber = "endpoint.swephandler info: VideoProcessorsNumber = ";
        public static string VSR_simulcast_unchanged = "simulcast state unchanged";
        public static string VSR_MSI = "MSI = ";
        public static string VSR_RequestID = "RequestId = ";
        public static string VSR_KeyFrameRequest = "KeyFrameRequest = ";
        public static string VSR_NumberOfEntries = "NumberOfEntries = ";

        /// <summary>
        /// Section captions and a placeholder message; H264_SupportedAspectRatios is a field marker
        /// that ends at "=".
        /// </summary>
        public static string H264_SupportedAspectRatios = "supportedAspectRatios =";
        public static string Call_Info_Data_Snapshots = "Call Info Data Snapshots";
        public static string Video_Source_Requests = "Video Source Requests";
        public static string NoSessionsFound = "No sessions found.";
        public static string VSR_Current_transmission_state_is_Stopped = "Current transmission state is Stopped";
        public static string VSR_CaptureAndEncodingState_Update = "CaptureAndEncodingState::Update";
        public static string VSR_VideoTransmissionControlManager_info = "VideoTransmissionControlManager info: ";
        public static string VSR_Incoming_MustInstances_22 = "endpoint.swephandler debug:     MustInstances =";
        /// <summary>
        /// Startup messages; the fallback form contains the plain one up to "MediaEngine", so a
        /// prefix test on the plain text also matches the fallback line.
        /// </summary>
        public static string Initializing_MediaEngine = "Initializing MediaEngine...";
        public static string Initializing_MediaEngine_Fallback = "Initializing MediaEngine in fallback mode...";
        /// <summary>
        /// Bare method names, matched anywhere in a line, unlike Lync_Invite and Lync_Bye, which
        /// require a preceding line break and tab.
        /// </summary>
        public static string Invite = "INVITE";
        public static string Bye = "BYE";
        /// <summary>
        /// Version and path phrases matched inside longer lines; "found at path" is the text
        /// between a package version and its path.
        /// </summary>
        public static string Initialized_ME_Version_RTC = "Initialized MediaEngine version";
        public static string RTME_Version = "RTME version";
        public static string RTC_Version = "RTC version";
        public static string MediaEngine_Pkg_Version_RTME = "Media Engine package version";
        public static string Found_At_Path_RTME = "found at path";
        /// <summary>
        /// Certificate validity markers; the date follows each one in the line.
        /// </summary>
        public static string Cert_Valid_From = "Certificate::Initialize: Valid From";
        public static string Cert_Valid_Until = "Certificate::Initialize: Valid Until";
        /// <summary>
        /// Arrows padded by a space on each side; request lines use --&gt; and response lines use
        /// &lt;--.
        /// </summary>
        public static string SIP_RequestArrow = " --> ";
        public static string SIP_ResponseArrow = " <-- ";
        public static string SIP_Response = "sip.transport.in debug: SIP/";
        public static string SIP_From = " from ";
        public static string SIP_To = " to ";
        /// <summary>
        /// Three spellings of the Call-ID marker: lower case with a space, header case, and all
        /// caps without the colon. Matching is case-sensitive, so the three are not
        /// interchangeable.
        /// </summary>
        public static string SIP_CallID = "call id:";
        public static string SIP_Call_ID = "Call-ID:";
        public static string SIP_CALL_ID = "CALL-ID";
        public static string SIP_Transport_Out_Debug = "sip.transport.out debug:";
        public static string SIP_Transport_In_Debug = "sip.transport.in debug:";
        public static string SIP_CSeq = "CSeq:";
        /// <summary>
        /// Starts with an open bracket, so it matches only where "tDefDisp" directly follows "[".
        /// </summary>
        public static string SIP_tDefDisp = "[tDefDisp";
        /// <summary>
        /// Header case and upper case forms of two headers, each ending in ": ". The number or type
        /// follows the trailing space.
        /// </summary>
        public static string SIP_Content_Length = "Content-Length: ";
        public static string SIP_CONTENT_LENGTH = "CONTENT-LENGTH: ";
        public static string SIP_Content_Type = "Content-Type: ";
        public static string SIP_CONTENT_TYPE = "CONTENT-TYPE: ";
        public static string SIP_Version = "SIP/";
        /// <summary>
        /// Port numbers held as strings, so they are compared as text; "5061" also occurs inside
        /// longer digit runs such as "50610".
        /// </summary>
        public static string SIP_Server_Port_5061 = "5061";
        public static string SIP_Server_Port_5062 = "5062";
        public static string SIP_Register = "REGISTER";
        public static string RmepServer_NotifyInternal = "RmepServer::NotifyInternal";

        /// <summary>
        /// SIP 4xx status codes, each padded with a space on both sides so that only the standalone
        /// code matches. " 486 " is found in "SIP/2.0 486 Busy Here" but not in "Content-Length:
        /// 4860". Only the listed codes are present; 418 and 425, for example, are not.
        /// </summary>
        public static List<string> SIPErrors = new List<string>()
        {
            " 400 ", " 401 ", " 402 ", " 403 ", " 404 ", " 405 ", " 406 ", " 407 ", " 408 ", " 409 ", " 410 ", " 411 ", " 412 ",
            " 413 ", " 414 ", " 415 ", " 416 ", " 417 ",
            " 420 ", " 421 ", " 422 ", " 423 ", " 424 ",
            " 428 ", " 429 ", " 430 ",
            " 433 ", " 436 ", " 437 ", " 438 ", " 439 ",
            " 470 ",
            " 480 ", " 481 ", " 482 ", " 483 ", " 484 ", " 485 ", " 486 ", " 487 ", " 488 ", " 489 ",
            " 491 ",
            " 493 ",
            " 494 "
        };
        /// <summary>
        /// Diagnostic reason phrases, matched as written. Some contain an en dash and others a
        /// plain hyphen, and those characters differ in a comparison. A few phrases appear twice,
        /// and a List keeps both entries.
        /// </summary>
        public static List<string> MSDiagnosticErrors = new List<string>()
        {
            "Server internal error",
            "Service unavailable",
            "Insufficient bandwidth to establish session. Do not attempt re-route",
            "Insufficient bandwidth to establish session. Attempt PSTN re-route",
            "User does not exist",
            "Route set is no longer valid",
            "Cannot route to destination domain",
            "Temporarily cannot route",
            "Unable to resolve DNS SRV record",
            "No match for domain in DNS SRV results",
            "Ms-diagnostics header not provided by previous hop",
            "Conference does not allow anonymous users",
            "User not allowed in closed conference",
            "Anonymous access disabled globally",
            "Conference does not exist",
            "The C3P transaction timed out",
            "The C3P transaction timed out",
            "Conference is not active",
            "Unknown participant",
            "The organizer policy is not configured or is invalid",
            "Anonymous access is not allowed",
            "No MCU is available via the MCU factory",
            "No MCU factory available",
            "The requested media is not configured for this conference",
            "Maximum participant count for this meeting has been exceeded",
            "MCU is unreachable",
            "The request was sent to the MCU but the C3P transaction timed out",
            "The MCU rejected addConference request. This usually indicates a misconfiguration",
            "Conference terminated – deleted",
            "Conference terminated - Enterprise user absent",
            "Conference terminated – inactivity",
            "Conference terminated - organizer ended session",
            "Conference terminated - organizer ended session",
            "Participant removed",
            "Participant denied",
            "Participant session expired",
            "The C3P request sent to the MCU failed",
            "The requested conference subject exceeds the maximum length",
            "Rich join is not allowed for lobby bypassed user",
            "Multiple users associated with the source phone number",
            "Credentials provided are not authorized to act as specified from URI",
            "Multiple users associated with the destination phone number",
            "Request timed out",
            "Request was sent to Callee Client but it timed out",
            "SIP request send failed",
            "Request time-out",
            "Dialog/Transaction does not exist",
            "Media type is not supported",
            "Invite session is not set up",
            "MCU is shutting down",
            "Conference URI not present in request",
            "Conference represented by a conference URI does not exist",
            "Message has exceeded maximum allowed length",
            "Authorization failure",
            "User not found",
            "Participant is not expected to be incoming",
            "Conference is terminated",
            "Unexpected INVITE or reINVITE request",
            "SDP is not acceptable",
            "INFO body has exceeded maximum allowed length",
            "Message does not contain a format acceptable to the client",
            "Cannot support media encryption required by client",
            "SRTP-encrypted media required to join",
            "Proxy-side media negotiation failed",
            "Mediation server is shutting down",
            "Gateway responded with 400 Bad Request",
            "Gateway responded with 503 Service Unavailable",
            "Routes available for this request but no available gateway at this point",
            "User policy does not contain phone route usage",
            "Conference dial outs from anonymous users disallowed",
            "The routing rules did not result in a final response",
            "Target rejected call because of bandwidth congestion",
            "Could not find profile in internal lookup",
            "Unable to find an exact match in the rules set",
            "Policy disallows message contents",
            "Attendees cannot share in this conference",
            "The media connection with the client was lost",
            "A presenter has started sharing content",
            "This user has joined the conference from another endpoint",
            "The RDP connection failed to establish",
            "User removed because of conference ending",
            "The Application Sharing Conferencing Service is shutting down",
            "The media connection with the client was lost",
            "Retrying via PSTN because of bandwidth congestion",
            "User not authorized to make outbound call on behalf of the Response Group",
            "Response Group settings found but is not active",
            "Orbit not found",
            "No orbits are available",
            "Park request failed. Cannot establish a connection between the Call Park application and the parkee",
            "Park time expired. terminating parkee call leg",
            "Proxy side Media negotiation failed",
            "Call terminated on mid-call",
            "Error processing content",
            "Call failed"
        };
        /// <summary>
        /// Keywords that mark a line as an error or warning. Case matters under ordinal comparison,
        /// so "error" does not match "ERROR" and "Exception" does not match "exception". "fail" is
        /// contained in "failed", so a line with "failed" matches both.
        /// </summary>
        public static List<string> LOPErrorsWarnings = new List<string>()
        {
            "error",
            "warning",
            "timed out",
            "fail",
            "failed",
            "invalid",
            "Exception",
            "fwt.checklist debug: Didn't find a match for remote probe",
            "fwt.checklist debug: ... but it duplicates transport for existing pair",
            "medialib.rtpinput notice: Received packet with unrecognized ptype",
            "medialib.rtpinput debug: Delaying an incomplete video frame with timestamp",
            "medialib.turn.alloc debug: TURN filter discarded message from",
            "endpoint.translator info: Crypto-suites and tags not matched up per RFC 4568 sec 5.1.2.  Rejecting",
            "Reject",
            "audio TURN-RTP-RX: no good TCP severs, TURN failed",
            "Switching to simulated device with name Simulated Video Input Device",
            "disconnect",
            "RmepObject Error: Cannot send",
            "ICE_PROBE_TIMEOUT",
            "dead",
            "Clearing out this queue due to excessive depth",
            "dropped",
            "RTERR_",
            "unable",
            "disable",
            "m=video 0",
            "m=audio 0",
            "discard",
            "Could not",
            "Packet loss",
            "not enough bandwidth"
        };
        /// <summary>
        /// Phrases that keep a line out of the error/warning set. Some contain an include keyword:
        /// "RTERR_OK" contains "RTERR_", and "error = OK" contains "error". Others, such as "ERROR
        /// ALLOCATE", contain one only when case is ignored.
        /// </summary>
        public static List<string> LOPErrorsWarningsExclude = new List<string>()
        {
            "StartTime",
            "AcceptTime",
            "EndTime",
            "DVMLE_Success",
            "QoeXmlAudioMediaLine",
            "QoeXmlVideoMediaLine",
            "Not implemented",
            "RTERR_OK",
            "VideoMode = DVMM_INVALID",
            "AudioMode = DVMM_INVALID",
            "ERROR ALLOCATE",
            "class=ERROR method=ALLOCATE",
            "ERROR-CODE 'The request did not contain a Message-Integrity attribute'",
            "error_code=401",
            "Disabled: False",
            "Fallback mode: VideoDisabled",
            "Fallback mode: Disabled",
            "error = OK",
            "Ignored invalid RTT calculation",
            "resolution is discarded by",
            "JsonRpcClient"
        };

        /// <summary>
        /// Image key to path; the path is relative and uses backslashes, so the file it names
        /// depends on the directory it is resolved against.
        /// </summary>
        public static Dictionary<string, string> images = new Dictionary<string, string>()
        {
            { "callid", @"..\Resources\CallID.gif" }
        };

        // Device Capabilities
        public static Dictionary<string, string> deviceCapabilitesDict = new Dictionary<string, string>()
        {
{ "0x00080000", "Undefined" },
{ "0x00080001", "Num Lock" },
{ "0x00080002", "Caps Lock" },
{ "0x00080003", "Scroll Lock" },
{ "0x00080004", "Compose" },
{ "0x00080005", "Kana" },
{ "0x00080006", "Power" },
{ "0x00080007", "Shift" },
{ "0x00080008", "Do Not Disturb" },
{ "0x00080009", "Mute" },
{ "0x0008000a", "Tone Enable" },
{ "0x0008000b", "High Cut Filter" },
{ "0x0008000c", "Low Cut Filter" },
{ "0x0008000d", "Equalizer Enable" },
{ "0x0008000e", "Sound Field On" },
{ "0x0008000f", "Surround On" },
{ "0x00080010", "Repeat" },
{ "0x00080011", "Stereo" },
{ "0x00080012", "Sampling Rate Detect" },
{ "0x00080013", "Spinning" },
{ "0x00080014", "CAV" },
{ "0x00080015", "CLV" },
{ "0x00080016", "Recording Format Detect" },
{ "0x00080017", "Off-Hook" },
{ "0x00080018", "Ring" },
{ "0x00080019", "Message Waiting" },
{ "0x0008001a", "Data Mode" },
{ "0x0008001b", "Battery Operation" },
{ "0x0008001c", "Battery OK" },
{ "0x0008001d", "Battery Low" },
{ "0x0008001e", "Speaker" },
{ "0x0008001f", "Head Set" },
{ "0x00080020", "Hold" },
{ "0x00080021", "Microphone" },
{ "0x00080022", "Coverage" },
{ "0x00080023", "Night Mode" },
{ "0x00080024", "Send Calls" },
{ "0x00080025", "Call Pickup" },
{ "0x00080026", "Conference" },
{ "0x00080027", "Stand-by" },
{ "0x00080028", "Camera On" },
{ "0x00080029", "Camera Off" },
{ "0x0008002a", "On-Line" },
{ "0x0008002b", "Off-Line" },
{ "0x0008002c", "Busy" },
{ "0x0008002d", "Ready" },
{ "0x0008002e", "Paper-Out" },
{ "0x0008002f", "Paper-Jam" },
{ "0x00080030", "Remote" },
{ "0x00080031", "Forward" },
{ "0x00080032", "Reverse" },
{ "0x00080033", "Stop" },
{ "0x00080034", "Rewind" },
{ "0x00080035", "Fast Forward" },
{ "0x00080036", "Play" },
{ "0x00080037", "Pause" },
{ "0x00080038", "Record" },
{ "0x00080039", "Error" },
{ "0x0008003a", "Usage Selected Indicator" },
{ "0x0008003b", "Usage In Use Indicator" },
{ "0x0008003c", "Usage Multi Mode Indicator" },
{ "0x0008003d", "Indicator On" },
{ "0x0008003e", "Indicator Flash" },
{ "0x0008003f", "Indicator Slow Blink" },
{ "0x00080040", "Indicator Fast Blink" },
{ "0x00080041", "Indicator Off" },
{ "0x00080042", "Flash On Time" },
{ "0x00080043", "Slow Blink On Time" },
{ "0x00080044", "Slow Blink Off Time" },
{ "0x00080045", "Fast Blink On Time" },
{ "0x00080046", "Fast Blink Off Time" },
{ "0x00080047", "Usage Indicator Color" },
{ "0x00080048", "Indicator Red" },
{ "0x00080049", "Indicator Green" },
{ "0x0008004a", "Indicator Amber" },
{ "0x0008004b", "Generic Indicator" },
{ "0x0008004c", "System Suspend" },
{ "0x0008004d", "External Power Connected" },
{ "0x00090000", "No button pressed" },
{ "0x00090001", "Button 1 (primary/trigger)" },
{ "0x00090002", "Button 2 (secondary)" },
{ "0x00090003", "Button 3 (tertiary)" },
{ "0x00090004", "Button 4" },
{ "0x00090005", "Button 5" },
{ "0x00090006", "Button 6" },
{ "0x00090007", "Button 7" },
{ "0x00090008", "Button 8" },
{ "0x00090009", "Button 9" },
{ "0x0009000a", "Button 10" },
{ "0x000b0000", "Unassigned" },
{ "0x000b0001", "Phone" },
{ "0x000b0002", "Answering Machine" },
{ "0x000b0003", "Message Controls" },
{ "0x000b0004", "Handset" },
{ "0x000b0005", "Headset" },
{ "0x000b0006", "Telephony Key Pad" },
{ "0x000b0007", "Programmable Button" },
{ "0x000b0020", "Hook Switch" },
{ "0x000b0021", "Flash" },
{ "0x000b0022", "Feature" },
{ "0x000b0023", "Hold" },
{ "0x000b0024", "Redial" },
{ "0x000b0025", "Transfer" },
{ "0x000b0026", "Drop" },
{ "0x000b0027", "Park" },
{ "0x000b0028", "Forward Calls" },
{ "0x000b0029", "Alternate Function" },
{ "0x000b002a", "Line" },
{ "0x000b002b", "Speaker Phone" },
{ "0x000b002c", "Conference" },
{ "0x000b002d", "Ring Enable" },
{ "0x000b002e", "Ring Select" },
{ "0x000b002f", "Phone Mute" },
{ "0x000b0030", "Caller ID" },
{ "0x000b0031", "Send" },
{ "0x000b0050", "Speed Dial" },
{ "0x000b0051", "Store Number" },
{ "0x000b0052", "Recall Number" },
{ "0x000b0053", "Phone Directory" },
{ "0x000b0070", "Voice Mail" },
{ "0x000b0071", "Screen Calls" },
{ "0x000b0072", "Do Not Disturb" },
{ "0x000b0073", "Message" },
{ "0x000b0074", "Answer On/Off" },
{ "0x000b0090", "Inside Dial Tone" },
{ "0x000b0091", "Outside Dial Tone" },
{ "0x000b0092", "Inside Ring Tone" },
{ "0x000b0093", "Outside Ring Tone" },
{ "0x000b0094", "Priority Ring Tone" },
{ "0x000b0095", "Inside Ringback" },
{ "0x000b0096", "Priority Ringback" },
{ "0x000b0097", "Line Busy Tone" },
{ "0x000b0098", "Reorder Tone" },
{ "0x000b0099", "Call Waiting Tone" },
{ "0x000b009a", "Confirmation Tone 1" },
{ "0x000b009b", "Confirmation Tone 2" },
{ "0x000b009c", "Tones Off" },
{ "0x000b009d", "Outside Ringback" },
{ "0x000b009e", "Ringer" },
{ "0x000b00b0", "Phone Key 0" },
{ "0x000b00b1", "Phone Key 1" },
{ "0x000b00b2", "Phone Key 2" },
{ "0x000b00b3", "Phone Key 3" },
{ "0x000b00b4", "Phone Key 4" },
{ "0x000b00b5", "Phone Key 5" },
{ "0x000b00b6", "Phone Key 6" },
{ "0x000b00b7", "Phone Key 7" },
{ "0x000b00b8", "Phone Key 8" },
{ "0x000b00b9", "Phone Key 9" },
{ "0x000b00ba", "Phone Key Star" },
{ "0x000b00bb", "Phone Key Pound" },
{ "0x000b00bc", "Phone Key A" },
{ "0x000b00bd", "Phone Key B" },
{ "0x000b00be", "Phone Key C" },
{ "0x000b00bf", "Phone Key D" }
        };

        /// <summary>
        /// ICE warning flag names keyed by bit value: 0, then each power of two from 1 up to
        /// 134217728 (1 &lt;&lt; 27). A combined value such as 3 is not a key; it is 1 + 2, so it
        /// holds both TURN_SERVER_UNREACHABLE and TURN_UDP_ALLOCATE_FAILED. Key 0 can only be found
        /// by an exact lookup of 0, since a bit test with 0 is always zero.
        /// </summary>
        public static Dictionary<int, string> iceWarningFlags = new Dictionary<int, string>()
        {
            { 0,          "ICE_WF_SUCCEEDED" },
            { 1,          "ICE_WF_TURN_SERVER_UNREACHABLE" },
            { 2,          "ICE_WF_TURN_UDP_ALLOCATE_FAILED" },
            { 4,          "ICE_WF_TURN_UDP_SEND_FAILED" },
            { 8,          "ICE_WF_TURN_TCP_ALLOCATE_FAILED" },
            { 16,         "ICE_WF_TURN_TCP_SEND_FAILED" },
            { 32,         "ICE_WF_UDP_LOCAL_CONNECTIVITY_FAILED" },
            { 64,         "ICE_WF_UDP_NAT_CONNECTIVITY_FAILED" },
            { 128,        "ICE_WF_UDP_TURN_SERVER_CONNECTIVITY_FAILED" },
            { 256,        "ICE_WF_TCP_NAT_CONNECTIVITY_FAILED" },
            { 512,        "ICE_WF_TCP_TURN_SERVER_CONNECTIVITY_FAILED" },
            { 1024,       "ICE_WF_CONNECITIVITY_REQ_MESSAGE_INTEGRITY_FAILED" },
            { 2048,       "ICE_WF_INCORRECT_MESSAGE_INTEGRITY_IN_RESPONSE" },
            { 4096,       "ICE_WF_BW_POLICY_SERVER_CONFIGURED" },
            { 8192,       "ICE_WF_CONNECTIVITY_CHECK_REQ_FAILED" },
            { 16384,      "ICE_WF_TURN_SERVER_CREDENTIALS_EXPIRED_UNKNOWN" },
            { 32768,      "ICE_WF_BW_POLICY_RESTRICTIONS_REMOVED_CANDIDATES" },
            { 65536,      "ICE_WF_BW_POLICY_RESTRICTIONS_REDUCED_BW" },
            { 131072,     "ICE_WF_BW_POLICY_KEEPALIVE_FAILED" },
            { 262144,     "ICE_WF_BW_POLICY_ALLOCATION_FAILURE" },
            { 524288,     "ICE_WF_NO_TURN_SERVER_CONFIGURED" },
            { 1048576,    "ICE_WF_MULTIPLE_TURN_SERVERS_ATTEMPTED" },
            { 2097152,    "ICE_WF_PORT_RANGE_EXHAUSTED" },
            { 4194304,    "ICE_WF_GOT_ALTERNATE_TURN_SERVER" },
            { 8388608,    "ICE_WF_PSEUDO_TLS_FAILURE" },
            { 16777216,   "ICE_WF_HTTP_PROXY_CONFIGURED" },
            { 33554432,   "ICE_WF_HTTP_PROXY_AUTHENTICATION_FAILED" },
            { 67108864,   "ICE_WF_TURN_TCP_CONNECTIVITY_CHECKS_FAILED" },
            { 134217728,  "ICE_WF_USE_CANDIDATES_CHECK_FAILED" }
        };
    }

}
