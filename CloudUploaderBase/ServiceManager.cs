/*
 * Holds the uploader's shared services in a static locator and declares the enums and interfaces
 * that connectors and their host use to talk to each other. A host registers configuration, the
 * encode/decode helper, the job observer and the logger, and other code fetches them through the
 * Get methods, so a Get called before its Register yields null. Connectors report a
 * ConnectorResultCode from StartJob, while the lower-level connector operations hand back their
 * results through out parameters. IJobObserver has begin and end callbacks for a whole job, its
 * logon and each file, and every end callback carries a JobProcessResult.
 */
using System.Drawing;
using System.Windows.Forms; 
using System.Resources;
using System.Collections.Generic;

namespace CloudUploaderBase
{
    #region services interaction
    /// <summary>
    /// Process-wide registry held in static fields. Each Get returns null until its matching
    /// Register call, and registering again replaces the earlier service for every caller.
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// No locking is used, so these plain references are read and written by the methods below
        /// without any coordination between threads.
        /// </summary>
        static IConfiguration _Configuration;
        static ISecurityHelper _SecurityService;
        static IJobObserver _JobObeserver;
        static ILogger _Logger;
        /// <summary>
        /// Passing null clears the registration, so later GetConfiguration calls return null again;
        /// the other Register methods behave the same way for their fields.
        /// </summary>
        public static void RegisterConfiguration(IConfiguration service)
        {
            _Configuration = service;
        }
        public static void RegisterSecurityService(ISecurityHelper service)
        {
            _SecurityService = service;
        }
        public static void RegisterJobObserver(IJobObserver service)
        {
            _JobObeserver = service;
        }
        public static void RegisterLogService(ILogger service)
        {
            _Logger = service;
        }

        /// <summary>
        /// Returns the reference registered at the time of the call, so a caller that keeps the
        /// result will not see a later replacement.
        /// </summary>
        public static IConfiguration GetConfiguration()
        {
            return _Configuration;
        }
        public static ISecurityHelper GetSecurityService()
        {
            return _SecurityService ;
        }
        public static IJobObserver GetJobObserver()
        {
            return _JobObeserver;
        }
        public static ILogger GetLogger()
        {
            return _Logger;
        }
        
    }
    #endregion services interaction

    #region enums

    /// <summary>
    /// Member names match the ZH_CN resource string names, so rename both together. Numbering
    /// starts at 1, so the default value 0 has no named member.
    /// </summary>
    public enum ConnectorErrorCodes
    {
        ErrorCouldNotContactService = 1,
        ErrorInvalidCollection = 2,
        ErrorInvalidNotebook = 3,
        ErrorInvalidFolder = 4,
        ErrorInvalidCredentialsOrConfiguration = 5,
        ErrorCouldNotRetrieveDirectoryList = 6,
        ErrorUploadedFileNotFound = 7,
        ErrorUploadOperationFailed = 8,
        ErrorUploadSizeTooLarge = 9,
        ErrorCancelledlByUser = 10,
    }

    /// <summary>
    /// Uses the same values as JobProcessResultCode (0 success, 1 abort, 2 failure), so a numeric
    /// cast between the two keeps the meaning.
    /// </summary>
    public enum ConnectorResultCode
    {
        Success = 0,
        Abort = 1,
        Failed = 2,
    }

    public enum FormMode
    {
        DestinationConfigure = 0,
        JobConfigure = 1,
    }

    /// <summary>
    /// The value named Fail here is named Failed in ConnectorResultCode, but both are 2, so a cast
    /// between the two enums still matches.
    /// </summary>
    public enum JobProcessResultCode
    {
        Success = 0,
        Abort = 1,
        Fail = 2,
    }

    /// <summary>
    /// NoProxy is 0, so an unassigned ProxyType field defaults to using no proxy.
    /// </summary>
    public enum ProxyType
    {
        NoProxy = 0,
        DefaultsProxy = 1,
        ManualProxy = 2,
    }

    /// <summary>
    /// UnHandled is 0, so a new field or array element of this type starts out as UnHandled.
    /// </summary>
    public enum StatusCode
    {
        UnHandled = 0,
        Uploading = 1,
        Upload_Succed = 2,
        Upload_Failed = 3,
        Canceled = 4,
    }

    /// <summary>
    /// NoError is 0, so a default UIError value reports no error.
    /// </summary>
    public enum UIError
    {
        NoError = 0,
        DestinationNameError = 1,
        MissingSettings = 2,
        SavingSettingError = 3,
    }

    #endregion enums

    #region interfaces

    public interface IConfiguration
    {
        string AppDir { get; set; }
        string DestinationDir { get; set; }
        string JobsDir { get; set; }
        string PluginsDir { get; set; }
        IWin32Window ParentWnd { get; set; }
        List<string> AvailableDestinations { get; set; }
        string ProductKey { get; set; }
        string ProductCatalog { get; set; }
    }

    public interface IConnector
    {
        string Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool Generic { get; set; }
        Icon Icon { get; set; }
        long LimitationPerUpload { get; set; }

        bool Initialize();
        /// <summary>
        /// Dispose is declared directly instead of through IDisposable, so a using statement cannot
        /// be applied to a variable typed as IConnector.
        /// </summary>
        void Dispose();
        bool ShowJobConfigDialog(string jobId);
        /// <summary>
        /// Because the JobInfo is passed by ref, an implementation may replace the caller's
        /// instance, not only change its contents.
        /// </summary>
        ConnectorResultCode StartJob(ref JobInfo info);
        bool StopJob(string jobId);
        bool ShowSettingDialog(string settingId);
        IConnector Clone();
    }

    public interface IConnectorOperation
    {
        IConnector Connector { get; set; }

        /// <summary>
        /// Because results come back through out parameters, each implementation must assign every
        /// out argument before it returns normally, or it will not compile.
        /// </summary>
        void Logon(out ConnectorResult result);
        void RetainDirectory(out ApplicationDirectory directory, out ConnectorResult result);
        void CheckLocalFiles(string[] uploadedFiles, out ConnectorResult result);
        void UploadOneFile(string filePath, string folderName, out ConnectorResult result);
    }

    public interface IJobObserver
    {
        void OnAddJob(string sJobId);
        void OnNewJob(string sJobId);
        void OnRemoveJob(string sJobId);
        void OnBeginProcessJob(string sJobId);
        void OnBeginLogOn(string sJobId);
        void OnEndLogOn(string sJobId, JobProcessResult result);
        /// <summary>
        /// The same index and filePath are passed to both the begin and end callbacks, so an
        /// observer can pair the two calls for one file.
        /// </summary>
        void OnBeginProcessFile(string sJobId, int index, string filePath);
        void OnEndProcessFile(string sJobId, int index, string filePath, JobProcessResult result);
        void OnEndProcessJob(string sJobId, JobProcessResult result);
    }

    public interface ILogger
    {
        void WriteMessage(string sMsg);
    }

    public interface IResoureceFetcher
    {
        ResourceManager FindResource();
    }

    public interface ISecurityHelper
    {
        string DecodeString(string str);
        string EncodeString(string str);
    }

    #endregion interfaces

}
