/*
 * Holds the settings passed to IAtInternetService.Initialize, with constructor defaults for
 * everything except the log subdomain and site number.
 */
namespace NormeZo.Atinternet
{
    public class XitiConfiguration
    {
        public string Log { get; set; }
        public string LogSSL { get; set; }
        public string Domain { get; set; }
        public int Site { get; set; }
        /// <summary>
        /// Sent to the native Configure call as its separate integer argument rather than in the
        /// settings map.
        /// </summary>
        public int Level2 { get; set; }
        public int StorageDuration { get; set; }
        public string Storage { get; set; }
        public bool Secure { get; set; }
        public bool HashUserId { get; set; }
        public string PixelPath { get; set; }
        public bool PersistIdentifiedVisitor { get; set; }
        public bool EnableCrashDetection { get; set; }
        public bool EnableLog { get; set; }
        public bool EnableDebug { get; set; }
        public string CustomIdClient { get; set; }
        /// <summary>
        /// When true and CustomIdClient is empty, a generated UUID kept in shared preferences
        /// becomes the client id.
        /// </summary>
        public bool ForceUseUUID { get; set; }

        /// <summary>
        /// Defaults include domain "xiti.com", storage duration 4, storage "required", pixel path
        /// "/hit.xiti" and forceUseUUID true. A plain new XitiConfiguration(log, site) therefore
        /// also gets a persisted UUID client id.
        /// </summary>
        public XitiConfiguration(string log,int site, int level2=0, string logSSL="", string domain = "xiti.com", int storageDuration = 4, string storage = "required", bool secure = false, bool hashUserId = false, string pixelPath = "/hit.xiti", bool persistIdentifiedVisitor = false, bool enableCrashDetection = true, bool enableLog = false, bool enableDebug = false, bool forceUseUUID = true, string customIdClient = null)
        {
            Log = log;
            Site = site; 
            LogSSL = logSSL;
            Domain = domain;
            StorageDuration = storageDuration;
            Storage = storage;
            Secure = secure;
            HashUserId = hashUserId;
            PixelPath = pixelPath;
            PersistIdentifiedVisitor = persistIdentifiedVisitor;
            EnableCrashDetection = enableCrashDetection;
            Level2 = level2;
            EnableLog = enableLog;
            EnableDebug = enableDebug;
            ForceUseUUID = forceUseUUID;
            CustomIdClient = customIdClient;
        }
    }
}
