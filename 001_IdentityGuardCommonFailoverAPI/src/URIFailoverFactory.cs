using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

namespace IdentityGuardCommonFailoverAPI
{
    #region delegate
    /// <summary>
    /// Implementations should return true only when the given URI answers; it is called from the
    /// background revert thread without the factory lock held.
    /// </summary>
    public interface TestConnection
    {
        // Expectation is to return true if a connection is established, false otherwise
        bool isAlive(string URI);
    }
    #endregion

    /// <summary>
    /// This is the base class for common failover framework. It handles the essential data structures
    /// and essential methods required to facilitate a failover among a set of URI location whose
    /// location, port, and protocol are encapsulated within the URI.
    /// </summary>
    public class URIFailoverFactory
    {
        #region private variables
        /// <summary>
        /// Index 0 is the preferred URI: the first valid, non-duplicate entry passed to the
        /// constructor, since invalid and duplicate entries take no slot.
        /// </summary>
        private const int PRIMARY = 0;
        // The amount of time to wait for the primary URI before failing over to the next available URI
        private TimeSpan m_restoreToPreferred = new TimeSpan(0,60,0); 
        // The amount of time to hold off retrying offline servers
        private TimeSpan m_holdOffTime = new TimeSpan(0,10,0); 
        // To support thread safe iteration, the list is created using two classes: ArrayList and a Dictionary.
        // The ArrayList constructs a fully synchronized ArrayList wrapper class using the encapsulated Collection.Synchronized(list) method.
        // The Dictionary is used for just a dictionary lookup 
        //  - modifying its key/value object members requires use of list.SyncRoot to gain access to its inner object called _syncRoot.
        private ArrayList m_uriList = null; 
        /// <summary>
        /// Every Server in the list is also reached by index through the lookup table, so entries
        /// must never be removed or reordered after initURI.
        /// </summary>
        private ArrayList m_uriListSync = null; // this is the synchronized wrapper class on the m_uriList
        // this is for dictionary lookup, to locate the offset into the array list.  
        // Since the URI serveri object is ref passed to from the dictionary to the ArrayList, we can 
        // easily change the server object, as the Server object is okay being directly part and parcel of both lists.  
        // The synchronized list class is needed only to protect the array list from add/delete
        private Hashtable m_uriLookupTable = null ; 
        /// <summary>
        /// Always a valid index into m_uriListSync, because initURI throws unless at least one URI
        /// was added.
        /// </summary>
        private int m_current = PRIMARY;
        private IGClientLogger m_logger = null;
        /// <summary>
        /// At most one live revert thread is kept; getNextURI starts a new one only when this is
        /// null or the previous one has exited.
        /// </summary>
        private Thread m_revertToPrimary = null;
        TestConnection m_testConnection = null;
        #endregion

        #region public methods
        /// <summary>
        /// 
        /// Initialize the URIFailoverFactory
        /// </summary>
        /// <param name="URIs">array of URIs to manage FailOver</param>
        /// <param name="restoreTime">time (TimeSpan) after which, failover will revert to preferred URI if it is available
        /// timspan == 0, then device won't go back to primary URI once fails over.
        /// </param>
        /// <param name="holdOffTime">Time (timespan)  for which URI will not be retried if it has failed in last holdOffTime mintues.
        /// If holdOffTime is &lt;= 0, hold off time is ignored</param>
        /// <param name="logger">an instance of an implementation of the logger interface</param>
        public URIFailoverFactory(String[] URIs,  ref TimeSpan restoreTime, ref TimeSpan holdOffTime, 
            IGClientLogger logger, TestConnection testConnection)
        {
            // ArgumentNullException(string) treats the text as the parameter name, so this message
            // shows up as ParamName.
            if (logger == null)
                throw new ArgumentNullException("An IGClientLogger must be supplied.");
            if (testConnection == null)
                throw new ArgumentNullException("A TestConnection must be supplied.");

            m_logger = logger;
            // Zero is allowed here and turns off reverting to the preferred URI; only negative
            // values fall back to the 60 minute default.
            if ( restoreTime.Ticks < 0)
            {
                m_logger.error("restoreTimeToPreferred is " + restoreTime.TotalSeconds + 
                    " but must be greater than or equal to 0.  restoreTimeToPreferred will be set to the default "
                    + m_restoreToPreferred.TotalSeconds, null);
                restoreTime = m_restoreToPreferred;
            }
            // Unlike restoreTime, zero is rejected and replaced with the 10 minute default, so a
            // failed URI is always held off for some time.
            if (holdOffTime.Ticks <= 0)
            {
                m_logger.error("holdOffTime is " + holdOffTime.TotalSeconds +
                    " but must be greater than 0.  holdOffTime will be set to the default "
                    + m_holdOffTime.TotalSeconds, null);
                holdOffTime = m_holdOffTime;
            }
            // restoreTime and holdOffTime are ref parameters, so any default substituted above is
            // also written back to the caller's variables.
            m_restoreToPreferred = restoreTime;
            m_holdOffTime = holdOffTime;
            m_testConnection = testConnection;
            initURI(URIs);
        }

