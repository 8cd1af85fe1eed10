/*
 * Writes timestamped debug lines from all components into one log file per process, kept under the
 * TEMP folder. The first getInstance call opens the file in append mode and writes a start banner.
 * Every call returns a new lightweight object that only remembers its component tag. All writes go
 * through one static lock and stream, so lines from different threads do not interleave.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DataStructuresNS;
using ConstantsNS;
using ParsingManagerNS;

namespace CommonNS
{
    public class LOPLoggingMgr
    {
        private static object m_lockItem = new object();
        private static bool m_bIsInitialized = false;
        private static String m_szFileName;
        private static StreamWriter m_sw;
        private String m_szComponent;

        ~LOPLoggingMgr()
        {
        }
        public static LOPLoggingMgr getInstance(String component)
        {
            if (m_bIsInitialized == false)
            {
                // Double-checked so the file is opened only once, even if several threads arrive
                // at the same time.
                lock (m_lockItem)
                {
                    if (m_bIsInitialized == false)
                    {
                        m_szFileName = System.Environment.GetEnvironmentVariable("TEMP");
                        m_szFileName = m_szFileName + "\\LOPper__" + Process.GetCurrentProcess().Id + ".log";
                        m_sw = File.AppendText(m_szFileName);
                        m_bIsInitialized = true;
                        m_sw.WriteLine(DateTime.Now.ToString("dd MMM yyyy hh:mm:ss.ffff tt") + "| <<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<Initializing LOPper>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
                    }
                }
            }
            return new LOPLoggingMgr { m_szComponent = component };
        }
        /// <summary>
        /// Joins the timestamp, the component tag and all arguments into one line. It writes
        /// nothing while the shared file is not open.
        /// </summary>
        public void Debug(params String[] list)
        {
            if (m_bIsInitialized == false)
                return;
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString("dd MMM yyyy hh:mm:ss.ffff tt"));
            sb.Append(" | " + m_szComponent + " | ");
            foreach (string szStr in list)
            {
                sb.Append(szStr);
            }
            lock (m_lockItem)
            {
                m_sw.WriteLine(sb.ToString());
                // Flushing after every line keeps the file current if the process ends abruptly.
                m_sw.Flush();
            }
        }
    }
}
