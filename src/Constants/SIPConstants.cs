/*
 * Holds two static lookup tables for SIP messages: a set of request method names and a map from
 * numeric response status codes to reason phrases. Both fields stay null until
 * InitializeSIPConstants, or the matching single initializer, has run, so any lookup before that
 * throws NullReferenceException. Each initializer builds a fresh collection and assigns it, so
 * calling it again replaces the table rather than adding to it.
 */
using System.Collections.Generic;

namespace DataStructuresNS
{
    class SIPConstants
    {
        /// <summary>
        /// Keyed by status code. A code absent from the table, such as 203, makes the indexer throw
        /// KeyNotFoundException, so codes read from incoming messages are better checked with
        /// TryGetValue or ContainsKey.
        /// </summary>
        public static Dictionary<int, string> SIPResponses;
        /// <summary>
        /// Uses the default string comparer, so membership is case-sensitive: Contains("INVITE") is
        /// true but Contains("invite") is false.
        /// </summary>
        public static HashSet<string> SIPRequests;

        public static void InitializeSIPConstants()
        {
            // The two tables do not depend on each other, so the order of these calls does not
            // matter.
            InitializeSIPResponses();
            InitializeSIPRequests();
        }
        public static void InitializeSIPRequests()
        {
            // Assigning a new set drops the previous contents, while code that kept a reference to
            // the old set still sees the old one.
            SIPRequests = new HashSet<string>();

            // HashSet.Add returns false on a duplicate instead of throwing, so a repeated method
            // name here would be silently ignored.
            SIPRequests.Add("INVITE");
            SIPRequests.Add("ACK");
            SIPRequests.Add("BYE");
            SIPRequests.Add("CANCEL");
            SIPRequests.Add("OPTIONS");
            SIPRequests.Add("REGISTER");
            SIPRequests.Add("PRACK");
            SIPRequests.Add("SUBSCRIBE");
            SIPRequests.Add("NOTIFY");
            SIPRequests.Add("PUBLISH");
            SIPRequests.Add("INFO");
            SIPRequests.Add("REFER");
            SIPRequests.Add("MESSAGE");
            SIPRequests.Add("UPDATE");
            SIPRequests.Add("BENOTIFY");
        }

        public static void InitializeSIPResponses()
        {
            // As with the request set, each call starts from an empty dictionary and replaces the
            // shared reference.
            SIPResponses = new Dictionary<int, string>();

            // Dictionary.Add throws ArgumentException on a duplicate key, so every code may appear
            // only once. A repeated code would stop initialization partway and leave the field
            // holding a partly filled table.
            SIPResponses.Add(100, "Trying");
            SIPResponses.Add(180, "Ringing");
            SIPResponses.Add(181, "Call is Being Forwarded");
            SIPResponses.Add(182, "Queued");
            SIPResponses.Add(183, "Session in Progress");
            SIPResponses.Add(199, "Early Dialog Terminated");
            SIPResponses.Add(200, "OK");
            SIPResponses.Add(202, "Accepted");
            SIPResponses.Add(204, "No Notification");
            SIPResponses.Add(300, "Multiple Choices");
            SIPResponses.Add(301, "Moved Permanently");
            SIPResponses.Add(302, "Moved Temporarily");
            SIPResponses.Add(305, "Use Proxy");
            SIPResponses.Add(380, "Alternative Service");
            SIPResponses.Add(400, "Bad Request");
            SIPResponses.Add(401, "Unauthorized");
            SIPResponses.Add(402, "Payment Required");
            SIPResponses.Add(403, "Forbidden");
            SIPResponses.Add(404, "Not Found");
            SIPResponses.Add(405, "Method Not Allowed");
            SIPResponses.Add(406, "Not Acceptable");
            SIPResponses.Add(407, "Proxy Authentication Required");
            SIPResponses.Add(408, "Request Timeout");
            SIPResponses.Add(409, "Conflict");
            SIPResponses.Add(410, "Gone");
            SIPResponses.Add(411, "Length Required");
            SIPResponses.Add(412, "Conditional Request Failed");
            SIPResponses.Add(413, "Request Entity Too Large");
            SIPResponses.Add(414, "Request-URI Too Long");
            SIPResponses.Add(415, "Unsupported Media Type");
            SIPResponses.Add(416, "Unsupported URI Scheme");
            SIPResponses.Add(417, "Unknown Resource-Priority");
            SIPResponses.Add(420, "Bad Extension");
            SIPResponses.Add(421, "Extension Required");
            SIPResponses.Add(422, "Session Interval Too Small");
            SIPResponses.Add(423, "Interval Too Brief");
            SIPResponses.Add(424, "Bad Location Information");
            SIPResponses.Add(428, "Use Identity Header");
            SIPResponses.Add(429, "Provide Referrer Identity");
            SIPResponses.Add(430, "Flow Failed");
            SIPResponses.Add(433, "Anonymity Disallowed");
            SIPResponses.Add(436, "Bad Identity-Info");
            SIPResponses.Add(437, "Unsupported Certificate");
            SIPResponses.Add(438, "Invalid Identity Header");
            SIPResponses.Add(439, "First Hop Lacks Outbound Support");
            SIPResponses.Add(470, "Consent Needed");
            SIPResponses.Add(480, "Temporarily Unavailable");
            SIPResponses.Add(481, "Call/Transaction Does Not Exist");
            SIPResponses.Add(482, "Loop Detected");
            SIPResponses.Add(483, "Too Many Hops");
            SIPResponses.Add(484, "Address Incomplete");
            SIPResponses.Add(485, "Ambiguous");
            SIPResponses.Add(486, "Busy Here");
            SIPResponses.Add(487, "Request Terminated");
            SIPResponses.Add(488, "Not Acceptable Here");
            SIPResponses.Add(489, "Bad Event");
            SIPResponses.Add(491, "Request Pending");
            SIPResponses.Add(493, "Undecipherable");
            SIPResponses.Add(494, "Security Agreement Required");
            SIPResponses.Add(500, "Server Internal Error");
            SIPResponses.Add(501, "Not Implemented");
            SIPResponses.Add(502, "Bad Gateway");
            SIPResponses.Add(503, "Service Unavailable");
            SIPResponses.Add(504, "Server Time-out");
            SIPResponses.Add(505, "Version Not Supported");
            SIPResponses.Add(513, "Message Too Large");
            SIPResponses.Add(580, "Precondition Failure");
            SIPResponses.Add(600, "Busy Everywhere");
            SIPResponses.Add(603, "Decline");
            SIPResponses.Add(604, "Does Not Exist Anywhere");
            // 406 and 606 map to the same phrase, so a reverse lookup from phrase to code would
            // not give a single answer.
            SIPResponses.Add(606, "Not Acceptable");
        }
    }
}
