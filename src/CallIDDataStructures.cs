/*
 * Stores the per-call data that parsing fills in and the views read. Each call record owns lists
 * of parsed messages, errors, quality data and device data. The message classes carry the text
 * fields of single log messages. Most records inherit a file name and line number, so each item
 * can point back to where it was read. Two WPF controls are extended to carry a message object,
 * and a call record can be emptied in place while the shared numbering restarts.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ConstantsNS;

namespace DataStructuresNS
{
    public class LyncSIPMessage
    {
        public string callid;
        public string name;
        public string time;
        public string body;
        public string in_out;
    }

    /// <summary>
    /// A Border that carries an SDP message, created empty so its fields can be filled without a
    /// null check.
    /// </summary>
    public class BorderExt : Border
    {
        public SDPMessage sdpMsg;

        public BorderExt()
        {
            sdpMsg = new SDPMessage();
        }
    }

    /// <summary>
    /// A TextBlock that carries one message, which starts as an empty object rather than null.
    /// </summary>
    public class TextBlockExt : TextBlock
    {
        public LyncSIPMessage sipMsg;

        public TextBlockExt()
        {
            sipMsg = new LyncSIPMessage();
        }
    }

    /// <summary>
    /// Fields default to empty strings, the end points default to a shared initial address constant
    /// and the type defaults to invalid, so an unfilled message is recognizable by these values.
    /// </summary>
    public class SDPMessage : FileContext
    {
        public string name = "";
        public string source = ConstantsNS.Constants.SIPMsgSrcDestInitialIP;
        public string dest = ConstantsNS.Constants.SIPMsgSrcDestInitialIP;
        public string time = "";
        public string body = "";
        public string callID = "";
        public string cSeq = "";
        public string sourcePort = "";
        public string destPort = "";
        public string offerAnswerState = "";
        public SDPType sdptype = SDPType.SDPInvalid;
        public string final = "";

        public string audioMode = "";
        public string videoMode = "";
        public string hasVideo = "";
    }

    public class CallIDClass : FileContext
    {
        public string callIDStr = "";
        public string localIP = ConstantsNS.Constants.CallIDLocalRemoteInitialIP;
        public string remoteIP = ConstantsNS.Constants.CallIDLocalRemoteInitialIP;
        public string callAnswerStatus = ConstantsNS.Constants.Unanswered;
        public string remoteUserTag = string.Empty;
        public string bound = string.Empty;
        public string status = string.Empty;
        public string failedReasons = string.Empty;
        public string hungUpUser = string.Empty;
        public string folderPath = string.Empty;

        /// <summary>
        /// Shared by all instances. Each constructor increments it before use, so the first record
        /// after start-up or a reset gets index 1, the next gets 2, and so on.
        /// </summary>
        public static int counter = 0;
        public int index;
        public HashSet<string> hopsHash;
        public Dictionary<string, HopLocation> hopLocationDict;
        public callIDCanvas canvasDetails;
        public List<SDPMessage> messagesList;
        public List<LyncSIPMessage> lyncMessagesList;
        public callDetailsSummary callSummary;
        public List<string> lyncSIPErrorAndReasons;
        public List<ErrorWarningClass> errWarList;
        public CallQOE callQoe;
        public List<VSRClass> VSRList;

        public List<CallInfoData> callInfoDataList;

        public List<DeviceClass> devicesList;
        public Dictionary<string, List<DeviceEventsClass>> deviceEventsDict;

        public bool seal;

        /// <summary>
        /// Every collection is created up front so items can be added without null checks. The
        /// canvas object is also created, but its item list stays null.
        /// </summary>
        public CallIDClass()
        {
            index = ++counter;
            hopsHash = new HashSet<string> { };
            hopLocationDict = new Dictionary<string, HopLocation> { };
            canvasDetails = new callIDCanvas { };
            messagesList = new List<SDPMessage>();
            callSummary = new callDetailsSummary();
            lyncMessagesList = new List<LyncSIPMessage>();
            lyncSIPErrorAndReasons = new List<string>();
            errWarList = new List<ErrorWarningClass>();
            callQoe = new CallQOE();
            VSRList = new List<VSRClass>();

            callInfoDataList = new List<CallInfoData>();

            devicesList = new List<DeviceClass>();
            deviceEventsDict = new Dictionary<string, List<DeviceEventsClass>>();
        }

        /// <summary>
        /// Empties the collections in place rather than replacing them, so any other holder of
        /// these lists sees them empty too. The string fields and the canvas, summary and quality
        /// objects are left as they are.
        /// </summary>
        public void clearDataStructures()
        {
            // Resetting the shared counter restarts numbering for every record built afterwards,
            // not only for this one.
            counter = 0;
            hopsHash.Clear();
            hopLocationDict.Clear();
            messagesList.Clear();
            lyncMessagesList.Clear();
            lyncSIPErrorAndReasons.Clear();
            errWarList.Clear();
            VSRList.Clear();

            callInfoDataList.Clear();

            devicesList.Clear();

            // Each device's event list is cleared before the dictionary itself, so a list still
            // referenced elsewhere is emptied as well.
            foreach (KeyValuePair<string, List<DeviceEventsClass>> devEvents in deviceEventsDict)
            {
                devEvents.Value.Clear();
            }

            deviceEventsDict.Clear();
        }
    }

    public class ErrorWarningClass : FileContext
    {
        public string errStr = string.Empty;

        public ErrorWarningClass()
        {
            errStr = string.Empty;
        }

        public ErrorWarningClass(string str)
        {
            errStr = str;
        }

        /// <summary>
        /// Copies both the text and the file position, so the new record points at the same line of
        /// the same file.
        /// </summary>
        public ErrorWarningClass(ErrorWarningClass errObj)
        {
            errStr = errObj.errStr;
            fileName = errObj.fileName;
            lineNo = errObj.lineNo;
        }
    }

    public class callIDCanvas
    {
        public List<UIElement> canvasItemsList;
        public double canvasWidth;
        public double canvasHeight;
    }

    public class HopLocation
    {
        public double X1, Y1, X2, Y2;
    }

    /// <summary>
    /// Base for records that remember where they were read. The line number starts at 1, not 0.
    /// </summary>
    public class FileContext
    {
        public string fileName = string.Empty;
        public int lineNo = 1;
    }
}