        /// <summary>
        /// Initialize the URIFailoverFactory with the default restore and hold off times
        /// </summary>
        /// <param name="URIs">array of URIs to manage FailOver</param>
        /// <param name="logger">an instance of an implementation of the logger interface</param>
        /// <param name="testConnection">used to test whether the preferred URI is available again</param>
        public URIFailoverFactory(String[] URIs, IGClientLogger logger, TestConnection testConnection)
        {
            if (logger == null)
                throw new ArgumentNullException("An IGClientLogger must be supplied.");
            if (testConnection == null)
                throw new ArgumentNullException("A TestConnection must be supplied.");

            m_logger = logger;
            m_testConnection = testConnection;
            initURI(URIs);
        }

        /// <summary>
        /// Gets the next uri for failover.
        /// 
        /// returns null if none of the URIs are available
        /// </summary>
        public string getURI()
        {
            // If nothing is available, getNextAvailable leaves m_current unchanged, so later calls
            // keep retrying the same set.
            lock (this){
                // Check whether this is still active server
                if (((Server)m_uriListSync[m_current]).isAvailable(m_holdOffTime))
                    return ((Server)m_uriListSync[m_current]).getURI();
                // Pick a new server
                String uri = getNextAvailable(m_current);
                // A null return is normal when every URI failed within the hold-off period;
                // callers must handle it.
                if (uri == null)
                    m_logger.error("No more URIs available", null);
                return uri;
            }
        }

        /// <summary>
        /// Reports that URI has failed and returns the URI to use next; null or unknown input only
        /// falls back to getURI.
        /// </summary>
        public string getNextURI(String URI)
        {
            int pos;
            String next;
 
            lock (this) {
                if (URI == null)
                    return getURI();
                if (!m_uriLookupTable.Contains(URI))
                {
                    // this is an unlocatable URI--got an invalid value somewhere else...
                    m_logger.error("Invalid URI specified: " + URI, null);
                    return getURI();
                }
                // get location of server
                pos = (int)m_uriLookupTable[URI];
                // If the URI is still considered available, mark it as failed
                if (((Server)m_uriListSync[pos]).isAvailable(m_holdOffTime)) {
                    ((Server)m_uriListSync[pos]).setFailTime();
                    // Marking only while still available keeps the first failure time, so repeated
                    // reports do not extend the hold-off.
                    m_logger.info("Marking URI" + pos + " " + URI + " as failed", null);
                }
                // No need to change URI if not using it 
                if (pos != m_current)
                {
                    // A failure on a non-current URI just marks it; the active URI stays unless it
                    // is itself unavailable.
                    return getURI();
                }
                // We're using this URI getting a 'failover fault'
                m_logger.error("Current URI " + ((Server)m_uriListSync[m_current]).getURI()
                    + " is down, getting the next available URI", null);
                // Skips pos itself even if its hold-off has expired, since it was just reported as
                // failed.
                next = getNextAvailable(pos);
                // unless we are still on the primary, start checking whether the primary is back
                if (next == null || m_current != PRIMARY)
                {
                    // wait till the time to restore to primary server -- which will set current = primary, if primary seems to be up
                    if (m_restoreToPreferred.Ticks > 0 && (m_revertToPrimary == null || !m_revertToPrimary.IsAlive))
                    {
                        if (m_logger.isDebugEnabled())
                            m_logger.debug("Creating revertToPrimary thread", null);
                        // A background thread, so while it sleeps or loops it does not keep the
                        // process alive.
                        m_revertToPrimary = new Thread(new ThreadStart(this.RevertToPrimaryThread));
                        m_revertToPrimary.IsBackground = true;
                        // spawn thread to check if Primary is alive after m_restoreToPrimaryTime
                        m_revertToPrimary.Start();
                    }
                }
                return next;
            }
        }
        #endregion

        #region private methods
        private void initURI(String[] URIs)
        {
            int URIOffset;
            string errorMessage;
            int URICount;

            // catch an empty list
            if ((URIs == null) || URIs.Length == 0)
                throw new ArgumentException("No URIs were specified");

            m_uriLookupTable  = new Hashtable();
            m_uriList = new ArrayList();
            m_uriListSync = ArrayList.Synchronized(m_uriList);
            URIOffset = 0;
            errorMessage = null;
            // load up the array/dictionary construct with the servers, and validate the list passed in while at it...
            for (URICount = 0; URICount < URIs.Length; URICount++)
            {
                // validate...
                if (!isValidURI(URIs[URICount], out errorMessage))
                {
                    // Invalid entries are skipped without using an offset, so later URIs shift
                    // down; e.g. if entry 0 is invalid, entry 1 becomes the preferred URI.
                    m_logger.error("URI at location " + URICount + " is invalid and will be ignored. " + errorMessage, null);
                    continue;
                }

                // detect duplicates
                if (!m_uriLookupTable.Contains(URIs[URICount]))
                {
                    // go ahead and add it
                    m_uriLookupTable.Add(URIs[URICount], URIOffset);
                    // The offset stored in the lookup table must equal this Add's index; both
                    // advance only together.
                    m_uriListSync.Add(new URIFailoverFactory.Server(URIs[URICount]));
                    m_logger.info("Added URI" + URIOffset + " " + URIs[URICount], null);
                    URIOffset++;
                }
                else
                {
                    m_logger.error("Duplicate URI " + URIs[URICount] + " specified.", null);
                }
            }
            if (m_uriListSync.Count == 0)
                throw new ArgumentException("No valid URIs were specified");

            m_logger.info("URIFailoverFactory initialized with " + m_uriListSync.Count + " URIs", null);
            return;
        }

