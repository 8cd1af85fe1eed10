/*
 * Collects every log file under a chosen folder, unpacking zip archives into temporary folders. It
 * then parses the files in two passes and hands each relevant line to the static Texthandlers
 * routines. The first pass walks the file list through one shared stream and reads MediaEngine
 * text logs line by line. The second pass opens each client log itself and lets the handler read
 * ahead on that same reader. The single instance keeps its parsing position in fields (file list,
 * index, stream and line counter), so only one parse can run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows;   //Point, MessageBoxImage, MessageBox, MessageBoxButton, MessageBoxResult
using System.Windows.Threading; //Dispatcher
using System.IO.Compression; //ZipFile
using System.Runtime.CompilerServices; //MethodImplAttribute
using DataStructuresNS;
using TextHandlersNS;
using ConstantsNS;
using ParsingManagerNS;

namespace FileParsingNS
{
    public class FileParsing
    {
        /// <summary>
        /// Together with the lock below, volatile gives double-checked creation: only the first
        /// caller that finds the field null builds the instance.
        /// </summary>
        private static volatile FileParsing _fileParsingInstance;
        public static FileParsing fileParsingInstance
        {
            get
            {
                if (_fileParsingInstance == null)
                {
                    lock (lockItem)
                    {
                        if (_fileParsingInstance == null)
                        {
                            _fileParsingInstance = new FileParsing();
                        }
                    }
                }
                return _fileParsingInstance;
            }

        }

        string currentParsingFileName = String.Empty;

        private static object lockItem = new object();
        string m_szDirPath;

        public string dirPath
        {
            get { return m_szDirPath; }
            set { m_szDirPath = value; }
        }
        static CommonNS.LOPLoggingMgr m_log;

        /// <summary>
        /// The constructor is private, so the property above is the only way to get an instance. It
        /// also creates the logger that all methods here share.
        /// </summary>
        FileParsing()
        {
            m_log = CommonNS.LOPLoggingMgr.getInstance("FileParsing");
        }

        //List of All Files Parsed
        List<string> allFiles;
        /// <summary>
        /// Points at the next file loadNextFile will open, not at the file being read.
        /// </summary>
        int currentFileIndex;
        StreamReader fStream;
        int currentLine = 0;
        /// <summary>
        /// Running count shown in the busy window. It is not reset between the two passes, so
        /// client log numbering continues after the MediaEngine logs.
        /// </summary>
        public int uiFileCounter;

        /// <summary>
        /// Drives a whole parse in a fixed order: reset handler state and share fileData with it,
        /// build the file list, drop archive paths, run the MediaEngine pass, close its stream, run
        /// the client log pass and build per-call summaries. Summaries come last because they read
        /// what both passes stored. Every path that finishes returns true.
        /// </summary>
        public bool LoadandParseFiles(ref FileData fileData, ref BusyWindowWithFileName bw)
        {
            string srcDirPath = fileData.folderPath;
            // Clearing the position and the stream makes the first pass start at file 0 even after
            // an earlier parse.
            currentLine = uiFileCounter = currentFileIndex = 0;
            currentParsingFileName = String.Empty;
            fStream = null;

            m_log.Debug("LoadandParseFiles | Reading ", srcDirPath);

            //make sure textHandlers load from defaults
            Texthandlers.ResetValues();
            Texthandlers.fileData = fileData;

            //count how many files are being read and storing to alFiles list
            allFiles = new List<string>();

            GetAllFileEntriesToList(srcDirPath);

            //Remove *.zip files from the allFiles list
            allFiles.RemoveAll(zip => zip.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) == true);

            //From LOP file Logs the MediaEngine messages are Handled
            parseLOPLogFiles(ref bw);
            if (fStream != null)
                fStream.Close();

            //From Lync Logs, LyncSIP Messages are Handled - INVITE, 180, 200, 487, etc.,
            parseLyncLogFiles(ref bw);

            //Prepare Summary Panel for each Call ID
            Texthandlers.FillSummaryPaneForEachCallID();
            return true;
        }

        /// <summary>
        /// Lists one folder, including its subfolders, and then expands any archives found directly
        /// in it. Because expansion runs after the subfolder recursion, an archive's contents come
        /// after all subfolder files. Example: a folder holding a.txt, b.zip and sub/c.txt yields
        /// a.txt, b.zip, sub/c.txt and then b's extracted files.
        /// </summary>
        private void GetAllFileEntriesToList(string dirPath)
        {
            //Flow : Store all File Names to local variable in the recursive call
            string[] allFilesInTheSelectedFolder = GetAllFilesInTheFolderRecursively(dirPath);

            //Check for Zip Files and Extract them
            expandZipArchives(allFilesInTheSelectedFolder);
        }

        /// <summary>
        /// Each archive is extracted to a new temporary folder, which is then collected like any
        /// other folder, so archives nested inside archives are expanded too.
        /// </summary>
        private void expandZipArchives(string[] filesArray)
        {
            //check for .zip extracts the zip and calls again // rest all continue
            foreach (string eachFile in filesArray)
            {
                if (eachFile.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    string tempDirPath = extractZipArchive(eachFile);
                    GetAllFileEntriesToList(tempDirPath);
                }
            }

        }

        /// <summary>
        /// For a directory, adds its files in sorted order, recurses into each subfolder and
        /// returns only this folder's files. A path that is not a directory is added as it is, and
        /// the whole list gathered so far is returned.
        /// </summary>
        private string[] GetAllFilesInTheFolderRecursively(string dirPath)
        {
            //store files in local variable to return as recursive function returns a value
            string[] filesArray = new string[] { };
            if (IsDirectory(dirPath))
            {
                //Open the Folder Chosen and Get all the Files Entries if its a Folder
                filesArray = Directory.GetFiles(dirPath);

                //Sort Filenames in Order
                Array.Sort<string>(filesArray);

                //Add all the filenames to Global List
                allFiles.AddRange(filesArray);

                //check for directories
                string[] directories = Directory.GetDirectories(dirPath);

                //Function recursively Calls till - all folders and its files are covered.
                foreach (string folder in directories)
                {
                    // Calls the collection entry point rather than this method, so archives inside
                    // subfolders are also expanded.
                    GetAllFileEntriesToList(folder);
                }
            }
            else //if zip file is found
            {
                //Add all the filenames to Global List
                allFiles.Add(dirPath);
                filesArray = allFiles.ToArray();
            }

            return filesArray;

        }

        //get next line - if we are not in the last file and EOF is found, open next file and return next line.
        public string GetNextLine(bool readNextFile = true)
        {
            string str = string.Empty;

            // Short-circuit order matters: ReadLine only runs when a stream exists, and a null
            // result means the current file has ended.
            if (fStream == null || (str = fStream.ReadLine()) == null)
            {
                // With readNextFile false, the caller gets null at end of file and decides what to
                // open next. With true, the next file is opened and its first line returned, or
                // null if that file is empty or no files remain.
                if (readNextFile == true)
                {
                    if (refreshStream() == true)
                    {
                        if ((str = fStream.ReadLine()) == null)
                            return null;
                        else
                            currentLine++;
                    }
                    else
                        return null;
                }
                else
                    return null;

            }
            else
                currentLine++;

            return str;
        }

        /// <summary>
        /// Reports the current file and the 1-based number of the line most recently returned,
        /// which parsed records use as their source position.
        /// </summary>
        public void GetCurrentFileAndLine(ref string fileName, ref int lineNo)
        {
            fileName = currentParsingFileName;
            lineNo = currentLine;
        }

        /// <summary>
        /// Returns false once every file has been opened; otherwise it opens the next one.
        /// </summary>
        private bool refreshStream()
        {
            if (currentFileIndex >= allFiles.Count)
                return false;

            loadNextFile();

            return true;
        }

        /// <summary>
        /// Closes the previous stream, opens the next file and advances the index. Example: with
        /// three files and an index of 1, it opens the second file, sets the line count to 0 and
        /// leaves the index at 2.
        /// </summary>
        private void loadNextFile()
        {
            if (fStream != null)
                fStream.Close();
            fStream = File.OpenText(allFiles[currentFileIndex]);
            currentParsingFileName = allFiles[currentFileIndex];
            currentLine = 0;
            currentFileIndex++;

        }

        /// <summary>
        /// Second pass, independent of the shared stream: it opens each client log itself and
        /// passes the handler only lines that contain either packet marker. The reader is passed by
        /// reference so the handler can consume the lines that follow. The loop then resumes after
        /// whatever the handler read.
        /// </summary>
        private void parseLyncLogFiles(ref BusyWindowWithFileName bw)
        {
            string str = String.Empty;

            foreach (string file in allFiles)
            {
                // These EndsWith checks are case-sensitive, unlike the archive check, so the
                // extensions must match exactly.
                if (file.EndsWith(".UccApilog") || file.EndsWith(".bak"))
                {
                    bw.busyUI.fileName = "(" + (++uiFileCounter) + ") " + Path.GetFileName(file);
                    // Runs an empty action at ContextIdle priority, so the dispatcher first
                    // processes queued work of higher priority. This lets the busy window render
                    // the new file name while parsing continues on this thread.
                    Dispatcher.CurrentDispatcher.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                    currentParsingFileName = file;
                    m_log.Debug("LoadandParseFiles | Parsing ", currentParsingFileName);

                    StreamReader loadStream = File.OpenText(file);
                    while ((str = loadStream.ReadLine()) != null)
                    {
                        if (str.Contains(Constants.Lync_Info_Data_Received) || str.Contains(Constants.Lync_Info_Sending_Packet))
                            Texthandlers.handleLyncMessages(ref str, ref loadStream);
                    }
                    loadStream.Close();
                } // if .Uccapilog
            } //end of foreach
        }

        /// <summary>
        /// First pass, over the shared stream. currentParsingFileName starts empty, so the first
        /// iteration matches no branch and only loads file 0. Each later iteration parses the
        /// loaded file if its name qualifies and then loads the next one, until the index passes
        /// the end. GetNextLine(false) stops at end of file, so this outer loop controls which file
        /// comes next.
        /// </summary>
        private void parseLOPLogFiles(ref BusyWindowWithFileName bw)
        {
            while (true)
            {
                string line = String.Empty;
                m_log.Debug("LoadandParseFiles | Parsing ", currentParsingFileName);

                // Within a file the else-if chains are ordered: the first matching test wins, so
                // each line is handled at most once.
                if (currentParsingFileName.EndsWith(".txt") && currentParsingFileName.Contains("MediaEngine__"))
                {
                    bw.busyUI.fileName = "(" + (++uiFileCounter) + ") " + Path.GetFileName(currentParsingFileName);
                    Dispatcher.CurrentDispatcher.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                    //Traverse through the FileLines to read Lync SIP Message
                    while ((line = GetNextLine(false)) != null)
                    {
                        /* File Format:  15/09/15 13:08:37.000 2180 1170 INFO {Instance: 3} [1] Initializing MediaEngine, media platform version: 5.0.7533.0
                            * Optimized Path: [1] Initializing MediaEngine,
                            * UnOptimized Path: [0] Initializing fallback MediaEngine,
                            */
                        if (line.EndsWith(Constants.Initializing_MediaEngine))
                        {
                            // Each engine start clears handler state, so data from an earlier
                            // session in the same file does not carry into the next.
                            Texthandlers.ResetValues();
                            Texthandlers.gConnectionStatus = Constants.Optimized;
                        }
                        else if (line.EndsWith(Constants.Initializing_MediaEngine_Fallback))
                        {
                            Texthandlers.ResetValues();
                            Texthandlers.gConnectionStatus = Constants.UnOptimized;
                        }

                        //Get Version from Lync Log
                        else if (line.Contains(Constants.Initialized_ME_Version_RTC) ||
                            (line.Contains(Constants.RTME_Version) && line.Contains(Constants.RTC_Version)) ||
                            (line.Contains(Constants.MediaEngine_Pkg_Version_RTME) && line.Contains(Constants.Found_At_Path_RTME)))
                        {
                            //In Some Logs below Line is Saved at the Top of the File
                            //2261 1221 INFO 2015-09-05T01:35:24.9339637-07:00 [0] ConferencingPlatformNative::SendConferencingPlatformMessage Using version 5.0.7749.0 of MediaEngine.dll.
                            Texthandlers.handleVersion(ref line);
                        }
                        else if (line.Contains(Constants.Cert_Valid_From) || line.Contains(Constants.Cert_Valid_Until))
                        {
                            Texthandlers.handleCert(ref line);
                        }
                        else if (line.Contains(Constants.SIP_RequestArrow) || line.Contains(Constants.SIP_ResponseArrow) || IsSIPResponse(ref line))
                        {
                            Texthandlers.handleSIPRequestResponse(ref line);
                        }
                        else if (line.Contains(Constants.App_ME_Engine_Info_OSName))
                        {
                            Texthandlers.handleClientOSName(ref line);
                        }
                    }
                } //if .txt
                else if (currentParsingFileName.EndsWith(".txt") && currentParsingFileName.Contains("MediaEngine.Net"))
                {
                    bw.busyUI.fileName = "(" + (++uiFileCounter) + ") " + Path.GetFileName(currentParsingFileName);
                    Dispatcher.CurrentDispatcher.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.ContextIdle);

                    //Previous 3 line function calls are 
                    //SDP in ->, SDP out ->, XXXXX: Received SDP
                    string line1 = String.Empty, line2 = String.Empty, line3 = String.Empty, line4 = String.Empty;

                    while (true)
                    {
                        //reading new line only when second slot is unemployed.
                        //second slot is employed by deviceEventLines reading.
                        if (String.IsNullOrEmpty(line4))
                        {
                            //Read a line and go to next line only if second slot is not reserved.
                            if ((line = GetNextLine(false)) == null)
                                break;
                        }
                        else
                        {
                            //Second line is redundantly read from the file...so just copy from there.
                            line = line4;
                            // Cleared so the pending line is used only once.
                            line4 = null;
                        }

                        //Read Device Events. To Handle Auto File Rollover, Head Set Events need to be saved in Temp pointers.
                        line3 = line2;
                        line2 = line1;
                        line1 = line;

                        //roleInConversation - > outgoing or incoming , capabilities - > sdp_messages
                        if (line.Contains(Constants.SDP_In_CallID))
                        {
                            line4 = Texthandlers.createCallID(ref line);
                        }
                        else if (line.Contains(Constants.SDP_In_call_CallID))
                        {
                            line4 = Texthandlers.handleOutgoingSDP(ref line);
                        }
                        else if (line.Contains(Constants.SDP_Out_CallID))
                        {
                            line4 = Texthandlers.handleIncomingSDP(ref line);
                        }
                        else if ((line.Contains(Constants.RTME_Version) && line.Contains(Constants.RTC_Version)) ||
                            line.Contains(Constants.RMEP_ME_Version) ||
                            line.Contains(Constants.RMEP_RTC_Version) ||
                            line.Contains(Constants.RMEP_RTC_Host_Application) ||
                            line.Contains(Constants.RMEP_RTC_OS))
                        {
                            //03/11/2016 20:19:50.105  5550 3796 DEBUG *** Media Platform Installed Version [2651]- RTC[8218.949.16.0]- RTME[5.0.8402.0]
                            line4 = Texthandlers.handleVersion2(ref line);
                        }
                        else if ((line.Contains(Constants.RMEP_Message_IN_Debug_OSName)))
                        {
                            line4 = Texthandlers.handleClientOSName(ref line); //Client OS is updated already. Just Revert Back the Value
                        }
                        else if (line.Contains(Constants.HandleTerminalDisconnected))
                        {
                            line4 = Texthandlers.handleTerminalDisconn();
                        }
                        else if (line.Contains(Constants.MediaPlatform_Ctor))
                        {
                            line4 = Texthandlers.handleNewSession();
                        }
                        else if (line.Contains(Constants.LocalRMEPConnection_Debug_Connect) || line.Contains(Constants.RemoteRMEP_VirtualChannelQuery_Succeeded))
                        {
                            line4 = Texthandlers.handleConnectionStatus(ref line);
                        } //Handle LOP Errors and Warnings
                        else if (Constants.LOPErrorsWarnings.Any(err => line.IndexOf(err, StringComparison.OrdinalIgnoreCase) >= 0) &&
                                 !Constants.LOPErrorsWarningsExclude.Any(err => line.IndexOf(err, StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            line4 = Texthandlers.handleLOPErrorsWarnings(ref line3, ref line2, ref line1);
                        } //handle QOE here.. line has Logprocessing and endPoint
                        else if (line.Contains(Constants.QoeXmlEndpointLine))
                        {
                            // Only stores the line. No read-ahead happens, so line4 keeps its
                            // empty state.
                            Texthandlers.gQoeEndpointLine = line;
                        }
                        else if (line.Contains(Constants.RMEP_Client_Fallback_Mode))
                        {
                            // Takes the text after the marker. The same value is also stored in
                            // line4, so when it is not empty it goes through this chain as the
                            // next line.
                            line4 = Texthandlers.gFallbackMode = line.Substring(line.IndexOf(Constants.RMEP_Client_Fallback_Mode) + Constants.RMEP_Client_Fallback_Mode.Length);
                        }
                        //Handle VSR Events
                        else if (line.Contains(Constants.VSR_Incoming_VideoTransmissionControlManager_debug) ||
                            line.Contains(Constants.VSR_Outgoing_Endpoint_Swephandler) ||
                            line.Contains(Constants.Process_Incoming_VSR_22))
                        {
                            line4 = Texthandlers.handleVSR(ref line);
                        }
                        else if (line.Contains(Constants.SDP_In_CallInfo))
                        {
                            line4 = Texthandlers.handleCallInfoData(ref line);
                        }
                        //HIU or NOIP device events
                        else if (line.Contains(Constants.OnDeviceAvailabilityChanged) ||
                            line.Contains(Constants.OnDeviceSelectionChanged))
                        {
                            line4 = Texthandlers.handleDevices(ref line);
                        }
                        else if (line.Contains(Constants.receivedBytesFromDevice))
                        {
                            line4 = Texthandlers.handleDeviceReceivedBytesEvent(ref line);
                        }
                        else if (line.Contains(Constants.offHookEventReceived) ||
                            line.Contains(Constants.onHookEventReceived)
                            )
                        {
                            line4 = Texthandlers.handleDeviceOnOffHookEvent(ref line);
                        }
                        else if (line.Contains(Constants.onPhoneMute) ||
                                line.Contains(Constants.muteEventReceived)
                            )
                        {
                            line4 = Texthandlers.handleDeviceMuteEvent(ref line);
                        }
                        else if (line.Contains(Constants.onSpeedDial))
                        {
                            line4 = Texthandlers.handleDeviceSpeedDialEvent(ref line);
                        }
                        else if (line.Contains(Constants.SingleUsageHIDChunk))
                        {
                            line4 = Texthandlers.handleHIDChunkToDeviceEvent(ref line);
                        }
                        else if (line.Contains(Constants.deviceMonitorClassguid))
                        {
                            line4 = Texthandlers.handleDeviceAddRemoveEvent(ref line);
                        }
                    } // NOIP, HIU device events
                } //end of MediaEngine.Net*.txt

                //No More Files - Exit from the File Reading Method
                if (currentFileIndex >= allFiles.Count)
                    break;

                //Load Next File from the List
                loadNextFile();

            } //end of infinite While loop

        }

        /// <summary>
        /// Decides by attributes, not by extension. File.GetAttributes throws if the path does not
        /// exist.
        /// </summary>
        bool IsDirectory(string dirPath)
        {
            FileAttributes attr = File.GetAttributes(dirPath);

            //detect whether its a directory or file
            return attr.HasFlag(FileAttributes.Directory);
        }

        /// <summary>
        /// Picks a random numbered folder under the TEMP folder, retrying until the name is unused.
        /// It then extracts the whole archive there and returns the folder path.
        /// </summary>
        string extractZipArchive(string zip)
        {
            string tempPath = string.Empty;
            Random random = new Random();

            do
            {
                tempPath = Environment.ExpandEnvironmentVariables("%temp%") + "\\LOPExtr\\" + random.Next();
            } while (Directory.Exists(tempPath));

            // Extract To Temp Folder
            ZipFile.ExtractToDirectory(zip, tempPath);

            return tempPath;
        }

        //Identify "SIP/2.0" or "SIP/2.0/TCP" from SIP Request Enums: FileParser.SIPStatus -> FileParser.SIPRequestCodesArray
        bool IsSIPResponse(ref string str)
        {
            bool ret = false;
            int indexOfSIPTransportInDebug;

            // Returns false when the transport marker is absent. Otherwise it takes the first
            // space-separated word after the marker and accepts it when it contains the SIP
            // version text or exactly matches a known request name.
            if ((indexOfSIPTransportInDebug = str.IndexOf(Constants.SIP_Transport_In_Debug)) != -1)
            {
                indexOfSIPTransportInDebug += 24; //"SipTransport.in debug: ".Length;
                string nextWordStr = getNextWord(str.Substring(indexOfSIPTransportInDebug));
                if (nextWordStr.Contains(Constants.SIP_Version) || SIPConstants.SIPRequests.Contains(nextWordStr))
                    ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns the text before the first separator, or the whole string when there is none.
        /// Example: "INVITE sip:x" gives "INVITE", and a string starting with a space gives an
        /// empty word.
        /// </summary>
        static string getNextWord(string str, char ch = ' ')
        {
            string[] words = str.Split(ch);
            if (words.Length >= 1)
                return words[0];
            else
                return str;
        }

        public void DumpDataStructures(ref FileData fileData)
        {
            if ((fileData != null) && (fileData.callIDDict != null))
            {
                DataStructuresNS.GeneralInfo genInfo = fileData.genInfo;
            }
        }

        /// <summary>
        /// Writes each call's summary, hops, both message lists and VSR counts by direction to the
        /// debug log. Null entries are skipped.
        /// </summary>
        public void DumpCallIDs(Dictionary<string, CallIDClass> callIDDict)
        {
            CallIDClass refClass;

            foreach (KeyValuePair<string, CallIDClass> kvpair in callIDDict)
            {
                refClass = kvpair.Value;

                if (refClass != null)
                {
                    m_log.Debug("DumpCallIDs | ============", refClass.callIDStr, "============");
                    m_log.Debug("DumpCallIDs | Call ID: ", refClass.callIDStr);
                    m_log.Debug("DumpCallIDs | Hops:", refClass.hopsHash.Count().ToString());
                    m_log.Debug("DumpCallIDs | Caller: ", refClass.callSummary.caller);
                    m_log.Debug("DumpCallIDs | callee: ", refClass.callSummary.callee);
                    m_log.Debug("DumpCallIDs | callStartedAt: ", refClass.callSummary.callStartedAt);
                    m_log.Debug("DumpCallIDs | callFinishedAt: ", refClass.callSummary.callFinishedAt);
                    m_log.Debug("DumpCallIDs | callDuration: ", refClass.callSummary.callDuration);
                    m_log.Debug("DumpCallIDs | audioVideo: ", refClass.callSummary.audioVideo);
                    m_log.Debug("DumpCallIDs | audioCodecInbound: ", refClass.callSummary.audioCodecInbound);
                    m_log.Debug("DumpCallIDs | audioCodecOutbound: ", refClass.callSummary.audioCodecOutbound);
                    m_log.Debug("DumpCallIDs | videoCodecInbound: ", refClass.callSummary.videoCodecInbound);
                    m_log.Debug("DumpCallIDs | videoCodecOutbound: ", refClass.callSummary.videoCodecOutbound);
                    m_log.Debug("DumpCallIDs | finalStatus: ", refClass.callSummary.finalStatus);

                    foreach (string each in refClass.hopsHash)
                    {
                        if (each != null)
                        {
                            m_log.Debug(each);
                        }
                    }

                    //messagesList;
                    m_log.Debug("DumpCallIDs | LOP Messages:", refClass.messagesList.Count().ToString());
                    foreach (SDPMessage each in refClass.messagesList)
                    {
                        if (each != null)
                        {
                            m_log.Debug("DumpCallIDs | ============Message============");
                            m_log.Debug("DumpCallIDs | Name: ", each.name);
                            m_log.Debug("DumpCallIDs | Source: ", each.source);
                            m_log.Debug("DumpCallIDs | SourcePort: ", each.sourcePort);
                            m_log.Debug("DumpCallIDs | Destination: ", each.dest);
                            m_log.Debug("DumpCallIDs | DestinationPort: ", each.destPort);
                            m_log.Debug("DumpCallIDs | Time: ", each.time);
                            m_log.Debug("DumpCallIDs | Body: ", each.body);
                            m_log.Debug("DumpCallIDs | Call ID: ", each.callID);
                            m_log.Debug("DumpCallIDs | CSeq: ", each.cSeq);
                            m_log.Debug("DumpCallIDs | OfferAnswerState: ", each.offerAnswerState);

                        }
                    }

                    //lyncMessagesList;
                    m_log.Debug("DumpCallIDs | Lync Messages:", refClass.lyncMessagesList.Count().ToString());
                    foreach (LyncSIPMessage each in refClass.lyncMessagesList)
                    {
                        if (each != null)
                        {
                            m_log.Debug("DumpCallIDs | ============Message============");
                            m_log.Debug("DumpCallIDs | CallID: ", each.callid);
                            m_log.Debug("DumpCallIDs | Body: ", each.body);
                            m_log.Debug("DumpCallIDs | IN/OUT: ", each.in_out);
                        }
                    }

                    // Counted with two passes over the list, one per direction. An entry of any
                    // other type is counted in neither.
                    m_log.Debug("DumpCallIDs | Total INCOMING VSRs: ",
                                refClass.VSRList.Count(v => v.vsrType == DataStructuresNS.VSRType.INCOMING).ToString(),
                                " OUTGOING VSRs: ",
                                refClass.VSRList.Count(v => v.vsrType == DataStructuresNS.VSRType.OUTGOING).ToString());

                }
            }

        }

    }
}
