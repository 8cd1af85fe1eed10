/*
 * Parses the files of a folder behind a busy window and returns the parsed data. A lazily created
 * single LOPParsingMgr owns a logger, and its DoWork shows the busy window, initializes SIP
 * constants, builds a FileData for the folder, then has the shared FileParsing instance load,
 * parse and dump into it before closing the window. On any exception it logs, closes the window,
 * shows the error text in a message box and returns null. A separate bindable class raises change
 * notifications for a file name.
 */
using System.Windows.Forms;


using System;

namespace ParsingManagerNS
{
    using System.ComponentModel;


    using DataStructuresNS;

    using FileParsingNS;


    //*****   ***** **    *  ****  ***** *****  **  **   **  *****  *****  *   ** *****
    // *    * *   * * *  *  *     *     *   *  * *  * *  **  *      *   *  * * *  *    *
    // *   *  *   * *  * *  *  ** *     *   *  * *  * *   **  **** * *   * *  * *  ***
    // *   *  *   * *   **  *   * *     *   *  * *  * *    **  *    *   * *  * *  *
    // *****  *****  *    **  ****  ***** *****  **  *     **  *    *   * *   ** *

    public class BusyWindowWithFileNameUIElements : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached, passing the given
        /// property name so bindings refresh.
        /// </summary>
        private void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        private string _fileName = string.Empty;
        public string fileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                // The string must match the property name exactly, or bound controls will not
                // update.
                OnPropertyChanged("fileName");
            }
        }
    }

    // ******  *     * **    * ****  **       **  *******  **   **  **
    // *        *   *  * *   * *   * *  *    *  *    *     * * * *  *
    // *        * * *  *  *  * ****  *   *  *        *     *  *  *  *
    // *         *   *  *   * * *     *    *          *     *     *  *
    // ******    *     *    ** *      *     *         *     *     *  *

    public sealed class LOPParsingMgr
    {
        #region Singleton
        public static LOPParsingMgr LOPParsingMgrInstance
        {
            get
            {                
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the first check from each
                // constructing one.
                if (_LOPParsingMgrInstance == null)
                {
                    lock (lockItem)
                    {
                        if (_LOPParsingMgrInstance == null)
                        {
                            _LOPParsingMgrInstance = new LOPParsingMgr();
                        }
                    }
                }

                return _LOPParsingMgrInstance;
            }
        }

        /// <summary>
        /// Volatile so that a thread reading without the lock sees the fully assigned instance.
        /// </summary>
        private static volatile LOPParsingMgr _LOPParsingMgrInstance;
        private static object lockItem = new Object();

        private LOPParsingMgr()
        {
            m_log = CommonNS.LOPLoggingMgr.getInstance("ParsingManager");
        }
        #endregion

        private CommonNS.LOPLoggingMgr m_log;

        private BusyWindowWithFileName bw;

        //***********************************************
        // This is the external interface for the LOP
        //***********************************************
        public FileData DoWork(string folderPath)
        {            
            m_log.Debug("Enter DoWork");

            FileParsing fileparsing = FileParsing.fileParsingInstance;

            // A new busy window is created for each call and handed by reference to the parser.
            this.bw = new BusyWindowWithFileName();
            this.bw.Show();
            this.bw.Activate();

            try
            {
                // Constants are initialized on every call, before any file is parsed.
                SIPConstants.InitializeSIPConstants();

                FileData fileDataClass = new FileData(folderPath);

                fileparsing.LoadandParseFiles(ref fileDataClass, ref this.bw);
                
                fileparsing.DumpDataStructures(ref fileDataClass);

                this.bw.Close();
                
                return fileDataClass;
            }

            catch (Exception ex)
            {
                m_log.Debug(ex.ToString());

                this.bw.Close();

                MessageBox.Show(ex.ToString(), "Exception Caught!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                
                m_log.Debug("DoWork: caught exception: {0}", ex.ToString());

                // Callers must treat null as failure, because the exception is not rethrown.
                return null;
            }
        }

    }

}
