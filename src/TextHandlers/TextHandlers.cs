/*
 * Turns engine, SIP, SDP, device, VSR, call-info and QoE log lines into per-call records in
 * fileData.callIDDict, keyed by call ID. A dispatcher passes each handler the line that matched,
 * and most handlers pull further lines through FileParsing.fileParsingInstance.GetNextLine, then
 * return the first unused line, or null, for dispatch. Session facts such as versions, OS,
 * connection status and devices gather in the static g* fields and are copied into each call when
 * it is created. currentCallID is set by createCallID, cleared when a call fails or finishes, and
 * receives device, VSR, call-info and error lines. FillSummaryPaneForEachCallID builds summaries
 * afterwards, and fileData must be assigned before any line is handled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using DataStructuresNS;
using CommonNS;
using FileParsingNS;
using ConstantsNS;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TextHandlersNS
{
    /// <summary>
    /// Holds all parsing state in static fields, so values from one run carry into the next unless
    /// ResetValues is called.
    /// </summary>
    class Texthandlers
    {
        /// <summary>
        /// Logger for diagnostic lines; callers pass the message as several separate string pieces.
        /// </summary>
        private static LOPLoggingMgr m_log = LOPLoggingMgr.getInstance("Texthandlers");
        /// <summary>
        /// Once set, handleVersion ignores further lines. Only the line holding both the RTME and
        /// RTC markers sets it, and ResetValues clears it.
        /// </summary>
        private static bool b_IsVersionHandled = false;
        /// <summary>
        /// Set when the certificate valid-until line is seen. After that, handleCert ignores all
        /// lines until ResetValues.
        /// </summary>
        private static bool b_IsCertHandled = false;
        /// <summary>
        /// Destination for everything parsed: callIDDict holds the calls, genInfo holds version and
        /// certificate facts, and folderPath is copied into each new call.
        /// </summary>
        public static FileData fileData = null;
        /// <summary>
        /// Connector version captured by handleVersion or handleVersion2. A trimmed copy goes into
        /// each new call's summary.
        /// </summary>
        public static string gConnectorVer = string.Empty;
        /// <summary>
        /// Media engine version. It is cleared on terminal disconnect and new session, so calls
        /// created after those get an empty value until another version line arrives.
        /// </summary>
        public static string gMEVersion = string.Empty;
        /// <summary>
        /// Client OS text built by handleClientOSName, possibly spanning several lines. It is
        /// cleared together with the ME version.
        /// </summary>
        public static string gClientOS = string.Empty;
        /// <summary>
        /// Virtual desktop OS from handleVersion2. Only createCallID copies it into a call;
        /// getCallIDInstance does not.
        /// </summary>
        public static string gVDAOS = string.Empty;
        /// <summary>
        /// Host application version from handleVersion2. FillSummaryPaneForEachCallID can also fill
        /// it per call from an outgoing User-Agent header when it is still empty.
        /// </summary>
        public static string gSfbVersion = string.Empty;
        /// <summary>
        /// Set by handleConnectionStatus. The summary adds a warning when it contains UnOptimized.
        /// </summary>
        public static string gConnectionStatus = string.Empty;
        private static string gQoeVideoLine = string.Empty;
        /// <summary>
        /// Endpoint QoE XML line handed to handleQoeXmlLine when a call is created. It is cleared
        /// by connection status changes, terminal disconnect and resets.
        /// </summary>
        public static string gQoeEndpointLine = string.Empty;
        /// <summary>
        /// Copied into each call created by createCallID; cleared on new session and on reset.
        /// </summary>
        public static string gFallbackMode = string.Empty;
        /// <summary>
        /// Devices enumerated by handleDevices for the session. The list is merged into the current
        /// call at the end of each enumeration, and into every call that createCallID creates.
        /// </summary>
        public static List<DeviceClass> gDevicesList = new List<DeviceClass>();
        /// <summary>
        /// Call that device, VSR, call-info and error handlers attach to. createCallID sets it when
        /// it creates a call, and a failed or finished SDP state empties it.
        /// </summary>
        public static string currentCallID =string.Empty;

        #region SIP Message Handling
        /// <summary>
        /// Handles a SIP transport line in one of three shapes. A request arrow line becomes a new
        /// SDPMessage with parsed endpoints. A response arrow line completes an earlier request of
        /// the same call instead of adding a message. A transport debug line whose first word is a
        /// SIP version or known method also becomes a message. For the first and third shapes
        /// readSIPMessageBody consumes the following lines. Because str is passed by reference, the
        /// caller's variable then holds the last line read, or null at end of input.
        /// </summary>
        internal static void handleSIPRequestResponse(ref string str)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            int loc = 0;
            if ((loc = str.IndexOf(Constants.SIP_RequestArrow)) != -1)
            {
                // Skips a fixed five characters past the arrow marker so getNextWord lands on the
                // method or status code.
                loc += 5;
                string method = getNextWord(str.Substring(loc), ' ');
                // A leading digit 1 to 6 marks a status code, whose reason phrase is looked up by
                // number. For example, "180" becomes "180 " followed by the table entry for 180. A
                // code missing from the table is logged and the name stays as the bare digits.
                if (isSIPErrorCode(ref method))
                {
                    try
                    {
                        method = method + " " + SIPConstants.SIPResponses[Convert.ToInt32(method)];
                    }
                    catch (KeyNotFoundException e)
                    {
                        m_log.Debug("handleSIPRequestResponse | Error: ", method, ", ", e.ToString());
                    }
                }

                m_log.Debug("handleSIPRequestResponse | Proccesing ", method, " command");
                SDPMessage sipMsg = new SDPMessage();
                sipMsg.name = method;
                // Timestamp is the date and time words taken from the line prefix; see
                // getStringDateTime.
                sipMsg.time = getStringDateTime(ref str);
                getMsgSource(ref str, out sipMsg.source, out sipMsg.sourcePort);
                getMsgDest(ref str, out sipMsg.dest, out sipMsg.destPort);
                // Call ID taken from the arrow line itself. readSIPMessageBody may replace it with
                // the value of a Call-ID header read from the body.
                sipMsg.callID = getMsgCallID(ref str);

                // Passing loc makes the body start with the rest of the arrow line, from the
                // method onward.
                readSIPMessageBody(ref sipMsg, ref str, loc, ref callIDDict);
                // Looked up after the body is read so that a Call-ID header value wins. A call
                // seen here for the first time is created with the current session snapshot.
                CallIDClass callIDInst = getCallIDInstance(ref sipMsg.callID, ref callIDDict);

                // A sent INVITE sets the start time and marks the call outbound, unless a
                // direction is already set; the first recorded direction is kept.
                if (sipMsg.name.IndexOf(Constants.Invite, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    callIDInst.callSummary.callStartedAt = sipMsg.time;
                    if (string.IsNullOrEmpty(callIDInst.bound))
                    {
                        callIDInst.bound = Constants.Outbound;
                    }
                }

                // BYE sets the finish time. calculateCallDuration needs both times and clears all
                // three values if the start is missing.
                if (sipMsg.name.IndexOf(Constants.Bye, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    callIDInst.callSummary.callFinishedAt = sipMsg.time;
                    calculateCallDuration(ref callIDInst);
                }

                // Both endpoints are recorded as hops; the summary later reads hopsHash.Count to
                // tell whether an offer ever reached another endpoint.
                callIDInst.hopsHash.Add(sipMsg.source);
                callIDInst.hopsHash.Add(sipMsg.dest);
                callIDInst.messagesList.Add(sipMsg);
            }
            else if ((loc = str.IndexOf(Constants.SIP_ResponseArrow)) != -1)
            {
                // Same fixed five-character skip as in the request branch.
                loc += 5;
                string msg = getNextWord(str.Substring(loc), ' ');
                string callid = getMsgCallID(ref str);
                CallIDClass callIdInstance = getCallIDInstance(ref callid,ref callIDDict);
                
                // An INVITE in this direction marks the call inbound, unless a direction was
                // already set.
                if (msg.IndexOf(Constants.Invite, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    callIdInstance.callSummary.callStartedAt = getStringDateTime(ref str);
                    if (string.IsNullOrEmpty(callIdInstance.bound))
                    {
                        callIdInstance.bound = Constants.Inbound;
                    }                    
                }

                if (msg.IndexOf(Constants.Bye, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    callIdInstance.callSummary.callFinishedAt = getStringDateTime(ref str);
                    calculateCallDuration(ref callIdInstance);
                }

                // Takes the first stored message of this call whose source still holds the fixed
                // literal tested below. It replaces that message's endpoints with this line's,
                // appends the rest of the line to its body and stops. If no message matches, this
                // line affects only the call's times and direction.
                foreach (SDPMessage sipMsgElem in callIdInstance.messagesList)
                {
                    // Messages are checked in list order, and null entries are skipped.
                    if (sipMsgElem != null && sipMsgElem.callID.Contains(callid))
                    {
                        //parse and update the source  and desitination of SIP requests to match with responses
                        if (sipMsgElem.source.Contains("1.1.1.1"))
                        {
                            getMsgSource(ref str, out sipMsgElem.source, out sipMsgElem.sourcePort);
                            getMsgDest(ref str, out sipMsgElem.dest, out sipMsgElem.destPort);
                            // The response text from the method onward is appended to the
                            // request's body.
                            sipMsgElem.body += "\n\r" + str.Substring(loc);

                            callIdInstance.hopsHash.Add(sipMsgElem.dest);
                            callIdInstance.hopsHash.Add(sipMsgElem.source);
                            break;
                        }
                    }
                }
            }
            else
            {
                loc = str.IndexOf(Constants.SIP_Transport_In_Debug);
                loc += 24;

                // The first word is a SIP version on status lines and a method name on requests.
                string method = getNextWord(str.Substring(loc), ' ');
                // A word containing the SIP version marks a status line. The name becomes the line
                // text eight characters further on, and loc is moved back so the body still starts
                // at the version word.
                if (method.Contains(Constants.SIP_Version))
                {
                    loc += 8;
                    method = str.Substring(loc);
                    m_log.Debug("handleSIPRequestResponse | Proccesing ", method, " command");
                    loc -= 8;
                }
                else if(SIPConstants.SIPRequests.Contains(method))
                {
                    m_log.Debug("handleSIPRequestResponse | Proccesing ", method, " command");
                }
                else
                {
                    m_log.Debug("handleSIPRequestResponse | Error: Not able to find suitable SIP response keywords, ignorable.");
                    return;
                }

                SDPMessage sipMsg = new SDPMessage();
                sipMsg.name = method;
                sipMsg.time = getStringDateTime(ref str);

                // In this branch the call ID comes only from the body's Call-ID header, because
                // the line has none of its own.
                readSIPMessageBody(ref sipMsg, ref str, loc, ref callIDDict);
                getCallIDInstance(ref sipMsg.callID, ref callIDDict).messagesList.Add(sipMsg);
            }
        }
        #region Device Events Handling
        /// <summary>
        /// Records a device added or removed event for the current call, which must exist in
        /// callIDDict. The following lines are scanned for the device monitor line to get vid:pid,
        /// then for the added or removed marker. All scanned lines are consumed and null is
        /// returned, so none of them is re-dispatched.
        /// </summary>
        internal static string handleDeviceAddRemoveEvent(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            if (string.IsNullOrEmpty(currentCallID))
            {
                // no active call found
                return null;
            }

            CallIDClass callIDInst = null;
            // Device events need a call that createCallID has already stored; an unknown current
            // call records nothing.
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                return null;
            }

            string nextLine = string.Empty;
            string vidpid = string.Empty;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (nextLine.Contains(Constants.deviceMonitorName))
                {
                    // Everything after the monitor name is lowercased so the "vid_" and "pid_"
                    // searches match whatever case the log uses.
                    nextLine = nextLine.Substring(nextLine.IndexOf(Constants.deviceMonitorName) + Constants.deviceMonitorName.Length).ToLower();

                    // Each id runs to the next '&'. For example, "...vid_046d&pid_0825&mi_00"
                    // gives "046d:0825", the same form that fillVIDPID stores on devices.
                    string vid = getNextWord(nextLine.Substring(nextLine.IndexOf("vid_") + "vid_".Length), '&');
                    string pid = getNextWord(nextLine.Substring(nextLine.IndexOf("pid_") + "pid_".Length), '&');
                    vidpid = vid + ":" + pid;
                    break;
                }
            }

            // Returns null, and nothing is recorded, when vid:pid is empty because no monitor line
            // was found, or when it is not in the call's device list.
            DeviceEventsClass deviceEventInst = getDeviceEventObject(vidpid, callIDInst);
            if (deviceEventInst == null)
            {
                m_log.Debug("handleDeviceSpeedDialEvent | getDeviceEventObject returned null for vid:pid ", vidpid);
                return null;
            }
            // Timestamp is the text after "]: " up to the next '[', trimmed. For example, "X]:
            // 10:00:01.123 [Y" gives "10:00:01.123".
            deviceEventInst.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            // If input ends before either marker appears, the event name stays at its default.
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (nextLine.Contains(Constants.newDeviceFound))
                {
                    deviceEventInst.eventName = "Device Added";
                    break;
                }
                else if (nextLine.Contains(Constants.deviceRemoved))
                {
                    deviceEventInst.eventName = "Device Removed";
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Records an application-to-device HID report for the current call. The usage id in the
        /// line picks the event name through deviceCapabilitesDict, and the usage text is kept as
        /// remarks. No further lines are read.
        /// </summary>
        internal static string handleHIDChunkToDeviceEvent(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            if(string.IsNullOrEmpty(currentCallID))
            {
                // no active call found
                return null;
            }

            CallIDClass callIDInst = null;
            if(!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                return null;
            }

            // vid:pid is the text after the HID marker up to the first '.', lowercased to match
            // the device entries.
            string vidpid = getNextWord(line.Substring(line.IndexOf(Constants.HIDDebug) + Constants.HIDDebug.Length),'.').ToLower();
            DeviceEventsClass deviceEventInst = getDeviceEventObject(vidpid, callIDInst);
            if (deviceEventInst == null)
            {
                m_log.Debug("handleDeviceSpeedDialEvent | getDeviceEventObject returned null for vid:pid ", vidpid);
                return null;
            }

            deviceEventInst.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            deviceEventInst.from = "Application";
            deviceEventInst.to = "Device";

            string remainingLine = line;
            // Usage id is the text after the usage marker up to ')'.
            string usageId = getNextWord(remainingLine.Substring(remainingLine.IndexOf(Constants.usageSent) + Constants.usageSent.Length), ')');
            // Ids longer than four characters lose their fifth character and gain "0x". For
            // example, "0008:0009" becomes "0x00080009", the key form used in
            // deviceCapabilitesDict.
            if (usageId.Length > 4)
            {
                usageId = "0x" + usageId.Remove(4, 1);
            }

            if(Constants.deviceCapabilitesDict.ContainsKey(usageId))
            {
                deviceEventInst.eventName = Constants.deviceCapabilitesDict[usageId];
                // The same usage with a False value is a release, so it is named UnMute instead of
                // the dictionary name.
                if (line.Contains("Usage sent (0008:0009): False"))
                    deviceEventInst.eventName = "UnMute";
            }
            // Remarks are written even when the usage id is not in the dictionary; the event name
            // then stays at its default.
            deviceEventInst.remarks = remainingLine.Substring(remainingLine.IndexOf(Constants.usageSent)) + Constants.EventSentToDevice;

            return null;
        }

        /// <summary>
        /// Records a speed dial press from device to application for the current call. vid:pid is
        /// taken as in handleHIDChunkToDeviceEvent, and no further lines are read.
        /// </summary>
        internal static string handleDeviceSpeedDialEvent(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            if (string.IsNullOrEmpty(currentCallID))
            {
                // no active call found
                return null;
            }

            CallIDClass callIDInst = null;
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                return null;
            }

            string vidpid = getNextWord(line.Substring(line.IndexOf(Constants.HIDDebug) + Constants.HIDDebug.Length), '.').ToLower();
            DeviceEventsClass deviceEventInst = getDeviceEventObject(vidpid, callIDInst);
            if (deviceEventInst == null)
            {
                m_log.Debug("handleDeviceSpeedDialEvent | getDeviceEventObject returned null for vid:pid ", vidpid);
                return null;
            }

            deviceEventInst.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            deviceEventInst.from = "Device";
            deviceEventInst.to = "Application";
            deviceEventInst.eventName = "SpeedDial";
            deviceEventInst.remarks = Constants.EventPropogated;

            return null;
        }

        /// <summary>
        /// Creates a device event for vid:pid, stamps it with the current file and line, and
        /// appends it to the call's per-device list, creating that list on first use. When
        /// devicesList has no device with that vid:pid, it returns null without appending, although
        /// the empty list for the key is still created. The event is appended before callers fill
        /// its fields, so their later assignments show in the stored list.
        /// </summary>
        private static DeviceEventsClass getDeviceEventObject(string vidpid, CallIDClass callIDInst)
        {
            DeviceEventsClass deviceEventInst = new DeviceEventsClass();
            FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref deviceEventInst.fileName,ref deviceEventInst.lineNo);

            List<DeviceEventsClass> deviceEventsList = null;
            if (!callIDInst.deviceEventsDict.TryGetValue(vidpid, out deviceEventsList))
            {
                deviceEventsList = new List<DeviceEventsClass>();
                // The per-key list is created before the device lookup, so a failed lookup still
                // leaves an empty list under vidpid.
                callIDInst.deviceEventsDict.Add(vidpid, deviceEventsList);
            }

            deviceEventInst.vidpid = vidpid;
            // The first device with a matching vid:pid wins. devicesList is filled by
            // updateDeviceListInCallIDClass from the session's enumerated devices.
            DeviceClass devInst = callIDInst.devicesList.Find(item => item.vidpid == vidpid);
            if (devInst == null)
            {
                m_log.Debug("getDeviceEventObject | Device with vid:pid = ", vidpid, " not found in callIDInst devices list. Serious one!");
                return null;
            }
            // HID control devices fill Name from CompositeDeviceName, while audio and video
            // devices may leave Name empty; hence the fallback.
            deviceEventInst.deviceName = devInst.Name.Length == 0 ? devInst.CompositeDeviceName : devInst.Name;
            deviceEventsList.Add(deviceEventInst);

            return deviceEventInst;
        }

        /// <summary>
        /// Records a mute or unmute pressed on a device, read from the lines after the trigger.
        /// Composite identifier lines supply vid:pid, and the last one before the state line wins.
        /// The first state line ends the scan: True gives Mute, False gives UnMute, and anything
        /// else leaves the name empty. All scanned lines are consumed.
        /// </summary>
        internal static string handleDeviceMuteEvent(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            if (string.IsNullOrEmpty(currentCallID))
            {
                // no active call found
                return null;
            }

            CallIDClass callIDInst = null;
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                return null;
            }

            string nextLine = string.Empty;
            string vidpid = string.Empty;
            string eventName = string.Empty;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (nextLine.Contains(Constants.rmepCompositeIdentifier))
                {
                    // Ids here end at '_', matching the cut that fillVIDPID uses for composite
                    // identifiers.
                    string vendorID = getNextWord(nextLine.Substring(nextLine.IndexOf("vid_") + "vid_".Length), '_').ToLower();
                    string productID = getNextWord(nextLine.Substring(nextLine.IndexOf("pid_") + "vid_".Length), '_').ToLower();
                    vidpid = vendorID + ":" + productID;
                }

                if(nextLine.Contains(Constants.rmepOn))
                {
                    if(nextLine.Contains("True"))
                    {
                        eventName = "Mute";
                        break;
                    }
                    else if(nextLine.Contains("False"))
                    {
                        eventName = "UnMute";
                        break;
                    }
                    break;
                }
            }

            DeviceEventsClass deviceEventInst = getDeviceEventObject(vidpid, callIDInst);
            if(deviceEventInst==null)
            {
                m_log.Debug("handleDeviceSpeedDialEvent | getDeviceEventObject returned null for vid:pid ", vidpid);
                return null;
            }

            deviceEventInst.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            deviceEventInst.from = "Device";
            deviceEventInst.to = "Application";
            deviceEventInst.eventName = eventName;
            deviceEventInst.remarks = Constants.EventPropogated;

            return null;
        }

        /// <summary>
        /// Records an on-hook or off-hook event from device to application, with vid:pid taken as
        /// in handleHIDChunkToDeviceEvent. Afterwards, lines are read until one of three outcome
        /// markers sets the remarks; the lines in between are consumed and ignored.
        /// </summary>
        internal static string handleDeviceOnOffHookEvent(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            if (string.IsNullOrEmpty(currentCallID))
            {
                // no active call found
                return null;
            }

            CallIDClass callIDInst = null;
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                return null;
            }

            string vidpid = getNextWord(line.Substring(line.IndexOf(Constants.HIDDebug) + Constants.HIDDebug.Length), '.').ToLower();
            DeviceEventsClass deviceEventInst = getDeviceEventObject(vidpid, callIDInst);
            if (deviceEventInst == null)
            {
                m_log.Debug("handleDeviceSpeedDialEvent | getDeviceEventObject returned null for vid:pid ", vidpid);
                return null;
            }

            deviceEventInst.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            deviceEventInst.from = "Device";
            deviceEventInst.to = "Application";
            // Any line without the on-hook marker is treated as off-hook.
            if (line.Contains(Constants.onHookEventReceived))
            {
                deviceEventInst.eventName = "OnHook";
            }
            else
            {
                deviceEventInst.eventName = "OffHook";
            }

            string nextline = string.Empty;
            while ((nextline = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                // The remark repeats the event name, for example "Already in OffHook state, event
                // not propagated.".
                if (nextline.Contains("Already in"))
                {
                    deviceEventInst.remarks = "Already in " + deviceEventInst.eventName + " state, event not propagated.";
                    break;
                }
                else if (nextline.Contains(Constants.expectedHookTransitionNotPropogated))
                {
                    deviceEventInst.remarks = Constants.expectedHookTransitionNotPropogated;
                    break;
                }
                else if(nextline.Contains(Constants.MainDesktopSwep))
                {
                    deviceEventInst.remarks = Constants.EventPropogated;
                    break;
                }
            }

            return null;
        }

        /// <summary>
        /// Records bytes received from a device. vid:pid is the word after "device: ", lowercased.
        /// The name is the text starting at the receivedBytesEvent marker, cut at the first 'f'
        /// counted from the start of that marker. No further lines are read.
        /// </summary>
        internal static string handleDeviceReceivedBytesEvent(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            if (string.IsNullOrEmpty(currentCallID))
            {
                // no active call found
                return null;
            }

            CallIDClass callIDInst = null;
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                return null;
            }

            string vidpid = getNextWord(line.Substring(line.IndexOf("device: ") + "device: ".Length), ' ').ToLower();
            DeviceEventsClass deviceEventInst = getDeviceEventObject(vidpid, callIDInst);
            if (deviceEventInst == null)
            {
                m_log.Debug("handleDeviceSpeedDialEvent | getDeviceEventObject returned null for vid:pid ", vidpid);
                return null;
            }

            deviceEventInst.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            deviceEventInst.eventName = getNextWord(line.Substring(line.IndexOf(Constants.receivedBytesEvent)), 'f');
            deviceEventInst.from = "Device";
            deviceEventInst.to = "Application";
            
            return null;
        }

        #endregion
        #region Device List
        /// <summary>
        /// Reads the device enumeration block after the trigger line. Each header line creates a
        /// device of the matching DeviceType, and the fixed attribute lines after it are read by
        /// position. vid:pid is then derived and the device is appended to gDevicesList. The first
        /// line that is not a header ends the block: the list is merged into the current call and
        /// that line is returned for dispatch. At end of input null is returned without merging.
        /// </summary>
        internal static string handleDevices(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            string nextLine = string.Empty;

            // An availability change restarts the list so devices from older enumerations do not
            // carry over; other triggers append to the existing list.
            if(line.Contains(Constants.OnDeviceAvailabilityChanged))
            {
                gDevicesList = new List<DeviceClass>();
            }

            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                DeviceClass device = null;

                if (nextLine.Contains(Constants.availableVideoInputDevices) || nextLine.Contains(Constants.availableAudioInputDevices)
                    || nextLine.Contains(Constants.availableAudioOutputDevices) || nextLine.Contains(Constants.availableAudioRingingDevices))
                {
                    // Each header line starts one device, and its recorded file and line point at
                    // that header.
                    device = new DeviceClass(DeviceType.AVAILABLE);
                    FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref device.fileName, ref device.lineNo);
                }
                else if (nextLine.Contains(Constants.prioritizedVideoInputDevices) || nextLine.Contains(Constants.prioritizedAudioInputDevices)
                        || nextLine.Contains(Constants.prioritizedAudioOutputDevices) || nextLine.Contains(Constants.prioritizedAudioRingingDevices))
                {
                    device = new DeviceClass(DeviceType.PRIORITIZED);
                    FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref device.fileName, ref device.lineNo);
                }
                else if (nextLine.Contains(Constants.activeVideoInput) || nextLine.Contains(Constants.activeAudioInput)
                        || nextLine.Contains(Constants.activeAudioOutput) || nextLine.Contains(Constants.activeRingingDevice))
                {
                    // An active entry naming the null device is skipped without reading attribute
                    // lines, so the line after it is examined as a possible header.
                    if (nextLine.Contains(Constants.nullDevice))
                        continue;

                    device = new DeviceClass(DeviceType.ACTIVE);
                    FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref device.fileName, ref device.lineNo);
                }
                else if (nextLine.Contains(Constants.availableHIDControls))
                {
                    device = new DeviceClass(DeviceType.AVAILABLE_HID_CONTROLS);
                    FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref device.fileName, ref device.lineNo);
                }
                else
                {
                    //We're done with devices!
                    updateDeviceListInCallIDClass(ref gDevicesList, ref callIDDict);
                    return nextLine;
                }

                // HID controls carry four attribute lines and other devices carry ten; see the two
                // reader methods.
                if (device.deviceType == DeviceType.AVAILABLE_HID_CONTROLS)
                {
                    readHIDControlAttributes(ref device);
                }
                else
                {
                    readDeviceAttributes(ref device);
                }

                // Derived only after the attributes are read, because it needs CompositeIdentifier
                // or UniqueId.
                fillVIDPID(ref device);
                gDevicesList.Add(device);
            }
            return null;
        }

        /// <summary>
        /// Derives device.vidpid as "vid:pid" from CompositeIdentifier cut at '_', or failing that
        /// from UniqueId cut at '&amp;'; both are lowercased first. For example, a UniqueId
        /// containing "VID_046D&amp;PID_0825&amp;MI_00" gives "046d:0825". A device with neither
        /// value keeps its existing vidpid.
        /// </summary>
        private static void fillVIDPID(ref DeviceClass device)
        {
            string line = string.Empty;
            string vid = string.Empty;
            string pid = string.Empty;
            char stopAt = '_';
            if (!string.IsNullOrEmpty(device.CompositeIdentifier))
            {
                line = device.CompositeIdentifier.ToLower();
            }
            else if (!string.IsNullOrEmpty(device.UniqueId))
            {
                line = device.UniqueId.ToLower();
                stopAt = '&';
            }
            else
                return;

            vid = getNextWord(line.Substring(line.IndexOf("vid_") + "vid_".Length), stopAt);
            pid = getNextWord(line.Substring(line.IndexOf("pid_") + "pid_".Length), stopAt);
            device.vidpid = vid + ":" + pid;
        }

        /// <summary>
        /// Adds to the current call every device in newDeviceList that the call does not already
        /// hold, comparing deviceType, UniqueId and CompositeIdentifier. Existing devices are never
        /// removed, and one device listed as both AVAILABLE and ACTIVE is stored twice. Nothing
        /// happens without a current call present in callIDDict.
        /// </summary>
        private static void updateDeviceListInCallIDClass(ref List<DeviceClass> newDeviceList, ref Dictionary<string, CallIDClass> callIDDict)
        {
            if(string.IsNullOrEmpty(currentCallID))
            {
                m_log.Debug("updateDeviceListInCallIDClass | No ongoing call while the devices are enumerated.");
                return;
            }

            CallIDClass callIdInst = null;
            if (!callIDDict.TryGetValue(currentCallID, out callIdInst))
            {
                m_log.Debug("updateDeviceListInCallIDClass | Cannot find currentCallID instance in dictionary, serious parsing error!");
                return;
            }

            foreach(DeviceClass device in newDeviceList)
            {
                bool deviceFound = false;
                foreach(DeviceClass existingDev in callIdInst.devicesList)
                {
                    if (device.deviceType == existingDev.deviceType
                        && device.UniqueId == existingDev.UniqueId
                        && device.CompositeIdentifier == existingDev.CompositeIdentifier)
                    {
                        deviceFound = true;
                        break;
                    }
                }

                if(deviceFound==false)
                {
                    callIdInst.devicesList.Add(new DeviceClass(device));
                }
            }
        }

        /// <summary>
        /// Reads the four lines after a HID controls header in fixed order: CompositeIdentifier,
        /// CompositeDeviceName, UCQ and Capabilities. Each read takes the next line whatever its
        /// key, so the log order must match this sequence.
        /// </summary>
        private static void readHIDControlAttributes(ref DeviceClass device)
        {
            string nextLine = string.Empty;
            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.CompositeIdentifier = nextLine.Substring(nextLine.IndexOf("CompositeIdentifier = ") + "CompositeIdentifier = ".Length);
            }

            if((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                // CompositeDeviceName also fills Name, which getDeviceEventObject prefers for
                // display.
                device.Name = device.CompositeDeviceName = nextLine.Substring(nextLine.IndexOf("CompositeDeviceName = ") + "CompositeDeviceName = ".Length);
            }

            if((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.UCQ =  nextLine.Substring(nextLine.IndexOf("UCQ = ") + "UCQ = ".Length);
            }

            if((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.Capabilities = capabilitiesToReadableFormat(nextLine.Substring(nextLine.IndexOf("Capabilities = ") + "Capabilities = ".Length));
            }
        }

        /// <summary>
        /// Turns a comma-separated capability list into one entry per line. Known codes become
        /// "Name (code)" and unknown codes stay as the lowercased code. For example, "0x1, 0x2"
        /// with only "0x1" in the dictionary gives that entry's name plus " (0x1)", a newline,
        /// "0x2" and a newline. Empty or null input gives an empty string.
        /// </summary>
        private static string capabilitiesToReadableFormat(string capabilities)
        {
            string reabledCapabilities = string.Empty;

            if (string.IsNullOrEmpty(capabilities))
                return reabledCapabilities;

            var capList = capabilities.Split(',');
            foreach(var capability in capList)
            {
                var caps = capability.Trim().ToLower();
                if (Constants.deviceCapabilitesDict.ContainsKey(caps))
                {
                    reabledCapabilities += Constants.deviceCapabilitesDict[caps] + " (" + caps + ")" + Environment.NewLine;
                }
                else
                {
                    reabledCapabilities += caps + Environment.NewLine;
                }
            }

            return reabledCapabilities;
        }

        /// <summary>
        /// Reads the ten lines after an audio or video device header in fixed order, from Type
        /// through CompositeDeviceName. Each read takes the next line whatever its key, so the log
        /// order must match.
        /// </summary>
        private static void readDeviceAttributes(ref DeviceClass device)
        {
            string nextLine = string.Empty;
            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.Type = nextLine.Substring(nextLine.IndexOf("Type = ") + "Type = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.UniqueId = nextLine.Substring(nextLine.IndexOf("UniqueId = ") + "UniqueId = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.Name = nextLine.Substring(nextLine.IndexOf("Name = ") + "Name = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.IsAvailable = nextLine.Substring(nextLine.IndexOf("IsAvailable = ") + "IsAvailable = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.IsDefaultDevice = nextLine.Substring(nextLine.IndexOf("IsDefaultDevice = ") + "IsDefaultDevice = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.IsDefaultCommunicationsDevice = nextLine.Substring(nextLine.IndexOf("IsDefaultCommunicationsDevice = ") + "IsDefaultCommunicationsDevice = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.DriverVersion = nextLine.Substring(nextLine.IndexOf("DriverVersion = ") + "DriverVersion = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.Priority = nextLine.Substring(nextLine.IndexOf("Priority = ") + "Priority = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.CompositeIdentifier = nextLine.Substring(nextLine.IndexOf("CompositeIdentifier = ") + "CompositeIdentifier = ".Length);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                device.CompositeDeviceName = nextLine.Substring(nextLine.IndexOf("CompositeDeviceName = ") + "CompositeDeviceName = ".Length);
            }
        }
        #endregion
        #region VSR Details
        /// <summary>
        /// Records one video source request for the current call. The trigger line decides incoming
        /// or outgoing and holds the header whose entry count drives termination. Following lines
        /// in known categories are appended to VSRbody until an end condition is met. The record is
        /// stored and null is returned, so the terminating line is not re-dispatched. currentCallID
        /// must name a stored call, or nothing is recorded.
        /// </summary>
        internal static string handleVSR(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            CallIDClass callIDInst = null;
            bool vsrInvalidParsing = false;
            string msi = string.Empty;
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                m_log.Debug("handleVSR | Cannot find currentCallID instance in dictionary, serious parsing error!");
                return null;
            }

            // The record points at the file and line of the trigger line.
            VSRClass currentVsr = new VSRClass();
            FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref currentVsr.fileName, ref currentVsr.lineNo);
            // Timestamp is the text after "]: " up to '[', as in the device handlers.
            currentVsr.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();
            if (line.Contains(Constants.VSR_Incoming_VideoTransmissionControlManager_debug) || line.Contains(Constants.VSR_endpoint_swephandler_debug))
            {
                currentVsr.vsrType = VSRType.INCOMING;
                msi = Constants.VSR_Incoming_category;
            }
            else
            {
                currentVsr.vsrType = VSRType.OUTGOING;
                msi = Constants.VSR_Outgoing_category;
            }

            // The body starts at the MSI marker so that readVSRHeader can find every header field
            // in it.
            currentVsr.VSRbody += line.Substring(line.IndexOf(Constants.VSR_MSI));
            readVSRHeader(currentVsr.VSRbody, ref currentVsr);
            currentVsr.VSRbody += Environment.NewLine;

            int fec_level = 0;
            string nextLine = string.Empty;
            string body = string.Empty;
            // Counts down once per must-instances line; an outgoing request ends when the count
            // reaches zero.
            int numEntriesLeft = currentVsr.numOfEntries;
            // An incoming request announcing zero entries may have no body, so the next line
            // decides whether one follows.
            if (currentVsr.vsrType == VSRType.INCOMING && currentVsr.numOfEntries == 0)
            {
                vsrInvalidParsing = true;
            }

            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (vsrInvalidParsing)
                {
                    // Any of these markers means a body follows and parsing continues normally.
                    // Any other line ends the request with its header only, and that line is
                    // returned for dispatch.
                    if (nextLine.Contains(Constants.VSR_CaptureAndEncodingState_Update) || nextLine.Contains(Constants.VSR_simulcast_unchanged) || nextLine.Contains(Constants.VSR_Current_transmission_state_is_Stopped))
                    {
                        vsrInvalidParsing = false;
                    }
                    else
                    {
                        callIDInst.VSRList.Add(currentVsr);
                        return nextLine;
                    }
                }

                // Only lines in these categories belong to the request. The first matching marker
                // decides which prefix is cut, and every other line is skipped before any end
                // check runs.
                if (nextLine.Contains(Constants.VSR_Incoming_category))
                {
                    body = Constants.VSR_Incoming_category;
                }
                else if (nextLine.Contains(Constants.VSR_Outgoing_category))
                {
                    body = Constants.VSR_Outgoing_category;
                }
                else if (nextLine.Contains(Constants.VSR_Simulcast_Debug))
                {
                    body = Constants.VSR_Simulcast_Debug;
                }
                else if (nextLine.Contains(Constants.VSR_endpoint_swephandler_debug))
                {
                    body = Constants.VSR_endpoint_swephandler_debug;
                }
                else if (nextLine.Contains(Constants.VSR_VideoTransmissionControlManager_info))
                {
                    body = Constants.VSR_VideoTransmissionControlManager_info;
                }
                else
                {
                    continue;
                }

                // The category marker and everything before it are cut off; the text after it is
                // kept.
                currentVsr.VSRbody += nextLine.Substring(nextLine.IndexOf(body) + body.Length) + Environment.NewLine;

                if (nextLine.Contains(Constants.VSR_MustInstances))
                {
                    numEntriesLeft--;
                }

                // Terminating condition custom: It was found that parsing was going out of sync, hence the custom terminate condition
                if ((currentVsr.vsrType == VSRType.OUTGOING && numEntriesLeft == 0)
                        || (nextLine.Contains(Constants.VSR_Incoming_MustInstances_22) && numEntriesLeft == 0)
                        || nextLine.Contains(Constants.VSR_simulcast_unchanged) || nextLine.Contains(Constants.H264_SupportedAspectRatios)
                        || nextLine.Contains(Constants.VSR_Current_transmission_state_is_Stopped))
                {
                    break;
                }
                // A processor-count line starts a countdown of FEC level lines. A count of 0 ends
                // the request at once; otherwise each FEC level line decrements it, so a count of
                // 2 ends on the second FEC level line.
                if (nextLine.Contains(Constants.VSR_endpoint_swephandler_info))
                {
                    if (nextLine.Contains(Constants.VSR_VideoProcessorsNumber))
                    {
                        // Convert.ToInt32 needs the text after the marker to be a whole number and
                        // throws otherwise.
                        fec_level = Convert.ToInt32(nextLine.Substring(nextLine.IndexOf(Constants.VSR_VideoProcessorsNumber) + Constants.VSR_VideoProcessorsNumber.Length));
                        if (fec_level == 0)
                        {
                            break;
                        }
                    }
                    if (nextLine.Contains(Constants.VSR_FEC_level))
                    {
                        fec_level--;
                        if (fec_level <= 0)
                        {
                            break;
                        }
                    }
                }

                // Incoming requests also end on the first line announcing a capture, resolution or
                // frame rate decision.
                if ((currentVsr.vsrType == VSRType.INCOMING) && (nextLine.Contains("Can't get MaximumResolution for") ||
                                                    nextLine.Contains("Final framerate selected is") ||
                                                    nextLine.Contains("Final transmit resolution selected is") ||
                                                    nextLine.Contains("Accepted video resolution for capture camera is") ||
                                                    nextLine.Contains("Final encoding videoResolution is") ||
                                                    nextLine.Contains(": Use forced resolution") ||
                                                    nextLine.Contains(": Camera is not available. Configuring max transmit resolution to")))
                {
                    break;
                }
            }

            callIDInst.VSRList.Add(currentVsr);
            return null;
        }

        /// <summary>
        /// Fills MSI, request ID and key frame request from the word after each marker, up to a
        /// space. numOfEntries converts everything after its marker, so the header text must end
        /// with the count; for example, "...&lt;marker&gt;3" gives 3.
        /// </summary>
        private static void readVSRHeader(string line, ref VSRClass vsr)
        {
            vsr.msi = getNextWord(line.Substring(line.IndexOf(Constants.VSR_MSI) + Constants.VSR_MSI.Length), ' ');
            vsr.requestID = getNextWord(line.Substring(line.IndexOf(Constants.VSR_RequestID) + Constants.VSR_RequestID.Length), ' ');
            vsr.keyFrameRequest = getNextWord(line.Substring(line.IndexOf(Constants.VSR_KeyFrameRequest) + Constants.VSR_KeyFrameRequest.Length), ' ');
            vsr.numOfEntries = Convert.ToInt32(line.Substring(line.IndexOf(Constants.VSR_NumberOfEntries) + Constants.VSR_NumberOfEntries.Length));
        }
        #endregion
        #region SDP Messages handling
        /// <summary>
        /// Adds the rest of the first line from loc to the body, then reads the following lines
        /// that carry the first line's tag and a transport marker, treating each as a SIP header or
        /// body line. CSeq, Call-ID, Content-Length and From/To are captured as they appear.
        /// Reading stops once the blank separator has been seen and the counted body length reaches
        /// Content-Length. Lines without the tag are consumed and skipped.
        /// </summary>
        private static void readSIPMessageBody(ref SDPMessage sipMsg, ref string str, int loc, ref Dictionary<string, CallIDClass> callIDDict)
        {
            string endTag;
            bool contLenFlag = false;
            bool csEqFlag = false;
            int contLength = 0;
            int msgBodyLength = 0;

            // The rest of the start line opens the body, followed by a line break.
            sipMsg.body += "\r\n" + str.Substring(loc);
            sipMsg.body += "\r\n";

            loc = str.IndexOf(Constants.SIP_tDefDisp);
            // The tag is the text from the tDefDisp marker up to ']'; later lines of the same
            // message are recognized by containing it.
            endTag = getNextWord(str.Substring(loc), ']');

            string LocalTag = "";
            string remoteTag = "";

            // Each read replaces str, and through the ref parameter the caller's copy as well.
            while ((str = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (str.Contains(endTag))
                {
                    if (str.Contains(Constants.SIP_Transport_Out_Debug) || str.Contains(Constants.SIP_Transport_In_Debug))
                    {
                        if (((loc = str.IndexOf(Constants.SIP_Transport_Out_Debug)) != -1))
                        {
                            // Fixed skips of 25 or 24 characters past the outgoing or incoming
                            // marker reach the SIP text.
                            loc += 25;
                        }
                        else if ((loc = str.IndexOf(Constants.SIP_Transport_In_Debug)) != -1)
                        {
                            loc += 24;
                        }

                        // Header lines and the blank separator line are all added to the body.
                        string body = str.Substring(loc);
                        body += "\r\n";
                        sipMsg.body += body;

                        // After the separator, each line's length plus the two added line-break
                        // characters counts toward the body. For example, lines "v=0" and "o=x"
                        // count 5 each.
                        if (csEqFlag)
                        {
                            msgBodyLength += body.Length;
                        }

                        // Fixed six-character skip past the CSeq marker.
                        if ((loc = str.IndexOf(Constants.SIP_CSeq)) != -1)
                        {
                            loc += 6;
                            sipMsg.cSeq = getNextWord(str.Substring(loc), ' ');
                        }
                        // Call-ID is searched for in both spellings, skipping nine characters past
                        // whichever is found.
                        if ((loc = str.IndexOf(Constants.SIP_Call_ID)) == -1)
                            loc = str.IndexOf(Constants.SIP_CALL_ID);

                        if (loc != -1)
                        {
                            loc += 9;
                            sipMsg.callID = str.Substring(loc);
                            // Caller and callee come only from From and To lines read before the
                            // Call-ID header, and values already set are kept.
                            CallIDClass callIDInst = getCallIDInstance(ref sipMsg.callID, ref callIDDict);
                            if(string.IsNullOrEmpty(callIDInst.callSummary.caller))
                            {
                                callIDInst.callSummary.caller = LocalTag;
                            }

                            if(string.IsNullOrEmpty(callIDInst.callSummary.callee))
                            {
                                callIDInst.callSummary.callee = remoteTag;
                            }
                        }
                        // Both header spellings are accepted, and a fixed 16 characters are
                        // skipped to reach the number.
                        if (str.Contains(Constants.SIP_Content_Length) || str.Contains(Constants.SIP_CONTENT_LENGTH))
                        {
                            contLenFlag = true;
                            loc = str.IndexOf(Constants.SIP_Content_Length);
                            loc = loc == -1 ? str.IndexOf(Constants.SIP_CONTENT_LENGTH) : loc;
                            loc += 16;
                            // Convert.ToInt32 throws if the word after the header is not a number.
                            contLength = Convert.ToInt32(getNextWord(str.Substring(loc), ' '));
                        }


                        if(str.IndexOf(Constants.Lync_From, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            m_log.Debug(str);
                            // Keeps the text after the From marker up to the first ';', dropping
                            // parameters such as tags.
                            LocalTag = str.Substring(str.IndexOf(Constants.Lync_From, StringComparison.OrdinalIgnoreCase) + Constants.Lync_From.Length);
                            var split= LocalTag.Split(';');
                            if(split.Length > 0)
                            {
                                LocalTag = split[0];
                            }
                        }
                        if(str.IndexOf(Constants.Lync_To, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            m_log.Debug(str);
                            remoteTag = str.Substring(str.IndexOf(Constants.Lync_To, StringComparison.OrdinalIgnoreCase) + Constants.Lync_To.Length);
                            var split = remoteTag.Split(';');
                            if (split.Length > 0)
                            {
                                remoteTag = split[0];
                            }
                        }
                        // A body of exactly two characters is a bare line break, i.e. the blank
                        // line separating headers from body.
                        if (!csEqFlag && body.Length == 2)
                        {
                            csEqFlag = true;
                        }
                        // With Content-Length 0 the loop ends on the blank line itself, since the
                        // count is still 0 there. With 10, it ends once body lines totalling at
                        // least 10 counted characters have followed.
                        if (contLenFlag && msgBodyLength >= contLength && csEqFlag)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats a word as a status code when it starts with a digit from 1 to 6, such as "200" or
        /// "486". Method names such as "INVITE" start with a letter and fail the test.
        /// </summary>
        private static bool isSIPErrorCode(ref string cmd)
        {
            return cmd.StartsWith("1") || cmd.StartsWith("2") || cmd.StartsWith("3") || cmd.StartsWith("4") || cmd.StartsWith("5") || cmd.StartsWith("6");
        }

        /// <summary>
        /// Returns the call for callIDName, creating and registering one the first time it is seen.
        /// A new call copies four session values: trimmed connector version, ME version, connection
        /// status and client OS. Unlike createCallID, it copies no VDA OS, host application version
        /// or fallback mode, and it leaves currentCallID unchanged.
        /// </summary>
        private static CallIDClass getCallIDInstance(ref string callIDName, ref Dictionary<string, CallIDClass> callIDDict)
        {
            CallIDClass callIDInst = null;
            if (!callIDDict.TryGetValue(callIDName, out callIDInst))
            {
                callIDInst = new CallIDClass();
                callIDInst.callIDStr = callIDName;
                callIDDict.Add(callIDName, callIDInst);
                callIDInst.callSummary.connectorVer = gConnectorVer.Trim();
                callIDInst.callSummary.MEVersion = gMEVersion;
                callIDInst.callSummary.connectionStatus = gConnectionStatus;
                callIDInst.callSummary.clientOS = gClientOS;
            }
            return callIDInst;
        }

        /// <summary>
        /// Call ID is the text nine characters past the marker up to ','; the marker must be
        /// present.
        /// </summary>
        private static string getMsgCallID(ref string str)
        {
            int loc = str.IndexOf(Constants.SIP_CallID);
            loc += 9;
            return getNextWord(str.Substring(loc), ',');
        }

        /// <summary>
        /// Destination host is the text four characters past the To marker up to ':', and the port
        /// is the word after that colon. For example, "hostA:5061 rest" gives "hostA" and "5061".
        /// </summary>
        private static void getMsgDest(ref string str, out string dest, out string port)
        {
            int loc = str.IndexOf(Constants.SIP_To);
            loc += 4;
            dest = getNextWord(str.Substring(loc), ':');
            loc += dest.Length + 1;
            port = getNextWord(str.Substring(loc), ' ');
        }

        /// <summary>
        /// Same parsing as getMsgDest, but starting six characters past the From marker.
        /// </summary>
        private static void getMsgSource(ref string str, out string src, out string port)
        {
            int loc = str.IndexOf(Constants.SIP_From);
            loc += 6;
            src = getNextWord(str.Substring(loc), ':');
            loc += src.Length + 1;
            port = getNextWord(str.Substring(loc), ' ');
        }

        /// <summary>
        /// Returns the time part of a log line. For lines starting with one of the listed component
        /// names, the text after the first ']' is split on spaces and words 1 to 3 are joined. For
        /// example, "]: Jan 05 10:00:01.123 text" gives "Jan 05 10:00:01.123", the form
        /// calculateCallDuration expects. Other lines give their first space-separated word.
        /// Missing pieces give an empty string.
        /// </summary>
        private static string getStringDateTime(ref string str)
        {
            string dateTime = string.Empty;
            if (str.StartsWith("HDXRTMediaEngine") || str.StartsWith("MediaEngine") || str.StartsWith("RTMediaEngineSRV") || str.StartsWith("MediaEngine.Net") || str.StartsWith("CitrixClientConnector"))
            {
                string[] mix = str.Split(']');
                if (mix.Length > 1)
                {
                    var splitStr = mix[1].Split(' ');
                    if (splitStr.Length > 3)
                    {
                        dateTime += splitStr[1] + " ";
                        dateTime += splitStr[2] + " ";
                        dateTime += splitStr[3];
                    }
                    else
                    {
                        m_log.Debug("getStringDateTime | cannot split with \"", mix[1], "\" with space, serious one!");
                        return "";
                    }
                }
                else
                {
                    m_log.Debug("getStringDateTime | cannot split with \"", str, "\" with char [, serious one!");
                    return "";
                }
            }
            else
            {
                string[] splitStr = str.Split(' ');
                if (splitStr.Length >= 1)
                {
                    dateTime = splitStr[0];
                }
            }

            return dateTime;
        }
        #endregion
        #region 
        /// <summary>
        /// Fills the certificate dates in genInfo. Valid-from is overwritten by each matching line
        /// until valid-until is seen; after that every line is ignored. Fixed skips of 37 and 38
        /// characters past the markers reach the dates.
        /// </summary>
        internal static void handleCert(ref string str)
        {
            GeneralInfo genInfo = fileData.genInfo;
            if (b_IsCertHandled)
                return;

            int loc = 0;

            if ((loc = str.IndexOf(Constants.Cert_Valid_From)) != -1)
            {
                genInfo.certValidFrom = str.Substring(loc + 37);
                m_log.Debug("handleCert | Certificate Valid From: ", genInfo.certValidFrom);
            }
            else if ((loc = str.IndexOf(Constants.Cert_Valid_Until)) != -1)
            {
                genInfo.certValidUntil = str.Substring(loc + 38);
                m_log.Debug("handleCert | Certificate Valid Until: ", genInfo.certValidUntil);
                b_IsCertHandled = true;
            }
        }
        #endregion

        /// <summary>
        /// Fills the RTC and RTME versions in genInfo and mirrors them into gConnectorVer and
        /// gMEVersion. Only a line holding both the RTME and RTC markers ends version handling;
        /// values from the other two forms can be overwritten by later lines. Each form skips a
        /// fixed number of characters past its marker.
        /// </summary>
        internal static void handleVersion(ref string str)
        {
            GeneralInfo genInfo = fileData.genInfo;
            if (b_IsVersionHandled)
                return;

            int location = 0;

            if ((location = str.IndexOf(Constants.Initialized_ME_Version_RTC)) != -1)
            {
                // The RTC version is the rest of the line, trailing text included; new calls trim
                // it when copying.
                genInfo.rtcVersion = str.Substring(location + 32);
                m_log.Debug("handleVersion | RTC Version: ", genInfo.rtcVersion);
                gConnectorVer = str.Substring(location + 32);
            }
            else if ((location = str.IndexOf(Constants.RTME_Version)) != -1)
            {
                location += 14;
                genInfo.rtmeVersion = getNextWord(str.Substring(location), ' ');
                m_log.Debug("handleVersion | RTME Version: ", genInfo.rtmeVersion);
                gMEVersion = getNextWord(str.Substring(location), ' ');
                // The RTC marker is searched for in the same line as the RTME marker.
                if ((location = str.IndexOf(Constants.RTC_Version)) != -1)
                {
                    genInfo.rtcVersion = str.Substring(location + 13);
                    m_log.Debug("handleVersion | RTC Version: ", genInfo.rtcVersion);
                    b_IsVersionHandled = true;
                    gConnectorVer = str.Substring(location + 13);
                }
            }
            else if ((location = str.IndexOf(Constants.MediaEngine_Pkg_Version_RTME)) != -1)
            {
                location += 29;
                genInfo.rtmeVersion = getNextWord(str.Substring(location), ' ');
                m_log.Debug("handleVersion | RTME Version: ", genInfo.rtmeVersion);
                gMEVersion = getNextWord(str.Substring(location), ' ');
            }
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Returns the text before the first ch, or the whole string when ch is absent. For
        /// example, ("abc;def", ';') gives "abc" and ("abc", ';') also gives "abc".
        /// </summary>
        private static string getNextWord(string str, char ch = ' ')
        {
            string[] words = str.Split(ch);
            if (words.Length >= 1)
                return words[0];
            return str;
        }
        #endregion

        #region Few more
       
        /// <summary>
        /// Creates the call whose ID follows the SDP call marker, makes it the current call and
        /// seeds it from session state. An ID already present leaves everything unchanged,
        /// currentCallID included. Null is returned in every case, so the line is not
        /// re-dispatched.
        /// </summary>
        internal static string createCallID(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;

            string callIDStr = line.Substring(line.IndexOf(Constants.SDP_In_CallID) + Constants.SDP_In_CallID.Length);
            if (string.IsNullOrEmpty(callIDStr))
                return null;

            CallIDClass callIDInst = null;
            if (!callIDDict.TryGetValue(callIDStr, out callIDInst))
            {
                //create a new instance and add to list
                callIDInst = new CallIDClass();
                callIDInst.callIDStr = callIDStr;
                // The call must be in the dictionary before createEmptySIPMsg runs, because that
                // method looks it up. The idle placeholder it adds becomes the first entry of
                // messagesList.
                callIDDict.Add(callIDStr, callIDInst);
                m_log.Debug("createCallID | Created new CallID: ", callIDStr);

                //create a new instance of SIPMessage
                createEmptySIPMsg(callIDStr, DVMediaCallOfferAnswerState.DVMCOAS_Idle.ToString(), ref callIDDict);

                // Snapshot of the session values; later changes to the g* fields do not reach this
                // call.
                callIDInst.callSummary.connectorVer = gConnectorVer.Trim();
                callIDInst.callSummary.MEVersion = gMEVersion;
                callIDInst.callSummary.clientOS = gClientOS;
                callIDInst.callSummary.VDAOS = gVDAOS;
                callIDInst.callSummary.connectionStatus = gConnectionStatus;
                callIDInst.callSummary.SfBVersion = gSfbVersion;
                callIDInst.callSummary.fallbackMode = gFallbackMode;
                
                currentCallID = callIDStr;

                FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref callIDInst.fileName, ref callIDInst.lineNo);
                callIDInst.folderPath = fileData.folderPath;

                // Applies the endpoint QoE line seen before the call started. It also merges the
                // already enumerated devices so that device events for this call can find them.
                handleQoeXmlLine(gQoeEndpointLine, ref callIDStr, ref callIDDict);
                updateDeviceListInCallIDClass(ref gDevicesList, ref callIDDict);
            }

            return null;
        }

        /// <summary>
        /// Builds an SDPMessage for a call in the given offer/answer state and, when insert is
        /// true, appends it to messagesList. Returns null for an unknown call or one sealed by
        /// setCallStatus, so no messages are added after a call fails or finishes. The state also
        /// sets the call direction if none is set yet, and sets the message type: OfferReady gives
        /// an offer, and either answer-ready state gives an answer.
        /// </summary>
        internal static SDPMessage createEmptySIPMsg(string CallIDName, string offerAnswerState, ref Dictionary<string, CallIDClass> CallIDDict, bool insert = true)
        {
            CallIDClass callIDInstance = null;
            if (CallIDDict.TryGetValue(CallIDName, out callIDInstance))
            {
                if(callIDInstance.seal == true)
                {
                    m_log.Debug("createEmptySIPMsg | Callid: ", callIDInstance.callIDStr, " is sealed not adding any SIP messages");
                    return null;
                }

                SDPMessage sipMsg = new SDPMessage();
                sipMsg.callID = CallIDName;
                sipMsg.offerAnswerState = offerAnswerState;
                m_log.Debug("createEmptySIPMsg | Created empty SIP Message with OfferAnswerState: ", offerAnswerState, ", CallID: ", CallIDName);
                // generateSDPOffer passes false so that it can place the message itself.
                if (insert)
                    callIDInstance.messagesList.Add(sipMsg);

                // Preparing an offer marks an outbound call, and preparing a provisional answer
                // marks an inbound one.
                if (string.IsNullOrEmpty(callIDInstance.bound))
                {
                    if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_PreparingOffer.ToString()))
                    {
                        callIDInstance.bound = Constants.Outbound;
                    }
                    else if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_PreparingProvisionalAnswer.ToString()))
                    {
                        callIDInstance.bound = Constants.Inbound;
                    }
                }

                if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()))
                {
                    sipMsg.sdptype = SDPType.SDPOffer;
                    sipMsg.name = SDPType.SDPOffer.ToString();
                }
                else if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_ProvisionalAnswerReady.ToString()) ||
                        offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_FinalAnswerReady.ToString()))
                {
                    sipMsg.sdptype = SDPType.SDPAnswer;
                    sipMsg.name = SDPType.SDPAnswer.ToString();
                }

                return sipMsg;
            }
            m_log.Debug("createEmptySIPMsg | CallID: ", CallIDName, " could not be found. Serious parsing error!");
            return null;
        }

        /// <summary>
        /// Handles an outgoing SDP entry for the call named after the marker, with the next line
        /// deciding the form. A state line creates messages and updates status, times and IPs,
        /// reading the SDP body for ready states. A call info line parses the call info block and
        /// the QoE lines after it. Returns the first line not consumed, or null.
        /// </summary>
        internal static string handleOutgoingSDP(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;

            // Call ID is the rest of the trigger line after the marker.
            string callIDName = line.Substring(line.IndexOf(Constants.SDP_In_call_CallID) + Constants.SDP_In_call_CallID.Length);
            string ret = string.Empty;
            string nextLine = string.Empty;
            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (nextLine.Contains(Constants.SDP_In_OfferAnswerState))
                {
                    // The state is the rest of the state line; the checks below use Contains, so
                    // extra text does not matter.
                    string offerAnswerState = nextLine.Substring(nextLine.IndexOf(Constants.SDP_In_OfferAnswerState) + Constants.SDP_In_OfferAnswerState.Length);

                    SDPMessage dupSDPInst = null;
                    // For the three ready states a second message is created first, so the list
                    // gains two entries. The earlier one gets the same time but none of the body
                    // or IP updates made below.
                    if (nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()) ||
                        nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_ProvisionalAnswerReady.ToString()) ||
                        nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_FinalAnswerReady.ToString()))
                    {
                        dupSDPInst = createEmptySIPMsg(callIDName, offerAnswerState, ref callIDDict);
                    }

                    SDPMessage sipMsgInst = createEmptySIPMsg(callIDName, offerAnswerState, ref callIDDict);
                    // Null means the call is unknown or sealed; the state line is then consumed
                    // without effect.
                    if (sipMsgInst == null)
                        return null;

                    FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref sipMsgInst.fileName , ref sipMsgInst.lineNo);

                    // Time is taken from the state line, not from the trigger line.
                    sipMsgInst.time = getStringDateTime(ref nextLine);
                    if (dupSDPInst != null)
                        dupSDPInst.time = sipMsgInst.time;

                    CallIDClass callIdInstance = null;
                    if (!callIDDict.TryGetValue(sipMsgInst.callID, out callIdInstance))
                    {
                        m_log.Debug("handleOutgoingSDP | couldn't find callID instance, callid: ", sipMsgInst.callID, " serious one!");
                        return null;
                    }

                    // Established marks the call answered and overwrites its start time. The debug
                    // lines that follow give the media modes: audio mode X and video mode Y give
                    // Audio(X), Video(Y) using the Audio and Video constants, while an invalid
                    // video mode appends Only instead. Only the first value per call is kept.
                    if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_Established.ToString()))
                    {
                        callIdInstance.callSummary.callStartedAt = sipMsgInst.time;
                        callIdInstance.callAnswerStatus = Constants.Answered;

                        string innerNextLine = string.Empty;
                        string audioVideo = string.Empty;
                        while ((innerNextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
                        {
                            if (innerNextLine.Contains(Constants.SDP_In_Debug))
                            {
                                if (innerNextLine.Contains(Constants.SDP_IN_AudioMode_DVMM))
                                {
                                    audioVideo = innerNextLine.Substring(innerNextLine.IndexOf(Constants.SDP_IN_AudioMode_DVMM) + Constants.SDP_IN_AudioMode_DVMM.Length);
                                    audioVideo = Constants.Audio + "(" + audioVideo + ")";
                                }
                                else if (innerNextLine.Contains(Constants.SDP_IN_VideoMode_DVMM))
                                {
                                    string videoString = innerNextLine.Substring(innerNextLine.IndexOf(Constants.SDP_IN_VideoMode_DVMM) + Constants.SDP_IN_VideoMode_DVMM.Length);
                                    if(videoString.Contains(Constants.Invalid))
                                    {
                                        audioVideo += Constants.Only;
                                    }
                                    else
                                    { 
                                        audioVideo += ", " + Constants.Video + "(" + videoString + ")";
                                    }
                                    if(string.IsNullOrEmpty(callIdInstance.callSummary.audioVideo))
                                    {
                                        callIdInstance.callSummary.audioVideo = audioVideo;
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                // A non-debug line ends the section early and is returned for
                                // dispatch, skipping the rest of this method.
                                return innerNextLine;
                            }
                        }
                    }

                    // Failure seals the call, closes its times and clears currentCallID. The debug
                    // lines that follow are then read for the last error, which becomes
                    // failedReasons.
                    if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_Failed.ToString()))
                    {
                        setCallStatus(callIDName, DVMediaCallOfferAnswerState.DVMCOAS_Failed, ref callIDDict);
                        callIdInstance.callSummary.callFinishedAt = sipMsgInst.time;
                        calculateCallDuration(ref callIdInstance);

                        // Clearing it stops later device, VSR, call-info and error lines from
                        // attaching to the ended call.
                        currentCallID = string.Empty;

                        string innerNextLine = string.Empty;
                        while ((innerNextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
                        {
                            if (innerNextLine.Contains(Constants.SDP_In_Debug))
                            {
                                if (innerNextLine.Contains(Constants.SDP_IN_LastError_DVMLE))
                                {
                                    callIdInstance.failedReasons = innerNextLine.Substring(innerNextLine.IndexOf(Constants.SDP_IN_LastError_DVMLE) + Constants.SDP_IN_LastError_DVMLE.Length);
                                    break;
                                }
                            }
                            else
                            {
                                return innerNextLine;
                            }
                        }
                    }
                    else if (offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_Finished.ToString()))
                    {
                        // Finished also seals the call and clears currentCallID, but reads no
                        // further lines.
                        setCallStatus(callIDName, DVMediaCallOfferAnswerState.DVMCOAS_Finished, ref callIDDict);
                        callIdInstance.callSummary.callFinishedAt = sipMsgInst.time;
                        calculateCallDuration(ref callIdInstance);

                        currentCallID = string.Empty;
                    }

                    if (nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()) ||
                        nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_ProvisionalAnswerReady.ToString()) ||
                        nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_FinalAnswerReady.ToString()))
                    {
                        // The body starts with the trigger and state lines. readSDPbody appends
                        // the following SDP lines and returns the first other line, which becomes
                        // this method's result.
                        sipMsgInst.body = line + Environment.NewLine + nextLine + Environment.NewLine;
                        ret = readSDPbody(ref sipMsgInst, ref callIDDict);
                        m_log.Debug("handleOutgoingSDP | ----SDP----");
                        m_log.Debug(sipMsgInst.body);

                        // Parse and set the dest ip of the received sip messages
                        sipMsgInst.dest = getCallIDLocalRemoteIP(ref sipMsgInst, ref callIDDict , IPType.REMOTEIP);
                        // Parse and set the local dst ip
                        setCallIDLocalRemoteIP(ref sipMsgInst, ref callIDDict , IPType.LOCALIP);

                        // On a provisional answer, the second message in the list is taken as the
                        // received offer and is given this answer's source as its destination.
                        if (nextLine.Contains(DVMediaCallOfferAnswerState.DVMCOAS_ProvisionalAnswerReady.ToString()))
                        {
                            SDPMessage firstSDPMessage = callIdInstance.messagesList[1];
                            if (firstSDPMessage.body.Contains(Constants.SDPOffer))
                            {
                                firstSDPMessage.dest = sipMsgInst.source;
                            }
                            else
                                m_log.Debug("handleOutgoingSDP | Cannot set destination ip for sdp offer received, serious issue!");
                        }
                    }

                    // Removes the log prefixes so that only SDP text remains in the body.
                    SDPTrim(ref sipMsgInst);
                    return ret;
                }
                else if (nextLine.Contains(Constants.SDP_In_CallInfo))
                {
                    // After the call info block, audio and video QoE lines with non-empty XML are
                    // applied to this call until another line appears, which is returned.
                    handleCallInfoData(ref nextLine);
                    while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
                    {
                        if (nextLine.Contains(Constants.QoeXmlAudioMediaLine))
                        {
                            if (!string.IsNullOrEmpty(nextLine.Substring(nextLine.IndexOf(Constants.QoeXmlAudioMediaLine) + Constants.QoeXmlAudioMediaLine.Length)))
                                handleQoeXmlLine(nextLine, ref callIDName, ref callIDDict);
                        }
                        else if (nextLine.Contains(Constants.QoeXmlVideoMediaLine))
                        {
                            if (!string.IsNullOrEmpty(nextLine.Substring(nextLine.IndexOf(Constants.QoeXmlVideoMediaLine) + Constants.QoeXmlVideoMediaLine.Length)))
                                handleQoeXmlLine(nextLine, ref callIDName, ref callIDDict);
                        }
                        else
                        {
                            return nextLine;
                        }
                    }
                }
                    else
                    {
                        return nextLine;
                    }
                }
            return null;
        }

        /// <summary>
        /// Parses a call info block into a CallInfoData attached to the current call, not to a call
        /// named in the line. The block is read in fixed order: top-level key/value lines up to the
        /// end-reason line, signaling info, RTP info, media info, simulcast sessions, then more
        /// top-level lines up to the Secured line. A missing media or simulcast header is logged,
        /// that line is returned, and the partial data is discarded.
        /// </summary>
        internal static string handleCallInfoData(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            // A no-data marker means there is no block to read.
            if (line.Contains(Constants.Call_Info_Data_No_Data))
            {
                return null;
            }

            CallIDClass callIDInst = null;
            // Without a stored current call, nothing of the block is read here.
            if (!callIDDict.TryGetValue(currentCallID, out callIDInst))
            {
                m_log.Debug("handleCallInfoData | couldn't find callID instance serious one!");
                return null;
            }

            // CallInfoData Signaling Info RTP Info Media Simulcast All on same level, hence using this
            CallInfoData callInfoData = new CallInfoData();
            // Timestamp is the text after "]: " up to '['.
            callInfoData.timestamp = getNextWord(line.Substring(line.IndexOf("]: ") + "]: ".Length), '[').Trim();

            string nextLine = null;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                // The end-reason line is stored as well.
                callInfoData.callInfoDatakv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.EndReasonCode))
                    break;
            }

            ReadSignalingInfo(ref callInfoData.signalingInfo.signalingInfokv);
            ReadRTPInfo(ref callInfoData.rtpInfo);

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
            {
                return null;
            }
            if (!nextLine.Contains(Constants.MediaInfo))
            {
                m_log.Debug("handleCallInfoData | Error parsing call info data, serious one! Expecting: ", Constants.MediaInfo, " current line: ", nextLine);
                return nextLine;
            }
            ReadMediaInfo(ref callInfoData.mediaInfo);

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
            {
                return null;
            }
            if (!nextLine.Contains(Constants.SimulcastInfo))
            {
                m_log.Debug("handleCallInfoData | Error parsing call info data, serious one! Expecting: ", Constants.SimulcastInfo, " current line: ", nextLine);
                return nextLine;
            }

            // The line ending the simulcast sessions is itself a key/value pair of that section,
            // so it is stored before continuing.
            nextLine = ReadSimulcastInfo(ref callInfoData.simulcastSessionInfo);
            callInfoData.simulcastSessionInfo.simulcastSessionInfokv.Add(ReadKVPair(nextLine));

            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                callInfoData.callInfoDatakv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.Secured))
                    break;
            }

            // Stored only when the whole block parsed. Returning null means the Secured line is
            // not re-dispatched.
            callIDInst.callInfoDataList.Add(callInfoData);
            return null;
        }

        /// <summary>
        /// Reads simulcast sessions, each starting at an Items line and read by
        /// ReadSimulcastSession. Returns the line that ends the list, or an unexpected line after
        /// logging it, or null at end of input.
        /// </summary>
        private static string ReadSimulcastInfo(ref SimulcastSessionInfo simulcast)
        {
            string nextLine = string.Empty;
            SimulcastSession simulcastSession = null;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (nextLine.Contains(Constants.SessionUsesSimulcast))
                {
                    // this indicates the start of the next parsing variable.
                    return nextLine;
                }
                else if (nextLine.Contains(Constants.Items))
                {
                    simulcastSession = new SimulcastSession();
                }
                else
                {
                    m_log.Debug("ReadSimulcastInfo | Error parsing call info data, serious one! Expecting: ", Constants.Items, " current line: ", nextLine);
                    return nextLine;
                }

                ReadSimulcastSession(ref simulcastSession);
                simulcast.simulcastSessionsList.Add(simulcastSession);
            }
            return null;
        }

        /// <summary>
        /// Reads key/value lines into the session up to and including the actual data rate line.
        /// </summary>
        private static void ReadSimulcastSession(ref SimulcastSession session)
        {
            string nextLine;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                session.simulcastSessionkv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.ActualDataRate))
                    break;
            }
        }

        /// <summary>
        /// Reads key/value lines up to and including the active speaker history line.
        /// </summary>
        private static void ReadMediaInfo(ref MediaInfo mediaInfo)
        {
            string nextLine;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                mediaInfo.mediaInfokv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.ActiveSpeakerHistory))
                    break;
            }
        }

        /// <summary>
        /// Checks the signaling info header, then reads key/value lines up to and including the SIP
        /// invite warning line. A wrong header is logged and consumed, so the caller's next read
        /// starts after it.
        /// </summary>
        private static void ReadSignalingInfo(ref List<KeyValuePair<string, string>> signalingInfokv)
        {
            string nextLine = string.Empty;

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                return;

            if (!nextLine.Contains(Constants.SignalingInfo))
            {
                m_log.Debug("ReadSignalingInfo | Error parsing call info data, serious one! Expecting: ", Constants.SignalingInfo, " current line: ", nextLine);
                return;
            }

            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                signalingInfokv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.SIPInviteWarningMessage))
                    break;
            }
        }

        /// <summary>
        /// Reads the RTP info section: a header, then three items. Each item is an Items line,
        /// key/value lines up to the sending control TOS line, and four sub-sections in fixed
        /// order: current sending, current receiving, total sending, total receiving. A missing
        /// header is logged and the method returns, dropping the item in progress. After the third
        /// item one more line is read as a key/value pair of the section.
        /// </summary>
        private static void ReadRTPInfo(ref RTPInfo rtpInfo)
        {
            string nextLine = string.Empty;
            RTPInfoItem rtpInfoItem = null;
            int loopCheck = 0;

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                return;

            if (!nextLine.Contains(Constants.RTPInfo))
            {
                m_log.Debug("ReadRTPInfo | Error parsing call info data, serious one! Expecting: ", Constants.RTPInfo, " current line: ", nextLine);
                return;
            }

            // loopCheck is tested before the read, so exactly three items are attempted and no
            // line is consumed once the count is reached.
            while ((loopCheck++ < 3) && ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null))
            {
                if (!nextLine.Contains(Constants.Items))
                {
                    m_log.Debug("ReadRTPInfo | Error parsing call info data, serious one! Expecting: ", Constants.Items, " current line: ", nextLine);
                    return;
                }
                rtpInfoItem = new RTPInfoItem();
                while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
                {
                    rtpInfoItem.rtpInfoItemkv.Add(ReadKVPair(nextLine));
                    if (nextLine.Contains(Constants.SendingControlTOS))
                        break;
                }

                if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                    return;

                if (!nextLine.Contains(Constants.CurrentSending))
                {
                    m_log.Debug("ReadRTPInfo | Error parsing call info data, serious one! Expecting: ", Constants.CurrentSending, " current line: ", nextLine);
                    return;
                }

                ReadCurrentSendingReceiving(ref rtpInfoItem.currentSending);

                if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                    return;

                if (!nextLine.Contains(Constants.CurrentReceiving))
                {
                    m_log.Debug("ReadRTPInfo | Error parsing call info data, serious one! Expecting: ", Constants.CurrentReceiving, " current line: ", nextLine);
                    return;
                }

                ReadCurrentSendingReceiving(ref rtpInfoItem.currentReceiving);

                if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                    return;

                if (!nextLine.Contains(Constants.TotalSending))
                {
                    m_log.Debug("ReadRTPInfo | Error parsing call info data, serious one! Expecting: ", Constants.TotalSending, " current line: ", nextLine);
                    return;
                }

                ReadTotalSendingReceiving(ref rtpInfoItem.totalSending);

                if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                    return;

                if (!nextLine.Contains(Constants.TotalReceiving))
                {
                    m_log.Debug("ReadRTPInfo | Error parsing call info data, serious one! Expecting: ", Constants.TotalReceiving, " current line: ", nextLine);
                    return;
                }

                ReadTotalSendingReceiving(ref rtpInfoItem.totalReceiving);
                rtpInfo.rtpInfoItemList.Add(rtpInfoItem);
            }

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) == null)
                return;
            rtpInfo.rtpInfokv.Add(ReadKVPair(nextLine));
        }

        /// <summary>
        /// Reads key/value lines up to and including the packet loss fraction line.
        /// </summary>
        private static void ReadCurrentSendingReceiving(ref CurrentSendingReceiving sendreceive)
        {
            string nextLine;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                sendreceive.currentSendingReceivingkv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.PacketLostFraction))
                    break;
            }
        }

        /// <summary>
        /// Reads key/value lines up to and including the average jitter line.
        /// </summary>
        private static void ReadTotalSendingReceiving(ref TotalSendingReceiving sendreceive)
        {
            string nextLine;
            while ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                sendreceive.totalSendingReceivingkv.Add(ReadKVPair(nextLine));
                if (nextLine.Contains(Constants.AverageJitter))
                    break;
            }
        }

        /// <summary>
        /// Splits a call info line after the message debug marker. The key is the trimmed text
        /// before '=', and the value is everything after "key =", with its leading space kept. For
        /// example, "&lt;marker&gt; Codec = SILK" gives ("Codec", " SILK"). Null or empty input
        /// gives an empty pair.
        /// </summary>
        private static KeyValuePair<string, string> ReadKVPair(string str)
        {
            string key = string.Empty;
            string value = string.Empty;

            if (string.IsNullOrEmpty(str))
            {
                m_log.Debug("ReadKVPair | Unable to ready KV pair in callinfo, serious one!");
                return new KeyValuePair<string, string>("", "");
            }
            str = str.Substring(str.IndexOf(Constants.RMEP_Message_In_Debug) + Constants.RMEP_Message_In_Debug.Length);
            key = getNextWord(str, '=').Trim();
            value = str.Substring(str.IndexOf(key + " =") + (key + " =").Length);
            return new KeyValuePair<string, string>(key, value);
        }

        /// <summary>
        /// Sets callDuration from the start and finish strings, clearing all three values if either
        /// is empty. The format is chosen from the start value alone: a leading digit means
        /// "HH:mm:ss.fff", otherwise "MMM dd HH:mm:ss.fff". If either time fails to parse, the
        /// values are left as they were. For example, start 10:00:01.250 and finish 10:02:03.100
        /// give "2Mins 1.850Secs".
        /// </summary>
        private static void calculateCallDuration(ref CallIDClass callIDInst)
        {
            if (string.IsNullOrEmpty(callIDInst.callSummary.callStartedAt) ||
                string.IsNullOrEmpty(callIDInst.callSummary.callFinishedAt))
            {
                callIDInst.callSummary.callStartedAt = callIDInst.callSummary.callFinishedAt = callIDInst.callSummary.callDuration = string.Empty;
                return;
            }

            DateTime startTime, endTime;
            string dateFormat = "MMM dd HH:mm:ss.fff";
            if (Regex.IsMatch(callIDInst.callSummary.callStartedAt, @"^\d"))
            {
                dateFormat = "HH:mm:ss.fff";
            }

            // A null provider parses with the current culture, so month names must match that
            // culture.
            if (!DateTime.TryParseExact(callIDInst.callSummary.callStartedAt, dateFormat, null, DateTimeStyles.None, out startTime))
            {
                m_log.Debug("calculateCallDuration | Cannot parse start time, serious one!");
                return;
            }

            if(!DateTime.TryParseExact(callIDInst.callSummary.callFinishedAt, dateFormat, null, DateTimeStyles.None, out endTime))
            {
                m_log.Debug("calculateCallDuration | Cannot parse finish time, serious one!");
                return;
            }


            TimeSpan ts = endTime - startTime;
            // Days, hours and minutes appear only when non-zero.
            string time = ts.Days == 0 ? "" : ts.Days.ToString() + " Days";
            time += ts.Hours == 0 ? "" : ts.Hours.ToString() + "Hrs ";
            time += ts.Minutes == 0 ? "" : ts.Minutes.ToString() + "Mins ";
            // Seconds always appear, as "0" when zero. Whole seconds get " Secs"; otherwise a
            // three-digit fraction is added, so 3 s 50 ms gives "3.050Secs".
            time += ts.Seconds == 0 ? "0" : ts.Seconds.ToString();
            time += ts.Milliseconds == 0 ? " Secs" : "." + ts.Milliseconds.ToString("D3") + "Secs";

            callIDInst.callSummary.callDuration = time;
        }

        /// <summary>
        /// Stores the final state name on the call and seals it, which stops createEmptySIPMsg from
        /// adding more messages.
        /// </summary>
        private static void setCallStatus(string CallIDName, DVMediaCallOfferAnswerState dVMediaCallOfferAnswerState, ref Dictionary<string, CallIDClass> CallIDDict)
        {
            CallIDClass callIDInstance = null;
            if (CallIDDict.TryGetValue(CallIDName, out callIDInstance))
            {
                callIDInstance.status = dVMediaCallOfferAnswerState.ToString();
                callIDInstance.seal = true;
            }
        }

        /// <summary>
        /// Adds a hop to the call, logging only when the hop was not already there.
        /// </summary>
        private static void AddCallIDHop(string hop, string CallIDName, ref Dictionary<string, CallIDClass> CallIDDict)
        {
            CallIDClass callIDInstance = null;
            if (CallIDDict.TryGetValue(CallIDName, out callIDInstance))
            {
                if (callIDInstance.hopsHash.Add(hop))
                    m_log.Debug("AddCallIDHop | Added ", hop, " to callid: ", CallIDName, " hops list");
            }
        }

        /// <summary>
        /// Appends consecutive SDP debug lines to the body and returns the first line without an
        /// SDP marker, or null at end of input. Originator lines set the source, add a hop and name
        /// a participant from the originator text split on ':', so "sip:user@host;x" gives
        /// "user@host". The body read so far decides which participant: an offer names the caller,
        /// an answer the callee, and a provisional answer the callee from its second originator
        /// line on.
        /// </summary>
        private static string readSDPbody(ref SDPMessage sipMsg, ref Dictionary<string, CallIDClass> CallIDDict)
        {
            string str = string.Empty;
            bool LocalTag = true;
            while ((str = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (str.Contains(Constants.SDP_In_Debug) || str.Contains(Constants.SDP_Out_Debug))
                {
                    sipMsg.body += str + Environment.NewLine;
                    if (str.Contains(Constants.SDP_IN_Originator) || str.Contains(Constants.SDP_Out_Originator))
                    {
                        // Source is the text four characters after "IP4", to the end of the line.
                        string source = str.Substring(str.IndexOf("IP4") + 4);
                        sipMsg.source = source;
                        m_log.Debug("readSDPbody | SIP Message source: ", source);
                        AddCallIDHop(source, sipMsg.callID, ref CallIDDict);
                        string[] splitStr = null;
                        if (str.Contains(Constants.SDP_IN_Originator))
                        {
                            splitStr = getNextWord(str.Substring(str.IndexOf(Constants.SDP_IN_Originator) + Constants.SDP_IN_Originator.Length), ';').Split(':');
                        }
                        else if (str.Contains(Constants.SDP_Out_Originator))
                        {
                            splitStr = getNextWord(str.Substring(str.IndexOf(Constants.SDP_Out_Originator) + Constants.SDP_Out_Originator.Length), ';').Split(':');
                        }

                        CallIDClass callIdInstance = null;
                        if (CallIDDict.TryGetValue(sipMsg.callID, out callIdInstance))
                        {
                            if (sipMsg.body.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()) ||
                                sipMsg.body.Contains(Constants.SDP_Out_SDPOffer))
                            {
                                if (splitStr.Length > 1 && string.IsNullOrEmpty(callIdInstance.callSummary.caller))
                                {
                                    callIdInstance.callSummary.caller = splitStr[1];
                                }
                            }
                            else if (sipMsg.body.Contains(Constants.SDP_Out_SDPAnswer))
                            {
                                if (splitStr.Length > 1 && string.IsNullOrEmpty(callIdInstance.callSummary.callee))
                                {
                                    callIdInstance.callSummary.callee = splitStr[1];
                                }
                            }
                            else if (sipMsg.body.Contains(DVMediaCallOfferAnswerState.DVMCOAS_ProvisionalAnswerReady.ToString()))
                            {
                                // LocalTag starts true and is cleared at the first originator
                                // line, so that first line never names the callee.
                                if (!LocalTag && string.IsNullOrEmpty(callIdInstance.callSummary.callee) && splitStr.Length > 1)
                                {
                                    callIdInstance.callSummary.callee = splitStr[1];
                                }
                                LocalTag = false;
                            }

                        }
                    }
                    else if (str.Contains(Constants.SDP_IN_HasVideo))
                    {
                        sipMsg.hasVideo = str.Substring(str.IndexOf(Constants.SDP_IN_HasVideo) + Constants.SDP_IN_HasVideo.Length);
                    }
                    else if (str.Contains(Constants.SDP_IN_AudioMode))
                    {
                        sipMsg.audioMode = str.Substring(str.IndexOf(Constants.SDP_IN_AudioMode) + Constants.SDP_IN_AudioMode.Length);
                    }
                    else if (str.Contains(Constants.SDP_IN_VideoMode))
                    {
                        sipMsg.videoMode = str.Substring(str.IndexOf(Constants.SDP_IN_VideoMode) + Constants.SDP_IN_VideoMode.Length);
                    }
                    else if (str.Contains(Constants.SDP_Out_SDPAnswer))
                    {
                        sipMsg.sdptype = SDPType.SDPAnswer;
                        sipMsg.name = SDPType.SDPAnswer.ToString();
                    }
                    else if (str.Contains(Constants.SDP_Out_SDPOffer))
                    {
                        sipMsg.sdptype = SDPType.SDPOffer;
                        sipMsg.name = SDPType.SDPOffer.ToString();
                    }
                    else if (str.Contains(Constants.SDP_Out_Final))
                    {
                        sipMsg.final = str.Substring(str.IndexOf(Constants.SDP_Out_Final) + Constants.SDP_Out_Final.Length);
                    }
                    // Only one field is taken per line, in the order the checks appear.
                    continue;
                }
                return str;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the body from its '\n'-separated lines, keeping only the text after an SDP in
        /// or out debug marker. All other lines, such as the raw trigger lines, are dropped, and
        /// the result starts with two newlines.
        /// </summary>
        private static void SDPTrim(ref SDPMessage sipMsg)
        {
            string[] bodyParts = sipMsg.body.Split('\n');
            sipMsg.body = Environment.NewLine + Environment.NewLine;

            foreach (string Str in bodyParts)
            {
                if (Str.Contains(Constants.SDP_In_Debug))
                {
                    sipMsg.body += Str.Substring(Str.IndexOf(Constants.SDP_In_Debug) + Constants.SDP_In_Debug.Length);
                }
                else if (Str.Contains(Constants.SDP_Out_Debug))
                {
                    sipMsg.body += Str.Substring(Str.IndexOf(Constants.SDP_Out_Debug) + Constants.SDP_Out_Debug.Length);
                }
            }
        }

        /// <summary>
        /// When no OfferReady message already targets the answer's source, copies the first
        /// OfferReady message whose dest equals the fixed literal below. The copy keeps that
        /// message's body, source, time and file location, is aimed at the answer's source, and is
        /// inserted at index 3 of the call's list.
        /// </summary>
        private static void generateSDPOffer(SDPMessage sipMsgAnswer, ref Dictionary<string, CallIDClass> CallIDDict)
        {
            // search for offerreadycallid in the dictionary, get it's instance.
            CallIDClass callIdInstance = null;
            SDPMessage sipMsgOffer = null;
            bool offerFound = false;
            if (!CallIDDict.TryGetValue(sipMsgAnswer.callID, out callIdInstance))
            {
                return;
            }

            // search for OfferReady event
            if (callIdInstance.messagesList.Count(item => (item.offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()) && item.dest.Contains(sipMsgAnswer.source))) != 0)
            {
                // An offer already addressed to the answer's source means there is nothing to
                // copy.
                return;
            }

            foreach (SDPMessage sipMsg in callIdInstance.messagesList)
            {
                if (sipMsg.offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()) && sipMsg.dest == "0.0.0.0")
                {
                    // createEmptySIPMsg returns null for a sealed call, and then nothing is
                    // inserted.
                    sipMsgOffer = createEmptySIPMsg(sipMsgAnswer.callID, DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString(), ref CallIDDict, false);
                    if (sipMsgOffer == null)
                        return;

                    sipMsgOffer.body = sipMsg.body;
                    sipMsgOffer.source = sipMsg.source;
                    sipMsgOffer.time = sipMsg.time;
                    sipMsgOffer.dest = sipMsgAnswer.source;
                    sipMsgOffer.fileName = sipMsg.fileName;
                    sipMsgOffer.lineNo = sipMsg.lineNo;
                    offerFound = true;
                    break;
                }
            }

            if (offerFound)
            {
                // insert the created OfferReady event into the list
                callIdInstance.messagesList.Insert(3, sipMsgOffer);
                m_log.Debug("generateSDPOffer | Inserted ", DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString(), " with source: ", sipMsgOffer.source, "destination: ", sipMsgOffer.dest);
            }
        }

        /// <summary>
        /// Handles an incoming SDP entry for a call that must already exist. If the next line
        /// carries the remote tag or final marker, a message with no offer/answer state is created
        /// and its SDP body read. IPs, offers and the caller/callee device map are then updated,
        /// and the first line after the body is returned. Any other next line is consumed and null
        /// is returned.
        /// </summary>
        internal static string handleIncomingSDP(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            // Call ID is the rest of the trigger line after the marker.
            string callIDStr = line.Substring(line.IndexOf(Constants.SDP_Out_CallID) + Constants.SDP_Out_CallID.Length);

            CallIDClass callIdInst = null;
            if(!callIDDict.TryGetValue(callIDStr, out callIdInst))
            {
                m_log.Debug("handleIncomingSDP | callid: ", callIDStr, " not found in dictionary, serious one!");
                return null;
            }
            string nextLine = string.Empty;

            if ((nextLine = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (nextLine.Contains(Constants.SDP_Out_RemoteTag) || nextLine.Contains(Constants.SDP_Out_Final))
                {
                    // Created with an empty state, so the SDP type can come only from the Answer
                    // and Offer lines that readSDPbody sees.
                    SDPMessage sipMsgInst = createEmptySIPMsg(callIDStr, "", ref callIDDict);
                    if (sipMsgInst == null)
                        return null;
                    FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref sipMsgInst.fileName , ref sipMsgInst.lineNo);
                    sipMsgInst.time = getStringDateTime(ref nextLine);
                    sipMsgInst.body = line + Environment.NewLine + nextLine + Environment.NewLine;

                    if (nextLine.Contains(Constants.SDP_Out_Final))
                        sipMsgInst.final = nextLine.Substring(nextLine.IndexOf(Constants.SDP_Out_Final) + Constants.SDP_Out_Final.Length);

                    string innerNext = string.Empty;
                    innerNext = readSDPbody(ref sipMsgInst, ref callIDDict);

                    // Parse and set the local dst ip
                    sipMsgInst.dest = getCallIDLocalRemoteIP(ref sipMsgInst, ref callIDDict , IPType.LOCALIP);
                    
                    m_log.Debug("handleIncomingSDP | ----SDP----");
                    m_log.Debug(sipMsgInst.body);
                    if (sipMsgInst.body.Contains(Constants.SDP_Out_SDPAnswer) || sipMsgInst.body.Contains(Constants.SDP_Out_SDPOffer))
                    {
                        sipMsgInst.dest = getCallIDLocalRemoteIP(ref sipMsgInst,ref callIDDict , IPType.LOCALIP);
                    }

                    // An answer may produce a copied offer aimed at the answer's source; see
                    // generateSDPOffer.
                    if (sipMsgInst.body.Contains(Constants.SDP_Out_SDPAnswer))
                    {
                        generateSDPOffer(sipMsgInst, ref callIDDict);
                    }

                    // A final answer fixes the call's remote IP to its source. It removes the
                    // offer still holding the fixed destination; the copy made just above carries
                    // the answer's source instead, so it stays.
                    if (sipMsgInst.body.Contains(Constants.SDP_Out_Final_True) && sipMsgInst.body.Contains(Constants.SDP_Out_SDPAnswer))
                    {
                        //Parse and set the outer dest ip of the outgoing sip messages as the remote hop of answer
                        setCallIDLocalRemoteIP(ref sipMsgInst, ref callIDDict , IPType.REMOTEIP);
                        removeErroneousSDPOffer(ref sipMsgInst, ref callIDDict);

                        // Remote user tag is the text after RemoteTag up to '\r'; the summary uses
                        // it to pick the answering device.
                        callIdInst.remoteUserTag = getNextWord(sipMsgInst.body.Substring(sipMsgInst.body.IndexOf(Constants.RemoteTag) + Constants.RemoteTag.Length), '\r');
                    }

                    // An offer also sets the remote IP from its source.
                    if (sipMsgInst.body.Contains(Constants.SDP_Out_SDPOffer))
                    {
                        //Parse and set the outer dest ip of the outgoing sip messages as the remote hop of offer
                        setCallIDLocalRemoteIP(ref sipMsgInst, ref callIDDict , IPType.REMOTEIP);
                    }

                    // After trimming, the body holds only SDP text, which the tag and device
                    // searches below read.
                    SDPTrim(ref sipMsgInst);

                    // Extract the user@agent from caller or callee
                    if (sipMsgInst.body.Contains(Constants.RemoteTag))
                    {
                        string remoteTag = getNextWord(sipMsgInst.body.Substring(sipMsgInst.body.IndexOf(Constants.RemoteTag) + Constants.RemoteTag.Length), '\r');
                        string callerCalleeDevice = "";
                        if(sipMsgInst.body.Contains(Constants.SDP_I))
                        {
                            callerCalleeDevice = getNextWord(sipMsgInst.body.Substring(sipMsgInst.body.IndexOf(Constants.SDP_I) + Constants.SDP_I.Length), '\r');
                        }

                        // The first device seen per remote tag wins. The SDP session line is
                        // stored with the AVSR_C3_ME text replaced by Ctx_HDX_RTOP.
                        if(!callIdInst.callSummary.callerCalleeDevices.ContainsKey(remoteTag))
                        {
                            callerCalleeDevice= callerCalleeDevice.Replace(Constants.AVSR_C3_ME, Constants.Ctx_HDX_RTOP);
                            callIdInst.callSummary.callerCalleeDevices.Add(remoteTag, callerCalleeDevice);
                            m_log.Debug("handleIncomingSDP | adding (",remoteTag, ",",callerCalleeDevice,") to the callerCalleeDevices");
                        }
                    }

                    return innerNext;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes from the call the first OfferReady message whose dest contains the fixed literal
        /// below, if there is one.
        /// </summary>
        private static void removeErroneousSDPOffer(ref SDPMessage sipMsg, ref Dictionary<string, CallIDClass> CallIDDict)
        {
            CallIDClass callIDInst = null;
            SDPMessage sdpInst = null;
            bool offerFoundElsewhere = false;
            if (!CallIDDict.TryGetValue(sipMsg.callID, out callIDInst))
            {
                return;
            }

            foreach (SDPMessage sipMsgInst in callIDInst.messagesList)
            {
                if (sipMsgInst.offerAnswerState.Contains(DVMediaCallOfferAnswerState.DVMCOAS_OfferReady.ToString()) && sipMsgInst.dest.Contains("0.0.0.0"))
                {
                    offerFoundElsewhere = true;
                    sdpInst = sipMsgInst;
                    break;
                }
            }

            if (offerFoundElsewhere)
            {
                callIDInst.messagesList.Remove(sdpInst);
            }
        }

        /// <summary>
        /// Returns the call's stored local or remote IP, or an empty string when the call is
        /// unknown.
        /// </summary>
        private static string getCallIDLocalRemoteIP(ref SDPMessage sipMsg, ref Dictionary<string,CallIDClass> CallIDDict, IPType iptype)
        {
            CallIDClass callIDInstance = null;
            if (CallIDDict.TryGetValue(sipMsg.callID, out callIDInstance))
            {
                if (iptype == IPType.LOCALIP)
                    return callIDInstance.localIP;
                else if (iptype == IPType.REMOTEIP)
                    return callIDInstance.remoteIP;
            }
            m_log.Debug("getCallIDLocalRemoteIP | Invalid callid: ", sipMsg.callID, " source/destination not found, serious error!");
            return string.Empty;
        }

        /// <summary>
        /// Stores the message source as the call's local or remote IP and adds it as a hop.
        /// </summary>
        private static void setCallIDLocalRemoteIP(ref SDPMessage sipMsg, ref Dictionary<string, CallIDClass> CallIDDict, IPType iptype)
        {
            CallIDClass callIDInstance = null;
            if (CallIDDict.TryGetValue(sipMsg.callID, out callIDInstance))
            {
                if (iptype == IPType.LOCALIP)
                    callIDInstance.localIP = sipMsg.source;
                else if (iptype == IPType.REMOTEIP)
                    callIDInstance.remoteIP = sipMsg.source;

                if (callIDInstance.hopsHash.Add(sipMsg.source))
                {
                    m_log.Debug("setCallIDLocalRemoteIP | Added ", sipMsg.source, " to callid: ", sipMsg.callID, " hops list");
                }
            }
        }
        #endregion
        #region Lync Messages
        /// <summary>
        /// Reads one SIP message from fStream, not from FileParsing, and attaches it to its call
        /// when the Call-ID is known. The first line gives the timestamp (after '|' in its first
        /// word), the end tag (its second word) and the name. Lines up to the next one containing
        /// the end tag form the body, blank lines skipped, and the last Call-ID header wins. The
        /// message then updates hang-up user, call type, conference callee, declined status, device
        /// entries and the SIP error list.
        /// </summary>
        internal static string handleLyncMessages(ref string line, ref StreamReader fStream)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;
            // Direction is IN when the trigger line has the received marker, and OUT otherwise.
            string in_out = line.Contains(Constants.Lync_Info_Data_Received) ? Constants.Lync_SIP_IN : Constants.Lync_SIP_OUT;
            // If input ends right after the trigger, nothing is recorded.
            if ((line = fStream.ReadLine()) == null)
                return null;
            string[] firstLine = line.Split(' ');
            if (firstLine.Length <= 1)
            {
                m_log.Debug("handleLyncMessages | Parsing error, no words found, serious one!");
                return null;
            }
            string endTag = firstLine[1];
            string body = Environment.NewLine + "\t" + line.Substring(line.IndexOf(Constants.Lync_Info) + Constants.Lync_Info.Length) + Environment.NewLine;
            string callid = string.Empty;
            string name = line.Substring(line.IndexOf(Constants.Lync_Info) + Constants.Lync_Info.Length);
            string[] split = firstLine[0].Split('|');
            string timestamp = split.Length > 1 ? split[1] : "";
            int loc = 0;
            while ((line = fStream.ReadLine()) != null)
            {
                if (line.Contains(endTag))
                    break;
                if (line.Length != 0)
                {
                    body += "\t" + line + Environment.NewLine;
                }
                if ((loc = line.IndexOf(Constants.Lync_CallID, StringComparison.OrdinalIgnoreCase)) >= 0)
                {
                    // Call ID is the text after the header name, to the end of the line.
                    callid = line.Substring(loc + Constants.Lync_CallID.Length);
                }
            }

            CallIDClass callIdInstance = null;
            // Messages whose call ID is not already in callIDDict are dropped.
            if (callIDDict.TryGetValue(callid, out callIdInstance))
            {
                LyncSIPMessage sipMsg = new LyncSIPMessage();
                sipMsg.body = body;
                sipMsg.callid = callid;
                sipMsg.in_out = in_out;
                sipMsg.name = name;
                sipMsg.time = timestamp;

                callIdInstance.lyncMessagesList.Add(sipMsg);
                m_log.Debug("handleLyncMessages | Added ", sipMsg.name, " to lyncMessagesList");

                // A BYE identifies who hung up. On an outbound call, an incoming BYE means the
                // callee hung up and an outgoing one means the caller; an inbound call swaps the
                // two.
                if (body.StartsWith(Constants.Lync_Bye, StringComparison.OrdinalIgnoreCase))
                {
                    if(callIdInstance.bound.Contains(Constants.Outbound))
                    {
                        if (in_out.Contains(Constants.Lync_SIP_IN))
                        {
                            callIdInstance.hungUpUser = callIdInstance.callSummary.callee;
                        }
                        else if(in_out.Contains(Constants.Lync_SIP_OUT))
                        {
                            callIdInstance.hungUpUser = callIdInstance.callSummary.caller;
                        }
                    }else if(callIdInstance.bound.Contains(Constants.Inbound))
                    {
                        if (in_out.Contains(Constants.Lync_SIP_IN))
                        {
                            callIdInstance.hungUpUser = callIdInstance.callSummary.caller;
                        }
                        else if (in_out.Contains(Constants.Lync_SIP_OUT))
                        {
                            callIdInstance.hungUpUser = callIdInstance.callSummary.callee;
                        }
                    }
                }

                // Conference XML or opaque parameters anywhere in the body mark the call as a
                // conference.
                if(body.IndexOf(Constants.Lync_Conf_Applicationxml, StringComparison.OrdinalIgnoreCase) >= 0 || body.IndexOf(Constants.Lync_Conf_Opaque, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    callIdInstance.callSummary.callType = Constants.Conference;
                }

                // In a conference, an OK response's Server header names the conferencing server,
                // which is stored as callee.
                if(callIdInstance.callSummary.callType == Constants.Conference && body.StartsWith(Constants.Lync_OK))
                {
                    int position = body.IndexOf(Constants.Lync_Server, StringComparison.OrdinalIgnoreCase);
                    if (position >= 0)
                    {
                        callIdInstance.callSummary.callee = getNextWord(body.Substring(position + Constants.Lync_Server.Length), '\r');
                    }
                }

                if(body.StartsWith(Constants.Lync_Decline, StringComparison.OrdinalIgnoreCase))
                {
                    callIdInstance.callAnswerStatus = Constants.Declined;
                }

                // For an incoming INVITE on an inbound call, the From tag becomes the remote user
                // tag. The caller's device entry is then built once per tag from User-Agent and
                // the SDP session line. With both present it is agent + using_string + device,
                // with one present that one is used, and with none nothing is added.
                if (callIdInstance.bound.Contains(Constants.Inbound) && in_out.Contains(Constants.Lync_SIP_IN) && body.StartsWith(Constants.Lync_Invite, StringComparison.OrdinalIgnoreCase))
                {
                    int position = body.IndexOf(Constants.Lync_From, StringComparison.OrdinalIgnoreCase);
                    if(position >= 0)
                    {
                        string fromStr = getNextWord(body.Substring(position), '\r');
                        string fromTag = string.Empty;
                        foreach(string fsstr in fromStr.Split(';'))
                        {
                            if(fsstr.IndexOf(Constants.Lync_Tag, StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                fromTag = fsstr.Substring(fsstr.IndexOf(Constants.Lync_Tag, StringComparison.OrdinalIgnoreCase) + Constants.Lync_Tag.Length);
                                break;
                            }
                        }

                        if(!string.IsNullOrEmpty(fromTag))
                        {
                            callIdInstance.remoteUserTag = fromTag;
                            if (!callIdInstance.callSummary.callerCalleeDevices.ContainsKey(fromTag))
                            {
                                string callerUserAgent = string.Empty;
                                string callerDeviceName = string.Empty;
                                string callerCalleeDevice = string.Empty;

                                position = body.IndexOf(Constants.Lync_UserAgent, StringComparison.OrdinalIgnoreCase);
                                if(position >= 0)
                                {
                                    callerUserAgent = getNextWord(body.Substring(position + Constants.Lync_UserAgent.Length), '\n');
                                }

                                position = body.IndexOf(Constants.SDP_I, StringComparison.OrdinalIgnoreCase);
                                if (position >= 0)
                                {
                                    callerDeviceName = getNextWord(body.Substring(position + Constants.SDP_I.Length), '\n');
                                }

                                if(callerDeviceName.Length > 0 && callerUserAgent.Length > 0)
                                {
                                    if (callerDeviceName.Contains(Constants.AVSR_C3_ME))
                                    {
                                        callerDeviceName = callerDeviceName.Replace(Constants.AVSR_C3_ME, Constants.Ctx_HDX_RTOP);                                            
                                    }
                                    callerCalleeDevice = callerUserAgent + Constants.using_string + callerDeviceName;
                                }
                                else
                                {
                                    callerCalleeDevice = callerDeviceName.Length > 0 ? callerDeviceName : (callerUserAgent.Length > 0 ? callerUserAgent : "");
                                }

                                if(callerCalleeDevice.Length > 0)
                                {
                                    callIdInstance.callSummary.callerCalleeDevices[fromTag] = callerCalleeDevice;
                                    m_log.Debug("handleLyncMessages | Adding (", fromTag, ",", callerCalleeDevice, ") to the callerCalleeDevices");
                                }
                            }
                        }
                    }
                }

                // For an incoming message on an outbound call, the To tag selects an existing
                // device entry, and the callee agent comes from User-Agent, or from Server if that
                // is missing. If the entry lacks the agent, it is updated: an entry containing
                // Ctx_HDX_RTOP keeps its text after the agent, and any other entry is replaced by
                // the agent. Agents starting with Lync_SIP_http, and tags without an entry, are
                // left alone.
                if(callIdInstance.bound.Contains(Constants.Outbound) && in_out.Contains(Constants.Lync_SIP_IN) && body.IndexOf(Constants.Lync_To, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string toTag = string.Empty;
                    string calleeDeviceName = string.Empty;
                    string calleeUserAgent = string.Empty;
                    string toStr = getNextWord(body.Substring(body.IndexOf(Constants.Lync_To, StringComparison.OrdinalIgnoreCase)), '\r');
                    foreach (string tsstr in toStr.Split(';'))
                    {
                        if (tsstr.IndexOf(Constants.Lync_Tag, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            toTag = tsstr.Substring(tsstr.IndexOf(Constants.Lync_Tag, StringComparison.OrdinalIgnoreCase) + Constants.Lync_Tag.Length);
                            break;
                        }
                    }

                    if(!string.IsNullOrEmpty(toTag))
                    {
                        int position = body.IndexOf(Constants.Lync_UserAgent, StringComparison.OrdinalIgnoreCase);
                        if (position >= 0)
                        {
                            calleeUserAgent = getNextWord(body.Substring(position + Constants.Lync_UserAgent.Length), '\r');
                        }

                        if(string.IsNullOrEmpty(calleeUserAgent))
                        { 
                            position = body.IndexOf(Constants.Lync_Server, StringComparison.OrdinalIgnoreCase);
                            if (position >= 0)
                            {
                                calleeUserAgent = getNextWord(body.Substring(position + Constants.Lync_Server.Length), '\r');
                            }
                        }

                        // An empty agent or one starting with Lync_SIP_http leaves the device map
                        // unchanged.
                        if(!calleeUserAgent.StartsWith(Constants.Lync_SIP_http, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(calleeUserAgent))
                        {
                            // parsing specific to this event, where the destination/callee agent must be considered.
                            string oldUserAgent = string.Empty;
                            if (callIdInstance.callSummary.callerCalleeDevices.TryGetValue(toTag, out oldUserAgent) && !oldUserAgent.Contains(calleeUserAgent))
                            {
                                string callerCalleeDevice = string.Empty;
                                if(oldUserAgent.Length > 0 && oldUserAgent.Contains(Constants.Ctx_HDX_RTOP))
                                {
                                    callerCalleeDevice = calleeUserAgent + Constants.using_string + oldUserAgent;
                                }
                                else
                                {
                                    callerCalleeDevice = calleeUserAgent;
                                }

                                callIdInstance.callSummary.callerCalleeDevices[toTag] = callerCalleeDevice;
                                m_log.Debug("handleLyncMessages | updating (", toTag, ",", callerCalleeDevice, ") to the callerCalleeDevices");
                            }
                        }
                    }
                }

                string finalStatus = string.Empty;
                // A name containing any listed SIP error or Cancel, or a body containing any
                // listed diagnostic error, records the name plus every body line that carries a
                // reason header.
                if (Constants.SIPErrors.Any(w => name.Contains(w)) || name.IndexOf(Constants.Cancel) >= 0 || Constants.MSDiagnosticErrors.Any(w => body.IndexOf(w) >= 0))
                {
                    finalStatus += name + Environment.NewLine;
                    foreach (string str in body.Split('\n'))
                    {
                        if (str.IndexOf(Constants.Lync_SIP_Reason) >= 0 || str.IndexOf(Constants.Lync_SIP_Reason2) >= 0)
                        {
                            finalStatus += str + Environment.NewLine;
                        }
                    }
                    callIdInstance.lyncSIPErrorAndReasons.Add(finalStatus);
                }
            }
            return null;
        }

        /// <summary>
        /// Final pass over every call after parsing. Fills caller and callee from the first INVITE
        /// in the SIP messages when they are still empty, and the host application version from the
        /// first outgoing message with a User-Agent header. It then sets the final status and
        /// builds the summary text.
        /// </summary>
        internal static void FillSummaryPaneForEachCallID()
        {
            foreach(var key_Val in fileData.callIDDict)
            {
                var callIDInst = key_Val.Value;
                if (callIDInst == null)
                {
                    m_log.Debug("FillSummaryPaneForEachCallID | null callid found, continuing");
                    continue;
                }

                m_log.Debug("FillSummaryPaneForEachCallID | Filling summary for callid:", callIDInst.callIDStr);
                foreach (LyncSIPMessage sipMsg in callIDInst.lyncMessagesList)
                {
                    if (sipMsg.body.StartsWith(Constants.Lync_Invite))
                    {
                        if (string.IsNullOrEmpty(callIDInst.callSummary.caller))
                        {
                            string caller = sipMsg.body.Substring(sipMsg.body.IndexOf(Constants.Lync_From) + Constants.Lync_From.Length);
                            // From and To values in angle-bracket form keep the text inside the
                            // brackets up to ';', so " <sip:user@host>;tag=1" gives
                            // "sip:user@host". Otherwise the text up to ';' is taken as it is.
                            if(caller.StartsWith(" <"))
                            {
                                callIDInst.callSummary.caller = getNextWord(getNextWord(caller.Substring(2), '>'), ';');
                            }
                            else
                            {
                                callIDInst.callSummary.caller = getNextWord(caller, ';');
                            }
                        }
                        if (string.IsNullOrEmpty(callIDInst.callSummary.callee))
                        {
                            string callee = sipMsg.body.Substring(sipMsg.body.IndexOf(Constants.Lync_To) + Constants.Lync_To.Length);
                            if (callee.StartsWith(" <"))
                            {
                                callIDInst.callSummary.callee = getNextWord(getNextWord(callee.Substring(2), '>'), ';');
                            }
                            else
                            {
                                callIDInst.callSummary.callee = getNextWord(callee, ';');
                            }
                        }
                    }

                    if (sipMsg.in_out.Contains("OUT") && string.IsNullOrEmpty(callIDInst.callSummary.SfBVersion))
                    {
                        if(sipMsg.body.Contains(Constants.Lync_UserAgent) || sipMsg.body.Contains(Constants.Lync_USERAGENT))
                        {
                            // The header is located case-insensitively, while the presence check
                            // above tries two exact spellings.
                            callIDInst.callSummary.SfBVersion = getNextWord(sipMsg.body.Substring(sipMsg.body.IndexOf(Constants.Lync_UserAgent, StringComparison.OrdinalIgnoreCase) + Constants.Lync_UserAgent.Length), '\n');
                        }
                    }
                }

                // A failed status takes precedence over the answer status.
                if (callIDInst.status.Contains(Constants.Failed))
                {
                    callIDInst.callSummary.finalStatus = Constants.Failed;
                }
                else
                {
                    callIDInst.callSummary.finalStatus = callIDInst.callAnswerStatus;
                }

                constructCallIDSummaryDetail(ref callIDInst);
            }
        }

        /// <summary>
        /// Builds the readable call description. Calls whose connector version starts with "1" get
        /// an empty summary and final status. Conference calls describe joining and the server, and
        /// P2P calls describe direction, participants, devices and outcome. Other call types get
        /// only the closing notes about unoptimized connections, a missing SIP log and observed SIP
        /// errors.
        /// </summary>
        private static void constructCallIDSummaryDetail(ref CallIDClass callIDInst)
        {
            if (callIDInst.callSummary.connectorVer.StartsWith("1"))
            {
                callIDInst.callSummary.summaryDescription = "";
                callIDInst.callSummary.finalStatus = "";
                return;
            }
            m_log.Debug("constructCallIDSummaryDetail | Construct summary detail for callid:", callIDInst.callIDStr);
            string summaryDescription = Environment.NewLine;
            if (callIDInst.callSummary.callType == Constants.Conference)
            {
                if (callIDInst.callAnswerStatus == Constants.Answered)
                {
                    summaryDescription += callIDInst.callSummary.caller + " joined a conference." + Environment.NewLine;
                    if (!string.IsNullOrEmpty(callIDInst.callSummary.callDuration))
                    {
                        summaryDescription += "Conference went through for " + callIDInst.callSummary.callDuration + "." + Environment.NewLine;
                    }
                }
                else if (callIDInst.callAnswerStatus == Constants.Unanswered)
                {
                    summaryDescription += callIDInst.callSummary.caller + " did not join conference." + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(callIDInst.callSummary.callee))
                {
                    summaryDescription += callIDInst.callSummary.callee + " was used as a conferencing server." + Environment.NewLine;
                }
            }
            else if (callIDInst.callSummary.callType == Constants.P2P)
            {
                if (callIDInst.bound.Contains(Constants.Outbound))
                {
                    // One hop or none means the offer never reached another endpoint.
                    if (callIDInst.hopsHash.Count <= 1)
                    {
                        summaryDescription += "SDP offer created but never sent.";
                    }
                    else
                    {
                        summaryDescription += callIDInst.callSummary.caller + " made a call";
                        if (callIDInst.callSummary.callee.Length != 0)
                        {
                            summaryDescription += " to " + callIDInst.callSummary.callee + "." + Environment.NewLine;
                            // to add the logged in devices info
                            if (callIDInst.callSummary.callerCalleeDevices.Count > 0)
                            {
                                string devices = string.Empty;
                                // Devices are numbered from 1 in dictionary order. answeredFrom is
                                // the number of the entry whose tag matches remoteUserTag, or 0
                                // when none does; two devices with the second matching give ",
                                // answered from (2).".
                                int idx = 0;
                                int answeredFrom = 0;
                                foreach(var deviceInfo in callIDInst.callSummary.callerCalleeDevices)
                                {
                                    idx++;
                                    if(deviceInfo.Key == callIDInst.remoteUserTag)
                                    {
                                        answeredFrom = idx;
                                    }
                                    // Each entry reads "(n) device [Device Tag: tag], " on its own
                                    // line.
                                    devices += "(" + idx.ToString() + ") " + deviceInfo.Value + " [Device Tag: " + deviceInfo.Key + "], " + Environment.NewLine;
                                }
                                if (devices.Length > 0)
                                {
                                    summaryDescription += callIDInst.callSummary.callee + " logged in from " + Environment.NewLine;
                                    summaryDescription += devices;
                                    summaryDescription += "devices";

                                }
                                if (callIDInst.callAnswerStatus == Constants.Answered)
                                {
                                    // With a single device the answering device is implied, so a
                                    // plain sentence is used.
                                    if (callIDInst.callSummary.callerCalleeDevices.Count == 1 || (string.IsNullOrEmpty(devices)))
                                    {
                                        summaryDescription += "." + Environment.NewLine;
                                        summaryDescription += "Call was answered." + Environment.NewLine;
                                    }
                                    else
                                    {
                                        summaryDescription += ", answered from (" + answeredFrom.ToString() + ")." + Environment.NewLine;
                                    }
                                }
                                else
                                {
                                    summaryDescription += "." + Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            summaryDescription += "." + Environment.NewLine;
                        }
                    }
                }                
                else if (callIDInst.bound.Contains(Constants.Inbound))
                {
                    summaryDescription += callIDInst.callSummary.callee + " received a call";
                    if (callIDInst.callSummary.caller.Length != 0)
                    {
                        summaryDescription += " from " + callIDInst.callSummary.caller + "." + Environment.NewLine;
                        // The caller's device line is added only when the remote user tag has a
                        // device entry.
                        if (callIDInst.callSummary.callerCalleeDevices.Count > 0 && callIDInst.callSummary.callerCalleeDevices.ContainsKey(callIDInst.remoteUserTag))
                        {
                            summaryDescription += callIDInst.callSummary.caller + " logged in from " + callIDInst.callSummary.callerCalleeDevices[callIDInst.remoteUserTag] + " device." + Environment.NewLine;
                        }

                        if (callIDInst.callAnswerStatus == Constants.Answered)
                        {
                            summaryDescription += "Call was answered." + Environment.NewLine;
                        }
                    }
                    else
                    {
                        summaryDescription += "." + Environment.NewLine;
                    }
                }
                else
                {
                    // A call with no direction is marked invalid, which also suppresses the
                    // not-answered line below.
                    callIDInst.bound = Constants.Invalid_Bound;
                    summaryDescription += "Invalid Call ID." + Environment.NewLine;
                }

                // Only the first matching outcome line is written, checked in this order: failed,
                // not answered (which needs more than one hop), declined, answered.
                if (callIDInst.status.Contains(Constants.Failed))
                {
                    summaryDescription += "Call failed";
                    if (callIDInst.failedReasons.Length != 0)
                    {
                        summaryDescription += " due to " + callIDInst.failedReasons;
                    }
                    summaryDescription += "." + Environment.NewLine;
                }
                else if (callIDInst.callAnswerStatus == Constants.Unanswered && !callIDInst.bound.Contains(Constants.Invalid_Bound) && callIDInst.hopsHash.Count > 1)
                {
                    summaryDescription += "Call was not answered." + Environment.NewLine;
                }
                else if (callIDInst.callAnswerStatus == Constants.Declined)
                {
                    summaryDescription += "Call was declined by " + callIDInst.callSummary.callee + Environment.NewLine;
                }
                else if (callIDInst.callAnswerStatus == Constants.Answered)
                {
                    if (!string.IsNullOrEmpty(callIDInst.callSummary.callDuration))
                    {
                        summaryDescription += "Call went through for " + callIDInst.callSummary.callDuration + "." + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(callIDInst.hungUpUser))
                    {
                        summaryDescription += "Later call was hung up by " + callIDInst.hungUpUser + "." + Environment.NewLine;
                    }
                }
            }
            // These closing notes are added for every call type, P2P or not.
            if (callIDInst.callSummary.connectionStatus.Contains(Constants.UnOptimized))
            {
                summaryDescription += Environment.NewLine + "Please note the connection is Unoptimized!" + Environment.NewLine;
            }
            if (callIDInst.lyncMessagesList.Count == 0)
            {
                summaryDescription += Environment.NewLine + "Please load .UccApilog to get more details." + Environment.NewLine;
            }
            if (callIDInst.lyncSIPErrorAndReasons.Count > 0)
            {
                summaryDescription += Environment.NewLine + "Some of the SIP errors Observed:" + Environment.NewLine;
                foreach (string reason in callIDInst.lyncSIPErrorAndReasons)
                {
                    summaryDescription += reason + Environment.NewLine;
                }
                summaryDescription += "Click on 'View SIP Messages' button to see detailed information." + Environment.NewLine;
            }
            callIDInst.callSummary.summaryDescription = summaryDescription;
        }

        private static bool getCalleeLoggedInDevices(ref CallIDClass callIDInst , ref string devices)
        {
            bool foundOne = false;
            if (callIDInst.lyncMessagesList.Count == 0)
            {
                // Go through the SIPAnswer Const.SDP_I = (v3:) a=charset DeviceName
                foreach (SDPMessage sipMsg in callIDInst.messagesList)
                {
                    if (sipMsg.name.Contains(SDPType.SDPAnswer.ToString()))
                    {
                        if (sipMsg.body.Contains(Constants.SDP_I))
                        {
                            string deviceName = getNextWord(sipMsg.body.Substring(sipMsg.body.IndexOf(Constants.SDP_I) + Constants.SDP_I.Length), '\n');
                        }
                    }
                }

            }
            return foundOne;
        }
        #endregion

        /// <summary>
        /// Reads session version lines into the g* fields, with the first matching marker deciding
        /// which field is set. A line with none of the four markers is taken as the combined form.
        /// There the connector version is the rest after RTC_Version plus one character, and the ME
        /// version is " " followed by the second word after RTME_Version plus one character, so "A
        /// B C" gives " B".
        /// </summary>
        internal static string handleVersion2(ref string line)
        {
            if (line.Contains(Constants.RMEP_RTC_OS))
            {
                gVDAOS = line.Substring(line.IndexOf(Constants.RMEP_RTC_OS) + Constants.RMEP_RTC_OS.Length);
            }
            else if (line.Contains(Constants.RMEP_RTC_Host_Application))
            {
                gSfbVersion = line.Substring(line.IndexOf(Constants.RMEP_RTC_Host_Application) + Constants.RMEP_RTC_Host_Application.Length);
            }
            else if(line.Contains(Constants.RMEP_RTC_Version))
            {
                gConnectorVer = line.Substring(line.IndexOf(Constants.RMEP_RTC_Version) + Constants.RMEP_RTC_Version.Length);
            }
            else if(line.Contains(Constants.RMEP_ME_Version))
            {
                gMEVersion = line.Substring(line.IndexOf(Constants.RMEP_ME_Version) + Constants.RMEP_ME_Version.Length);
            }
            else
            {
                gConnectorVer = line.Substring(line.IndexOf(Constants.RTC_Version) + Constants.RTC_Version.Length + 1);
                string[] words = line.Substring(line.IndexOf(Constants.RTME_Version) + Constants.RTME_Version.Length + 1).Split(' ');
                if (words.Length >= 2)
                {
                    gMEVersion = " " + words[1];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds gClientOS from an OS name line and the lines after it. The name is the text after
        /// the marker up to '&lt;'. Each following line adds, on a new line, its third piece when
        /// split at every '&lt;' and '&gt;', so "&lt;a&gt;b&lt;c&gt;" adds "b". A screen resolution
        /// or system environment line ends the block and commits the text; that line is consumed,
        /// not returned. At end of input gClientOS is left unchanged.
        /// </summary>
        internal static string handleClientOSName(ref string line)
        {
            Dictionary<string, CallIDClass> callIDDict = fileData.callIDDict;

            string clientOS = string.Empty;
            if (line.Contains(Constants.RMEP_Message_IN_Debug_OSName))
            {
                clientOS = getNextWord(line.Substring(line.IndexOf(Constants.RMEP_Message_IN_Debug_OSName) + Constants.RMEP_Message_IN_Debug_OSName.Length), '<');
            }
            else if (line.Contains(Constants.App_ME_Engine_Info_OSName))
            {
                clientOS = getNextWord(line.Substring(line.IndexOf(Constants.App_ME_Engine_Info_OSName) + Constants.App_ME_Engine_Info_OSName.Length), '<');
            }

            string[] retVal = null;
            char[] separators = new char[] { '<', '>' };
            while ((line = FileParsing.fileParsingInstance.GetNextLine(true)) != null)
            {
                if (line.Contains(Constants.ScreenResolution) || line.Contains(Constants.SystemEnvironment))
                {
                    gClientOS = clientOS;
                    return null;
                }

                retVal = line.Split(separators);
                // Lines with fewer than three pieces add nothing.
                if (retVal.Length > 2)
                {
                    clientOS += Environment.NewLine + retVal[2];
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the per-connection values so that calls after a disconnect do not inherit them.
        /// Connector version, VDA OS, host application version and fallback mode are kept.
        /// </summary>
        internal static string handleTerminalDisconn()
        {
            gMEVersion = string.Empty;
            gClientOS = string.Empty;
            gConnectionStatus = string.Empty;
            gQoeEndpointLine = string.Empty;
            return null;
        }

        /// <summary>
        /// Sets the connection status when either marker is present, leaving it unchanged
        /// otherwise. In both cases the stored endpoint QoE line is dropped.
        /// </summary>
        internal static string handleConnectionStatus(ref string line)
        {
            if (line.Contains(Constants.LocalRMEPConnection_Debug_Connect))
            {
                gConnectionStatus = Constants.UnOptimized;
            }
            else if (line.Contains(Constants.RemoteRMEP_VirtualChannelQuery_Succeeded))
            {
                gConnectionStatus = Constants.Optimized;
            }
            gQoeEndpointLine = string.Empty;
            return null;
        }

        /// <summary>
        /// Attaches three log lines, joined with newlines in the order errLine3, errLine2,
        /// errLine1, to the current call as one error/warning entry. The entry is stamped with the
        /// current file and line, and nothing is stored when no current call is found in
        /// callIDDict.
        /// </summary>
        internal static string handleLOPErrorsWarnings(ref string errLine3, ref string errLine2, ref string errLine1)
        {
            if (currentCallID == null)
            {
                return null;
            }
            
            CallIDClass callIDClass = null;
            if (!Texthandlers.fileData.callIDDict.TryGetValue(currentCallID, out callIDClass))
            {
                return null;
            }
            ErrorWarningClass errorWarningInst = new ErrorWarningClass(errLine3 + Environment.NewLine + errLine2 + Environment.NewLine + errLine1 + Environment.NewLine);
            FileParsing.fileParsingInstance.GetCurrentFileAndLine(ref errorWarningInst.fileName , ref errorWarningInst.lineNo);
            callIDClass.errWarList.Add(errorWarningInst);
            return null;
        }

        /// <summary>
        /// Applies a QoE XML line to the named call. The marker decides the payload: audio lines
        /// set bAudio, while video and endpoint lines leave it false. The XML is walked node by
        /// node: leaf elements are read with ReadElementContentAsString, which moves past them,
        /// while containers set state flags and step inside. Any exception, such as malformed XML,
        /// is logged and swallowed, and values set before it remain.
        /// </summary>
        internal static string handleQoeXmlLine(string QoeXmlMediaLine, ref string callIDName, ref Dictionary<string, CallIDClass> callIDDict)
        {
            try
            {
                bool bInbound = false;
                bool bAudio = false;
                bool bLocal = false , iscapdev=false , isrendev=false;
                string value = string.Empty;
                string name = string.Empty;
                string streamID = string.Empty;
                if (QoeXmlMediaLine.Contains(Constants.QoeXmlAudioMediaLine))
                {
                    QoeXmlMediaLine = QoeXmlMediaLine.Substring(QoeXmlMediaLine.IndexOf(Constants.QoeXmlAudioMediaLine) + Constants.QoeXmlAudioMediaLine.Length);
                    bAudio = true;
                }
                else if (QoeXmlMediaLine.Contains(Constants.QoeXmlVideoMediaLine))
                {
                    QoeXmlMediaLine = QoeXmlMediaLine.Substring(QoeXmlMediaLine.IndexOf(Constants.QoeXmlVideoMediaLine) + Constants.QoeXmlVideoMediaLine.Length);
                    bAudio = false;
                }
                else if (QoeXmlMediaLine.Contains(Constants.QoeXmlEndpointLine))
                {
                    QoeXmlMediaLine = QoeXmlMediaLine.Substring(QoeXmlMediaLine.IndexOf(Constants.QoeXmlEndpointLine) + Constants.QoeXmlEndpointLine.Length);
                }
                else
                {
                    m_log.Debug("handleQoeXmlLine | QoeMediaLine:", QoeXmlMediaLine, "neither audio nor video found, returning");
                    return null;
                }
                m_log.Debug("handleQoeXmlLine | ", QoeXmlMediaLine);

                // An empty payload after the marker, or no call name, stops here before any data
                // is set.
                if (string.IsNullOrEmpty(callIDName) || string.IsNullOrEmpty(QoeXmlMediaLine))
                {
                    m_log.Debug("handleQoeXmlLine | Cannot find currentCallID, serious parsing error!");
                    return null;
                }

                CallIDClass callIDInst = null;
                if (!callIDDict.TryGetValue(callIDName, out callIDInst))
                {
                    m_log.Debug("handleQoeXmlLine | Cannot find currentCallID instance in dictionary, serious parsing error!");
                    return null;
                }

                // Marked valid before parsing, so a call whose XML fails to parse still counts as
                // having QoE data.
                callIDInst.callQoe.valid = true;
                // The XML is read in memory from the line text.
                using (XmlReader reader = XmlReader.Create(new StringReader(QoeXmlMediaLine)))
                {
                    reader.Read();
                    // Closing tags report the same Name as their opening tag, so container cases
                    // also run at each end tag and re-set their flags.
                    while (!reader.EOF)
                    {
                        switch (reader.Name)
                        {
                            case "Security":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.securityAudio = value;
                                else
                                    callIDInst.callQoe.securityVideo = value;
                                break;
                            case "Transport":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.transportAudio = value;
                                else
                                    callIDInst.callQoe.transportVideo = value;
                                break;
                            // IPAddr, Port and the local-only fields go to the local side from
                            // here until a RemoteAddr element. For example,
                            // <LocalAddr><IPAddr>A</IPAddr><Port>5000</Port></LocalAddr> sets
                            // local address A and local port 5000.
                            case "LocalAddr":
                                bLocal = true;
                                reader.Read();
                                break;
                            case "CaptureDev":
                                {
                                    iscapdev = true;
                                    isrendev = false;
                                    reader.Read();
                                }
                                break;
                            case "RenderDev":
                                {
                                    isrendev = true;
                                    iscapdev = false;
                                    reader.Read();
                                }
                                break;
                            // The next Name after a CaptureDev or RenderDev element is that
                            // device's name; for video, only the capture device is stored.
                            case "Name":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (iscapdev == true)
                                    {
                                        callIDInst.callQoe.CaptureDeviceAudio = value;
                                        iscapdev = false;
                                    }
                                    if (isrendev==true)
                                    {
                                        callIDInst.callQoe.RenderDeviceAudio = value;
                                        isrendev = false;
                                    }
                                }
                                else
                                {
                                    if (iscapdev == true)
                                    {
                                        callIDInst.callQoe.CaptureDeviceVideo = value;
                                        iscapdev = false;
                                    }
                                }
                                break;
                            case "NetworkConnection":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.NetworkConnectionAudio = value;
                                else
                                    callIDInst.callQoe.NetworkConnectionVideo = value;
                                break;
                            case "v3:SendCodecTypes":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.SendCodecTypes = value;
                                break;
                            case "IPAddr":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.localIpAddressAudio = value;
                                    else
                                        callIDInst.callQoe.remoteIpAddressAudio = value;
                                }
                                else
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.localIpAddressVideo = value;
                                    else
                                        callIDInst.callQoe.remoteIpAddressVideo = value;
                                }
                                break;
                            case "SubnetMask":
                            case "v2:SubnetMask":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.SubnetMaskAudio = value;
                                }
                                else
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.SubnetMaskVideo = value;
                                }
                                break;
                            case "MACAddr":
                            case "v2:MACAddr":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.MACAddrAudio = value;
                                }
                                else
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.MACAddrVideo = value;
                                }
                                break;
                            case "Port":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.localPortAudio = value;
                                    else
                                        callIDInst.callQoe.remotePortAudio = value;
                                }
                                else
                                {
                                    if (bLocal)
                                        callIDInst.callQoe.localPortVideo = value;
                                    else
                                        callIDInst.callQoe.remotePortVideo = value;
                                }
                                break;
                            case "RemoteAddr":
                                bLocal = false;
                                reader.Read();
                                break;
                            case "Offerer":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.offererAudio = value;
                                else
                                    callIDInst.callQoe.offererVideo = value;
                                break;
                            case "MidCallReport":
                            case "v3:MidCallReport":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.midCallReportAudio = value;
                                else
                                    callIDInst.callQoe.midCallReportVideo = value;
                                break;
                            case "Ice":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.iceAudio = value;
                                else
                                    callIDInst.callQoe.iceVideo = value;
                                break;
                            case "IceWarningFlags":
                                value = reader.ReadElementContentAsString();
                                value = getIceWarningsFlagString(value);
                                if (bAudio)
                                    callIDInst.callQoe.iceWarningFlagsAudio = value;
                                else
                                    callIDInst.callQoe.iceWarningFlagsVideo = value;
                                break;
                            // Sets stream direction for the fields inside, which stays until an
                            // OutboundStream element. Only the first attribute is checked for the
                            // stream ID, and the flag changes only when it matches.
                            case "InboundStream":
                                {
                                    reader.MoveToFirstAttribute();
                                    if (reader.Name == Constants.Stream_ID)
                                    {
                                        streamID = reader.Value;
                                        if (bAudio)
                                            callIDInst.callQoe.inAudioStreamID = streamID;
                                        else
                                            callIDInst.callQoe.inVideoStreamID = streamID;
                                        bInbound = true;
                                    };
                                    reader.Read();
                                    break;
                                }
                            case "InterArrival":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inAudioJitterInterArrival = value;
                                    else
                                        callIDInst.callQoe.outAudioJitterInterArrival = value;
                                }
                                else
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoJitterInterArrival = value;
                                    else
                                        callIDInst.callQoe.outVideoJitterInterArrival = value;
                                }
                                break;
                            case "InterArrivalMax":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inAudioJitterInterArrivalMax = value;
                                    else
                                        callIDInst.callQoe.outAudioJitterInterArrivalMax = value;
                                }
                                else
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoJitterInterArrivalMax = value;
                                    else
                                        callIDInst.callQoe.outVideoJitterInterArrivalMax = value;
                                }
                                break;
                            case "InterArrivalSD":
                            case "v3:InterArrivalSD":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inAudioJitterInterArrivalSD = value;
                                    else
                                        callIDInst.callQoe.outAudioJitterInterArrivalSD = value;
                                }
                                else
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoJitterInterArrivalSD = value;
                                    else
                                        callIDInst.callQoe.outVideoJitterInterArrivalSD = value;
                                }
                                break;
                            case "LossRate":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inAudioPacketLossRate = value;
                                    else
                                        callIDInst.callQoe.outAudioPacketLossRate = value;
                                }
                                else
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoNetworkPacketLossRate = value;
                                    else
                                        callIDInst.callQoe.outVideoNetworkPacketLossRate = value;
                                }
                                break;
                            case "LossRateMax":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inAudioPacketLossRateMax = value;
                                    else
                                        callIDInst.callQoe.outAudioPacketLossRateMax = value;
                                }
                                else
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoNetworkPacketLossRateMax = value;
                                    else
                                        callIDInst.callQoe.outVideoNetworkPacketLossRateMax = value;
                                }
                                break;
                            case "Packets":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inAudioUtilizationPackets = value;
                                    else
                                        callIDInst.callQoe.outAudioUtilizationPackets = value;
                                }
                                else
                                {
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoUtilizationPackets = value;
                                    else
                                        callIDInst.callQoe.outVideoUtilizationPackets = value;
                                }
                                break;
                            case "PayloadDescription":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                {
                                    if (bInbound)
                                    {
                                        callIDInst.callQoe.inAudioPayloadDescription = value;
                                        callIDInst.callSummary.audioCodecInbound = value;
                                    }
                                    else
                                    {
                                        callIDInst.callQoe.outAudioPayloadDescription = value;
                                        callIDInst.callSummary.audioCodecOutbound = value;
                                    }
                                }
                                else
                                {
                                    if (bInbound)
                                    {
                                        callIDInst.callQoe.inVideoPayloadDescription = value;
                                        callIDInst.callSummary.videoCodecInbound = value;
                                    }
                                    else
                                    {
                                        callIDInst.callQoe.outVideoPayloadDescription = value;
                                        callIDInst.callSummary.videoCodecOutbound = value;
                                    }
                                }
                                break;
                            // Sample rate is stored as audio whatever bAudio says.
                            case "SampleRate":
                                value = reader.ReadElementContentAsString();
                                if (bInbound)
                                    callIDInst.callQoe.inAudioSampleRate = value;
                                else
                                    callIDInst.callQoe.outAudioSampleRate = value;
                                break;
                            case "InitialSignalLevelRMS":
                            case "v2:InitialSignalLevelRMS":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.inAudioInitialSignalLevelRMS = value;
                                break;
                            case "RecvSignalLevelCh1":
                            case "v3:RecvSignalLevelCh1":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.inAudioReceiveSignalLevelCH1 = value;
                                break;
                            case "RxAGCSignalLevel":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.inAudioReceiveAGCSignalLevel = value;
                                break;
                            case "OutboundStream":
                                {
                                    reader.MoveToFirstAttribute();
                                    if (reader.Name == Constants.Stream_ID)
                                    {
                                        streamID = reader.Value;
                                        if (bAudio)
                                            callIDInst.callQoe.outAudioStreamID = streamID;
                                        else
                                            callIDInst.callQoe.outVideoStreamID = streamID;
                                        bInbound = false;
                                    };
                                    reader.Read();
                                    break;
                                }
                            case "RoundTrip":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.outAudioPacketDelayRoundTrip = value;
                                else
                                    callIDInst.callQoe.outVideoPacketDelayRoundTrip = value;
                                break;
                            case "RoundTripMax":
                                value = reader.ReadElementContentAsString();
                                if (bAudio)
                                    callIDInst.callQoe.outAudioPacketDelayRoundTripMax = value;
                                else
                                    callIDInst.callQoe.outVideoPacketDelayRoundTripMax = value;
                                break;
                            case "SendSignalLevelCh1":
                            case "v3:SendSignalLevelCh1":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.outAudioSendSignalLevelCH1 = value;
                                break;
                            case "EchoPercentMicIn":
                            case "v2:EchoPercentMicIn":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.outAudioEchoPercentMicIn = value;
                                break;
                            case "EchoPercentSend":
                            case "v2:EchoPercentSend":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.outAudioEchoPercentSend = value;
                                break;
                            case "EchoEventCauses":
                            case "v2:EchoEventCauses":
                                value = reader.ReadElementContentAsString();
                                callIDInst.callQoe.outAudioEchoEventCauses = value;
                                break;
                            case "VideoFrameRateAvg":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoAverageFrameRate = value;
                                    else
                                        callIDInst.callQoe.outVideoAverageFrameRate = value;
                                    break;
                                }
                            case "VideoBitRateAvg":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoAverageBitRate = value;
                                    else
                                        callIDInst.callQoe.outVideoAverageBitRate = value;
                                    break;
                                }
                            case "VideoPacketLossRate":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoPacketLossRate = value;
                                    else
                                        callIDInst.callQoe.outVideoPacketLossRate = value;
                                    break;
                                }
                            case "VideoFrameLossRate":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoFrameLossRate = value;
                                    else
                                        callIDInst.callQoe.outVideoFrameLossRate = value;
                                    break;
                                }
                            case "CIFQuality":
                            case "v2:CIFQuality":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoCIFQuality = value;
                                    else
                                        callIDInst.callQoe.outVideoCIFQuality = value;
                                    break;
                                }
                            case "VGAQuality":
                            case "v2:VGAQuality":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoVGAQuality = value;
                                    else
                                        callIDInst.callQoe.outVideoVGAQuality = value;
                                    break;
                                }
                            case "HD720Quality":
                            case "v2:HD720Quality":
                                {
                                    value = reader.ReadElementContentAsString();
                                    if (bInbound)
                                        callIDInst.callQoe.inVideoHD720Quality = value;
                                    else
                                        callIDInst.callQoe.outVideoHD720Quality = value;
                                    break;
                                }
                            // Endpoint data comes from attributes. Most are matched by name
                            // containment, and the endpoint name by exact equality.
                            case "Endpoint":
                                while (reader.MoveToNextAttribute())
                                {
                                    if (reader.Name.Contains(Constants.CPU_No_Of_Cores))
                                    {
                                        callIDInst.callQoe.cpuCores = reader.Value;
                                    }
                                    if (reader.Name.Contains(Constants.CPU_Processor_Speed))
                                    {
                                        callIDInst.callQoe.cpuSpeed = reader.Value;
                                    }
                                    if (reader.Name.Contains(Constants.CPU_Virtualization_Flag))
                                    {
                                        callIDInst.callQoe.virtualizationFlag = getVirtualizationFlagStr(reader.Value);
                                    }
                                    if (reader.Name.Contains(Constants.CPU_Name))
                                    {
                                        callIDInst.callQoe.cpuName = reader.Value;
                                    }
                                    if (reader.Name.Contains(Constants.Endpoint_OS))
                                    {
                                        callIDInst.callQoe.os = reader.Value;
                                    }
                                    if (reader.Name == Constants.Endpoint_Name)
                                    {
                                        callIDInst.callQoe.name = reader.Value;
                                    }
                                }
                                // After the attributes, the reader moves on to the next node.
                                reader.Read();
                                break;
                            // Other elements, text nodes and end tags are stepped over one node at
                            // a time.
                            default:
                                reader.Read();
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_log.Debug("handleQoeXmlLine | Exception caught:");
                m_log.Debug("handleQoeXmlLine | {0}", e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Formats a virtualization flag as "flag =&gt; label"; for example, "1" gives "1 =&gt; "
        /// followed by MS_HyperV. Values other than 0, 1, 2 and 8 get the unrecognized label.
        /// </summary>
        private static string getVirtualizationFlagStr(string virtualizationFlag)
        {
            string str = string.Empty;
            str += virtualizationFlag + " => ";
            if (virtualizationFlag == "0")
            {
                str += Constants.Physical_Machine;
            }
            else if (virtualizationFlag == "8")
            {
                str += Constants.Xen_Hypervisor;
            }
            else if (virtualizationFlag == "1")
            {
                str += Constants.MS_HyperV;
            }
            else if (virtualizationFlag == "2")
            {
                str += Constants.VMW_Hypervisor;
            }
            else
            {
                str += Constants.Unrecognized_Hypervisor;
            }
            return str;
        }

        /// <summary>
        /// Formats ICE warning flags as "value =&gt; " followed by each matching description and ",
        /// ". Non-integer input is returned unchanged, and 0 uses the entry for key 0. Otherwise
        /// every dictionary key sharing a bit with the value is listed in dictionary order, so 5
        /// lists keys 1 and 4 when both exist.
        /// </summary>
        private static string getIceWarningsFlagString(string iceWarningFlags)
        {
            int iVal = 0;
            if (!Int32.TryParse(iceWarningFlags, out iVal))
            {
                return iceWarningFlags;
            }

            string updatedString = string.Empty;
            updatedString += iceWarningFlags + " => ";
            if (iVal == 0)
            {
                updatedString += Constants.iceWarningFlags[0] + ", ";
            }
            else
            {
                foreach (var iceItr in Constants.iceWarningFlags)
                {
                    if ((iVal & iceItr.Key) != 0)
                    {
                        updatedString += iceItr.Value + ", ";
                    }
                }
            }
            return updatedString;
        }

        /// <summary>
        /// On a new session, clears the host application version, fallback mode and VDA OS, then
        /// the values that handleTerminalDisconn clears. Connector version, currentCallID and the
        /// device list are kept.
        /// </summary>
        internal static string handleNewSession()
        {
            gSfbVersion = string.Empty;
            gFallbackMode = string.Empty;
            gVDAOS = string.Empty;
            handleTerminalDisconn();
            return null;
        }

        /// <summary>
        /// Returns all static state to its initial values so that a new set of logs starts clean.
        /// The version and certificate flags are cleared so those lines are read again.
        /// </summary>
        internal static void ResetValues()
        {
            gConnectorVer = string.Empty;
            gMEVersion = string.Empty;
            gClientOS = string.Empty;
            gVDAOS = string.Empty;
            gSfbVersion = string.Empty;
            gFallbackMode = string.Empty;
            gConnectionStatus = string.Empty;
            gQoeEndpointLine = string.Empty;
            currentCallID = string.Empty;
            b_IsVersionHandled = false;
            b_IsCertHandled = false;
            gDevicesList = new List<DeviceClass>();
        }
    }
}
