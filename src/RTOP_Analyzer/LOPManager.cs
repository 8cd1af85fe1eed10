/*
 * Keeps one lazily created instance that gathers parsed folder results in a list. DoWork runs the
 * parsing singleton on a folder path under a wait cursor, shows any parse exception in a message
 * box and stops, and skips a null result. Otherwise it adds the result to the list, hands it by
 * reference to the UI singleton and sets the status bar from the file parsing counter.
 * ClearFileData empties every stored result, then the list.
 */
using ConstantsNS;
using CommonNS;
using DataStructuresNS;
using ParsingManagerNS;
using UIManagerNS;
using System;
using System.Collections.Generic;

namespace LOPManagerNS
{
    public sealed class LOPManager
    {
        private CommonNS.LOPLoggingMgr m_log = null;
        private List<FileData> _fileDataList = null;
        private static readonly object lockItem = new object();
        /// <summary>
        /// Volatile so a thread that reads it outside the lock sees either null or a fully
        /// constructed instance.
        /// </summary>
        private static volatile LOPManager _LOPMgrInstance;
        private LOPManager()
        {
            m_log = CommonNS.LOPLoggingMgr.getInstance("LOPManager");
            _fileDataList = new List<FileData>();
        }

        public static LOPManager LOPMgrInstance
        {
            get
            {
                if(_LOPMgrInstance == null)
                {
                    lock(lockItem)
                    {
                        // Second check inside the lock stops two threads that both saw null from
                        // each creating an instance.
                        if (_LOPMgrInstance == null)
                            _LOPMgrInstance = new LOPManager();
                    }
                }

                return _LOPMgrInstance;
            }
        }

        public List<FileData> fileDataList
        {
            get
            {
                return _fileDataList;
            }
            // Replaces the list wholesale, so ClearFileData and DoWork work on whatever list was
            // set last.
            set
            {
                _fileDataList = value;
            }
        }

        public void DoWork(string folderPath)
        {
            using (WaitCursor cursor = new WaitCursor())
            {
                m_log.Debug("DoWork | Enter, folderPath: ", folderPath);

                ParsingManagerNS.LOPParsingMgr LOPParser = ParsingManagerNS.LOPParsingMgr.LOPParsingMgrInstance;
                FileData fileData = null;

                try
                {
                    fileData = LOPParser.DoWork(folderPath);
                    m_log.Debug("DoWork | Done processing the file contents");
                }
                catch (Exception Ex)
                {
                    System.Windows.Forms.MessageBox.Show(Ex.ToString(), "Exception Caught!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    m_log.Debug("DoWork | caught exception: {0}", Ex.ToString());
                    return;
                }

                //LOPParser.DoWork has shown its error and returns null when the logs could not be parsed
                if (fileData == null)
                    return;

                // Stored before the UI step, so the result stays in the list even if the UI step
                // below throws.
                _fileDataList.Add(fileData);

                UIManagerNS.UIManager uiManager = UIManager.UIManagerInstance;
                try
                {
                    uiManager.startProcessing(ref fileData);
                    uiManager.updateUIElements.statusBarValue = "Processed " +
                                                                FileParsingNS.FileParsing.fileParsingInstance.uiFileCounter +
                                                                " files.";
                }
                catch (Exception Ex)
                {
                    // UI failures are only logged, unlike parse failures, which also show a
                    // message box.
                    m_log.Debug("DoWork | caught exception: {0}", Ex.ToString());
                }
            }
        }

        public void ClearFileData()
        {
            foreach(FileData fileData in _fileDataList)
            {
                foreach (KeyValuePair<string, CallIDClass> callIDPair in fileData.callIDDict)
                {
                    callIDPair.Value.clearDataStructures();
                }
                // Cleared after the inner loop finishes, because clearing a dictionary while
                // enumerating it would throw.
                fileData.callIDDict.Clear();
            }
            _fileDataList.Clear();
        }
    }
}