        private bool isValidURI(String uri, out String errorMsg)
        {
            bool validURI = true;
            errorMsg = null;
            try
            {
                // The Uri constructor is used only to validate; it throws for null or malformed
                // input.
                new Uri(uri);
            }
            catch (UriFormatException urie)
            {
                validURI = false;
                errorMsg = uri + " " + urie.Message;
            }
            catch (ArgumentNullException)
            {
                validURI = false;
                errorMsg = "The URI is empty.";
            }
            catch (Exception)
            {
                validURI = false;
                errorMsg = uri;
            }

            return validURI;
        }

        /// <summary>
        /// Returns the first available URI from index 0 upward, so lower indexes win, and sets
        /// m_current to it; m_current is untouched when null is returned.
        /// </summary>
        private String getNextAvailable(int failedServer)
        {
            int count;
            lock (this) { 
                if (m_logger.isDebugEnabled())
                    m_logger.debug("Iterating through list of URIs", null);
                count = m_uriListSync.Count;
                // Locks the list's SyncRoot so no Add can run while the indexes are walked.
                lock (m_uriListSync) {
                    for (int i=0; i < count; i++) 
                    {
                        if (i != failedServer) 
                        {
                            if (m_logger.isDebugEnabled())
                                m_logger.debug("Checking availability of URI" + i + " " + ((Server)m_uriListSync[i]).getURI(), null);
                            if (((Server)m_uriListSync[i]).isAvailable(m_holdOffTime))
                            {
                                m_current = i;
                                String uri = ((Server)m_uriListSync[i]).getURI();
                                m_logger.info("Failing over to URI" + i + " " + uri, null);
                                return uri;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Thread method that after the specific time restores the URIFailoverFactory to the primary URI
        /// </summary>
        private void RevertToPrimaryThread()
        {
            // Loops every m_restoreToPreferred until the preferred URI is current and available or
            // passes the test connection; it never stops otherwise.
            while (true)
            {
                m_logger.info("Will perform a test connection to preferred server in " + m_restoreToPreferred.TotalSeconds + " seconds", null);
                Thread.Sleep(m_restoreToPreferred);
                m_logger.debug("RevertToPrimaryThread has been started: checking for availability of preferred server " +
                    ((Server)m_uriListSync[0]).getURI(), null);
                bool boolCurrentIsPreferred = false;
                lock (this)
                {
                    // If getNextAvailable already moved back to index 0 after its hold-off
                    // expired, no test connection is needed.
                    if (m_current == PRIMARY && ((Server)m_uriListSync[m_current]).isAvailable(m_holdOffTime))
                        boolCurrentIsPreferred = true;
                }

                if (boolCurrentIsPreferred)
                {
                    m_logger.debug("Preferred server is already the active server.  Exiting RevertToPrimaryThread", null);
                    return;
                }

                m_logger.debug("Performing test connection to preferred server.", null);
                // Called outside the lock so a slow test does not block getURI and getNextURI.
                bool isAvailable = m_testConnection.isAlive(((Server)m_uriListSync[PRIMARY]).getURI());

                if (isAvailable) 
                {
                    m_logger.info("Test connection to preferred server passed.  Setting preferred server to be the active server.", null);
                    lock (this)
                    {
                        m_current = PRIMARY;
                        // needed to set it available again
                        ((Server)m_uriListSync[PRIMARY]).setIsAvailable();
                    }
                    m_logger.debug("Exiting RevertToPrimaryThread", null);
                    return;
                }
                else
                {
                    m_logger.info("Test connection to preferred server failed.", null);
                }
            } // keep doing this forever....
        }
        #endregion

        public class Server
        {
            private String m_URI = null;
            /// <summary>
            /// MinValue means never failed, so a new Server counts as available under any hold-off.
            /// </summary>
            private DateTime m_lastFailTime = DateTime.MinValue;

            /// <summary>
            /// Server class holds the URI of the server and last time the server failed.
            /// </summary>
            /// <param name="URI"></param>
            public Server(String URI)
            {
                m_URI = URI;
            }

            public void setFailTime()
            {
                m_lastFailTime = System.DateTime.Now;
            }

            public void setIsAvailable()
            {
                m_lastFailTime = System.DateTime.MinValue;
            }

            public String getURI()
            {
                return m_URI;
            }

            /// <param name="holdOffTime">time before which URI will not be marked available</param>
            public bool isAvailable(TimeSpan holdOffTime)
            {
                // Uses local time, so a clock change can shorten or lengthen the hold-off.
                if (System.DateTime.Now - m_lastFailTime > holdOffTime)
                    return true;
                else return false;
            }
        }
    }
}
