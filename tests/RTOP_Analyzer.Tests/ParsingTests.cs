/*
 * End-to-end checks of the log parser. Each test sets the invariant culture, hands a sample
 * folder, zip or single log under SampleLogs to the LOPParsingMgr singleton's DoWork, and inspects
 * the FileData it returns. That FileData holds calls keyed by call ID, each with a summary, SDP
 * and SIP messages, VSRs, info snapshots, QoE values, devices and errors. The static constructor
 * redirects the temp variables before any test runs. Some tests open logs twice, or open one set
 * after another, to show what state carries over between opens. uiFileCounter is read from the
 * FileParsing singleton right after each open.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DataStructuresNS;
using FileParsingNS;
using ParsingManagerNS;
using Xunit;

// The parser keeps its state in singletons and statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RTOP_Analyzer.Tests
{
    // Every test opens sample logs as the program does, through LOPParsingMgr.DoWork(path).
    public class ParsingTests
    {
        /// <summary>
        /// Field initializers run before the static constructor body, so this path comes from the
        /// machine's temp directory before TEMP is redirected to it.
        /// </summary>
        static readonly string temp = Path.Combine(Path.GetTempPath(), "rtop-tests");

        static ParsingTests()
        {
            // Setting both spellings covers platforms where environment variable names are
            // case-sensitive; on Windows they name the same variable. The directory is created
            // first so the parser's writes into it have somewhere to go.
            Directory.CreateDirectory(temp);
            Environment.SetEnvironmentVariable("TEMP", temp); // debug log: %TEMP%\LOPper__pid.log
            Environment.SetEnvironmentVariable("temp", temp); // zip extraction: %temp%\LOPExtr\n
        }

        /// <summary>
        /// Resolves against the test output directory, e.g. Sample("folder",
        /// "MediaEngine.Net_1.txt") gives &lt;base&gt;/SampleLogs/folder/MediaEngine.Net_1.txt.
        /// </summary>
        static string Sample(params string[] parts) =>
            Path.Combine(AppContext.BaseDirectory, "SampleLogs", Path.Combine(parts));

        static FileData Open(string path)
        {
            // Forces invariant formatting on this thread before every parse, so numbers and dates
            // in the logs parse the same whatever the machine's culture. The result can be null,
            // as MissingPath_ReturnsNoData expects.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            return LOPParsingMgr.LOPParsingMgrInstance.DoWork(path);
        }

        /// <summary>
        /// Reparses the whole folder on every call and throws KeyNotFoundException when the ID is
        /// absent.
        /// </summary>
        static CallIDClass Call(string callID) => Open(Sample("folder")).callIDDict[callID];

        /// <summary>
        /// Gives the 1-based number of the first line containing text, matching the parser's
        /// lineNo. It yields 0 when nothing matches, since FindIndex returns -1.
        /// </summary>
        static int LineOf(string file, string text) =>
            Array.FindIndex(File.ReadAllLines(file), l => l.Contains(text)) + 1;

        // Job 2: open a logs folder.
        [Fact]
        public void OpenFolder_FindsEveryCallWithItsSummary()
        {
            FileData fileData = Open(Sample("folder"));

            // Keys are sorted because dictionary enumeration order is not something to assert on.
            Assert.Equal(new[] { "call-1", "call-2" }, fileData.callIDDict.Keys.OrderBy(k => k));
            // The folder gives 2 here, the same as its zip and against 1 for a single dropped
            // .txt.
            Assert.Equal(2, FileParsing.fileParsingInstance.uiFileCounter);
            CallIDClass call = fileData.callIDDict["call-1"];
            Assert.Equal(Sample("folder"), call.folderPath);
            Assert.Equal(("alice@example.com", "bob@example.com", "2.9.0.2", "answered"),
                (call.callSummary.caller, call.callSummary.callee, call.callSummary.connectorVer, call.callSummary.finalStatus));
        }

        // Job 3: drop a .zip.
        [Fact]
        public void DropZip_ExtractsAndParsesItsLogs()
        {
            string zip = Path.Combine(temp, "logs.zip");
            // CreateFromDirectory throws when the archive already exists, so any earlier run's zip
            // is removed first; Delete does nothing if it is missing.
            File.Delete(zip);
            ZipFile.CreateFromDirectory(Sample("folder"), zip);

            FileData fileData = Open(zip);

            Assert.Equal(new[] { "call-1", "call-2" }, fileData.callIDDict.Keys.OrderBy(k => k));
            // Matches the folder's count for call-1, showing every extracted log was parsed, not
            // just one.
            Assert.Equal(2, fileData.callIDDict["call-1"].lyncMessagesList.Count);
            Assert.Equal(2, FileParsing.fileParsingInstance.uiFileCounter);
        }

        // Job 3: drop one .txt log.
        [Fact]
        public void DropTxt_ParsesThatLogOnly()
        {
            FileData fileData = Open(Sample("folder", "MediaEngine.Net_1.txt"));

            Assert.Equal(new[] { "call-1", "call-2" }, fileData.callIDDict.Keys.OrderBy(k => k));
            // call-1 is still found from this file's own lines, but its Lync SIP messages, which
            // the folder-wide open does find, are not picked up when only this file is given.
            Assert.Empty(fileData.callIDDict["call-1"].lyncMessagesList);
            Assert.Equal(1, FileParsing.fileParsingInstance.uiFileCounter);
        }

        // Job 10: Call Summary tab.
        [Fact]
        public void CallSummary_AnsweredAndFailedCalls()
        {
            FileData fileData = Open(Sample("folder"));

            callDetailsSummary answered = fileData.callIDDict["call-1"].callSummary;
            Assert.Equal(("Skype for Business 16.0.4849", "2.9.0.2", "2.9.0.5", "Windows Server 2016", "Optimized", "Disabled"),
                (answered.SfBVersion, answered.connectorVer, answered.MEVersion, answered.VDAOS, answered.connectionStatus, answered.fallbackMode));
            // clientOS packs the OS name and build number into one string joined by
            // Environment.NewLine.
            Assert.Equal(new[] { "Windows 10 Enterprise", "10.0.19045" }, answered.clientOS.Split(Environment.NewLine));
            // Duration is the gap between start and finish: 14:00:02 to 14:00:07 gives "5 Secs".
            Assert.Equal(("Dec 10 14:00:02.000", "Dec 10 14:00:07.000", "5 Secs"),
                (answered.callStartedAt, answered.callFinishedAt, answered.callDuration));
            Assert.Equal(("Audio(SENDRECV), Video(SENDRECV)", "answered", "Peer to Peer"),
                (answered.audioVideo, answered.finalStatus, answered.callType));
            Assert.Contains("alice@example.com made a call to bob@example.com.", answered.summaryDescription);
            Assert.Contains("Call was answered.", answered.summaryDescription);
            Assert.Contains("Call went through for 5 Secs.", answered.summaryDescription);

            callDetailsSummary failed = fileData.callIDDict["call-2"].callSummary;
            // A failed call leaves start time and duration empty rather than inventing them.
            Assert.Equal(("Failed", "", ""), (failed.finalStatus, failed.callStartedAt, failed.callDuration));
            Assert.Contains("SDP offer created but never sent.", failed.summaryDescription);
            Assert.Contains("Call failed due to ICEProbingFailed.", failed.summaryDescription);
            Assert.Contains("Some of the SIP errors Observed:", failed.summaryDescription);
        }

        // Job 11: SDP Flow tab.
        [Fact]
        public void SDPFlow_MessagesInOrderWithHops()
        {
            CallIDClass call = Call("call-1");

            // One message carries an empty state, so the list has seven entries with one blank.
            Assert.Equal(new[] { "DVMCOAS_Idle", "DVMCOAS_PreparingOffer", "DVMCOAS_OfferReady", "DVMCOAS_OfferReady", "",
                                 "DVMCOAS_Established", "DVMCOAS_Finished" },
                call.messagesList.Select(m => m.offerAnswerState));
            // Dropping messages whose source is the initial-IP constant leaves only the real
            // offer/answer arrows between hosts.
            List<SDPMessage> arrows = call.messagesList.Where(m => m.source != ConstantsNS.Constants.SIPMsgSrcDestInitialIP).ToList();
            // Only the answer is marked final ("True"); the offer's final field stays empty.
            Assert.Equal(new[] { ("SDPOffer", "10.0.0.1", "10.0.0.2", ""), ("SDPAnswer", "10.0.0.2", "10.0.0.1", "True") },
                arrows.Select(m => (m.name, m.source, m.dest, m.final)));
            Assert.Equal(("10.0.0.1", "10.0.0.2"), (call.localIP, call.remoteIP));
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.2" }, call.hopsHash.OrderBy(h => h));
            string log = Sample("folder", "MediaEngine.Net_1.txt");
            // Each arrow records the file and 1-based line it came from; the answer points at the
            // line holding its remote tag.
            Assert.Equal((log, LineOf(log, "remoteTag = b0b")), (arrows[1].fileName, arrows[1].lineNo));
        }

        // Job 12: SIP tab.
        [Fact]
        public void SIP_LyncMessagesJoinTheirCalls()
        {
            FileData fileData = Open(Sample("folder"));

            List<LyncSIPMessage> messages = fileData.callIDDict["call-1"].lyncMessagesList;
            Assert.Equal(new[] { ("OUT", "INVITE sip:bob@example.com SIP/2.0", "14:00:00.100"), ("IN", "SIP/2.0 200 OK", "14:00:01.600") },
                messages.Select(m => (m.in_out, m.name, m.time)));
            Assert.Contains("Call-ID: call-1", messages[0].body);
            Assert.Empty(fileData.callIDDict["call-1"].lyncSIPErrorAndReasons);
            // Exactly one SIP error is kept for call-2. It is stored as the full response text,
            // beginning with the status line and including the Reason header.
            string error = Assert.Single(fileData.callIDDict["call-2"].lyncSIPErrorAndReasons);
            Assert.StartsWith("SIP/2.0 486 Busy Here", error);
            Assert.Contains("Reason: SIP;cause=486;text=\"Busy Here\"", error);
            // Four messages across all calls: two belong to call-1, so the rest went to other call
            // IDs.
            Assert.Equal(4, fileData.callIDDict.Values.Sum(c => c.lyncMessagesList.Count));
        }

        // Job 13: VSR tab.
        [Fact]
        public void VSR_IncomingAndOutgoingRequests()
        {
            List<VSRClass> vsrs = Call("call-1").VSRList;

            // Everything is kept as strings except numOfEntries, an int; the key-frame flag is the
            // text "True"/"False".
            Assert.Equal(new[] { (VSRType.INCOMING, "100", "7", "False", 1), (VSRType.OUTGOING, "200", "8", "True", 1) },
                vsrs.Select(v => (v.vsrType, v.msi, v.requestID, v.keyFrameRequest, v.numOfEntries)));
            Assert.Equal("Dec 10 14:00:03.000", vsrs[0].timestamp);
            Assert.Contains("PayloadType = 122", vsrs[0].VSRbody);
            Assert.Contains("simulcast state unchanged", vsrs[0].VSRbody);
            Assert.Contains("MustInstances = 1", vsrs[1].VSRbody);
        }

        // Job 14: Call Info Data tab, which reads 8 current and 13 total values per RTP item and 13 per simulcast session.
        [Fact]
        public void CallInfoData_SnapshotWithItsRtpItems()
        {
            // Assert.Single both checks that exactly one snapshot exists and returns it.
            CallInfoData snapshot = Assert.Single(Call("call-1").callInfoDataList);

            Assert.Equal("Dec 10 14:00:04.500", snapshot.timestamp);
            Assert.Equal(2, snapshot.rtpInfo.rtpInfoItemList.Count);
            foreach (RTPInfoItem item in snapshot.rtpInfo.rtpInfoItemList)
            {
                Assert.Equal((8, 8, 13, 13), (item.currentSending.currentSendingReceivingkv.Count, item.currentReceiving.currentSendingReceivingkv.Count,
                    item.totalSending.totalSendingReceivingkv.Count, item.totalReceiving.totalSendingReceivingkv.Count));
            }
            // The value keeps the leading space from the log line; index 2 is the third pair of
            // the second item's current-sending list.
            Assert.Equal(new KeyValuePair<string, string>("Codec", " H264"), snapshot.rtpInfo.rtpInfoItemList[1].currentSending.currentSendingReceivingkv[2]);
            Assert.Equal(13, Assert.Single(snapshot.simulcastSessionInfo.simulcastSessionsList).simulcastSessionkv.Count);
            // Media info pairs keep the order in which they appear in the log.
            Assert.Equal(new[] { "AudioCaptureDevice", "VideoCaptureWidth", "ActiveSpeakerHistory" }, snapshot.mediaInfo.mediaInfokv.Select(kv => kv.Key));
            Assert.Equal(2, snapshot.signalingInfo.signalingInfokv.Count);
        }

        // Job 15: Call Stats tab.
        [Fact]
        public void CallStats_QoeValuesAndCodecs()
        {
            CallIDClass call = Call("call-1");
            CallQOE qoe = call.callQoe;

            // The virtualization flag stores the raw number together with its meaning, as "0 =>
            // Physical Machine".
            Assert.Equal(("THINPC1", "Windows 10 Enterprise", "Intel Core i5", "4", "2400", "0 => Physical Machine"),
                (qoe.name, qoe.os, qoe.cpuName, qoe.cpuCores, qoe.cpuSpeed, qoe.virtualizationFlag));
            // ICE warning flags are rendered as "value => name, " per flag, so a single flag still
            // ends with a trailing separator.
            Assert.Equal(("SRTP", "UDP", "true", "ICEv19", "0 => ICE_WF_SUCCEEDED, "),
                (qoe.securityAudio, qoe.transportAudio, qoe.offererAudio, qoe.iceAudio, qoe.iceWarningFlagsAudio));
            Assert.Equal(("10.0.0.1", "50010", "255.255.255.0", "10.0.0.2", "50020"),
                (qoe.localIpAddressAudio, qoe.localPortAudio, qoe.SubnetMaskAudio, qoe.remoteIpAddressAudio, qoe.remotePortAudio));
            Assert.Equal(("11", "2", "9", "0.01", "500", "16000"),
                (qoe.inAudioStreamID, qoe.inAudioJitterInterArrival, qoe.inAudioJitterInterArrivalMax, qoe.inAudioPacketLossRate,
                 qoe.inAudioUtilizationPackets, qoe.inAudioSampleRate));
            Assert.Equal(("12", "3", "20", "45"), (qoe.outAudioStreamID, qoe.outAudioJitterInterArrival,
                qoe.outAudioPacketDelayRoundTrip, qoe.outAudioPacketDelayRoundTripMax));
            Assert.Equal(("Jabra Headset Microphone", "Jabra Headset Speaker", "HD Webcam"),
                (qoe.CaptureDeviceAudio, qoe.RenderDeviceAudio, qoe.CaptureDeviceVideo));
            Assert.Equal(("TCP", "10.0.0.1", "50040", "29.5", "800000"),
                (qoe.transportVideo, qoe.localIpAddressVideo, qoe.remotePortVideo, qoe.inVideoAverageFrameRate, qoe.outVideoAverageBitRate));
            // Codecs land in the call summary, not in the QoE object.
            Assert.Equal(("SILK", "G722", "H264", "RTVideo"), (call.callSummary.audioCodecInbound, call.callSummary.audioCodecOutbound,
                call.callSummary.videoCodecInbound, call.callSummary.videoCodecOutbound));
        }

        // Job 16: Devices tab.
        [Fact]
        public void Devices_WithVidPidAndEvents()
        {
            CallIDClass call = Call("call-1");

            // Single fails on zero or several matches, so exactly one available device and one HID
            // entry must exist.
            DeviceClass microphone = call.devicesList.Single(d => d.deviceType == DeviceType.AVAILABLE);
            Assert.Equal(("Jabra Headset Microphone", "DVDT_AudioCapture", "0b0e:0412", "10.0.1"), (microphone.Name, microphone.Type, microphone.vidpid, microphone.DriverVersion));
            DeviceClass hid = call.devicesList.Single(d => d.deviceType == DeviceType.AVAILABLE_HID_CONTROLS);
            Assert.Equal(("0b0e:0412", "True"), (hid.vidpid, hid.UCQ));
            Assert.Equal(new[] { "Hook Switch (0x000b0020)", "Phone Mute (0x000b002f)", "" }, hid.Capabilities.Split(Environment.NewLine));
            // No device was recorded as active for this call.
            Assert.DoesNotContain(call.devicesList, d => d.deviceType == DeviceType.ACTIVE);

            // Device events are keyed by the same vid:pid string as the device entries, here the
            // headset shared by the microphone and HID entries.
            DeviceEventsClass hook = Assert.Single(call.deviceEventsDict["0b0e:0412"]);
            Assert.Equal(("Dec 10 14:00:04.000", "Jabra Headset Microphone", "OffHook", "Device", "Application", "Event propogated"),
                (hook.timestamp, hook.deviceName, hook.eventName, hook.from, hook.to, hook.remarks));

            // Logs opened next, with no devices enumerated, keep none of these.
            Assert.Empty(Open(Sample("rules")).callIDDict["nodata"].devicesList);
        }

        // Job 17: Errors/Warnings tab.
        [Fact]
        public void ErrorsWarnings_LineWithItsContext()
        {
            string log = Sample("folder", "MediaEngine.Net_1.txt");
            ErrorWarningClass error = Assert.Single(Call("call-1").errWarList);

            int lineNo = LineOf(log, "connectivity check failed");
            string[] lines = File.ReadAllLines(log);
            Assert.Equal(lines[lineNo - 3] + Environment.NewLine + lines[lineNo - 2] + Environment.NewLine + lines[lineNo - 1] + Environment.NewLine,
                error.errStr);
            Assert.Equal((log, lineNo), (error.fileName, error.lineNo));
        }

        // Job 18: legacy MediaEngine__*.txt logs.
        [Fact]
        public void LegacyLog_SipRequestsResponsesVersionsAndCertificate()
        {
            FileData fileData = Open(Sample("legacy"));

            Assert.Equal(("2.1.0.3", "2.1.0.5", "Jan 01 2026", "Jan 01 2027"),
                (fileData.genInfo.rtcVersion, fileData.genInfo.rtmeVersion, fileData.genInfo.certValidFrom, fileData.genInfo.certValidUntil));
            CallIDClass call = Assert.Single(fileData.callIDDict.Values);
            Assert.Equal("abc123", call.callIDStr);
            // CSeq stays 1 for the INVITE and its 200 OK and becomes 2 for the BYE.
            Assert.Equal(new[] { ("INVITE", "10.0.0.1", "10.0.0.9", "1"), ("200 OK", "10.0.0.9", "10.0.0.1", "1"), ("BYE", "10.0.0.1", "10.0.0.9", "2") },
                call.messagesList.Select(m => (m.name, m.source, m.dest, m.cSeq)));
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.9" }, call.hopsHash.OrderBy(h => h));
            Assert.Equal(("2.1.0.3", "2.1.0.5", "Optimized", "Outbound"),
                (call.callSummary.connectorVer, call.callSummary.MEVersion, call.callSummary.connectionStatus, call.bound));
            // Start and finish come from the INVITE and BYE side of the log: 13:08:37 to 13:08:45
            // gives "8 Secs".
            Assert.Equal(("13:08:37.000", "13:08:45.000", "8 Secs"),
                (call.callSummary.callStartedAt, call.callSummary.callFinishedAt, call.callSummary.callDuration));

            // A second open of the same legacy logs must still report the certificate dates.
            GeneralInfo reopened = Open(Sample("legacy")).genInfo;
            Assert.Equal(("Jan 01 2026", "Jan 01 2027"), (reopened.certValidFrom, reopened.certValidUntil));
        }

        // The rules that the jobs rest on, one call each in SampleLogs/rules.
        [Fact]
        public void CallInfoWithNoData_AddsNoSnapshotButQoeIsRead()
        {
            CallIDClass call = Open(Sample("rules")).callIDDict["nodata"];

            // A call-info block with no data adds no snapshot, yet the QoE values for the same
            // call are still read.
            Assert.Empty(call.callInfoDataList);
            Assert.Equal("SRTP", call.callQoe.securityAudio);
        }

        [Fact]
        public void TerminalDisconnected_ClearsWhatTheNextCallInherits()
        {
            FileData fileData = Open(Sample("rules"));

            callDetailsSummary before = fileData.callIDDict["nodata"].callSummary;
            // The first call has media engine version, client OS and connection status filled in.
            Assert.Equal(("2.9.0.5", "Windows 10 Enterprise", "Optimized"), (before.MEVersion, before.clientOS, before.connectionStatus));
            callDetailsSummary after = fileData.callIDDict["afterdisc"].callSummary;
            // The call after the terminal disconnect keeps its own connector version, but the
            // values the first call had are reset to empty rather than inherited.
            Assert.Equal(("2.9.0.2", "", "", ""), (after.connectorVer, after.MEVersion, after.clientOS, after.connectionStatus));
        }

        [Fact]
        public void LocalConnection_IsUnoptimizedAndSaysSo()
        {
            callDetailsSummary summary = Open(Sample("rules")).callIDDict["unopt"].callSummary;

            // A local connection is classified UnOptimized, and the summary text warns about it.
            Assert.Equal("UnOptimized", summary.connectionStatus);
            Assert.Contains("Please note the connection is Unoptimized!", summary.summaryDescription);
        }

        [Fact]
        public void IncomingCall_OfferFromRemoteAnsweredLocally()
        {
            CallIDClass call = Open(Sample("rules")).callIDDict["inbound"];

            // For an inbound call the caller is the remote party, while localIP and remoteIP still
            // name this side and the far side.
            Assert.Equal(("Inbound", "carol@example.com", "10.0.0.1", "10.0.0.3"), (call.bound, call.callSummary.caller, call.localIP, call.remoteIP));
            SDPMessage offer = call.messagesList[1];
            Assert.Equal(("SDPOffer", "10.0.0.3", "10.0.0.1", "False"), (offer.name, offer.source, offer.dest, offer.final));
            Assert.Contains("received a call from carol@example.com.", call.callSummary.summaryDescription);
            Assert.Contains("Call was not answered.", call.callSummary.summaryDescription);
        }

        [Fact]
        public void VSRWithNoEntries_EndsAtTheNextLineWhichIsStillParsed()
        {
            CallIDClass call = Open(Sample("rules")).callIDDict["vsr0"];

            // A VSR with zero entries still produces one VSR.
            VSRClass vsr = Assert.Single(call.VSRList);
            Assert.Equal((VSRType.INCOMING, "300", 0), (vsr.vsrType, vsr.msi, vsr.numOfEntries));
            // The line after the empty VSR ends it but is parsed as usual, here yielding the
            // call's one error entry.
            Assert.Contains("stream 4 failed to start", Assert.Single(call.errWarList).errStr);
        }

        [Fact]
        public void ConferenceInvite_MakesAConferenceCall()
        {
            callDetailsSummary summary = Open(Sample("rules")).callIDDict["conf"].callSummary;

            // An audio-only conference is reported as "Audio(SENDRECV) Only".
            Assert.Equal(("Conference", "Audio(SENDRECV) Only"), (summary.callType, summary.audioVideo));
            Assert.Contains(" joined a conference.", summary.summaryDescription);
            // The version may keep a carriage return from CRLF log lines, so it is trimmed before
            // comparing.
            Assert.Equal("UCCAPI/16.0.5000 OC/16.0.5000 (Skype for Business)", summary.SfBVersion.TrimEnd('\r'));
        }

        [Fact]
        public void ConnectorVersion1_LeavesNoSummary()
        {
            callDetailsSummary summary = Open(Sample("rules")).callIDDict["v1"].callSummary;

            Assert.Equal(("1.8.0.0", "", ""), (summary.connectorVer, summary.summaryDescription, summary.finalStatus));
        }

        [Fact]
        public void MissingPath_ReturnsNoData()
        {
            // A path that does not exist yields null instead of an empty FileData.
            Assert.Null(Open(Sample("missing")));
        }
    }
}
