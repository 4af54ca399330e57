/*
 * Keeps a local repository of per-device EGD configuration XML documents under the system's
 * working directory and keeps it in step with an EgdCfgServer reached through a lazily configured
 * EgdCfgClient. Reads go through a local configuration summary, built once from document headers,
 * that records each document's config time and file write time; a changed write time causes a
 * reload, and, when the server is enabled and online and no local-only read is asked for, a server
 * copy with a newer or different config time can replace the local one. A file watcher reloads
 * documents as their files change on disk. Puts write files and update that summary, while the
 * equalize, publish and compare routines push local documents to the server or report whether both
 * sides match. Server summaries are cached for ten seconds behind a static lock shared by all
 * instances.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.InternalInterfaces;
using QuataTro.Util;
using QuataTro.Automation;
using System.Reflection;
using System.Globalization;

namespace QuataTro.Config.SystemConfig
{
    /// <summary>
    /// Implements the repository, status and last-error interfaces over one ISystem. Public
    /// GetObject overloads resolve a producer id to a device name, then a name to a file path.
    /// Every call on the document accessor or the server client is wrapped in lock(this), because
    /// the file watcher's callbacks run on another thread and share both objects with callers.
    /// </summary>
    public class EgdCfgRepositoryReaderWriter : HasLastConfigErrorBase, IEgdRepositoryEx, IRepositoryStatus
    {
        #region >>> Constants and static variables <<<

        /// <summary>
        /// Version of the EGD EgdCfgClient Specification to which this repository reader/writer is conforming.
        /// </summary>
        protected static string m_EgdSpecVersion = "3.04";

        /// <summary>
        /// Static, so every instance, including the background comparison instance, serializes the
        /// OpenDevice and ReleaseComponent pair in GetFileName on the same object.
        /// </summary>
        private static object m_LockSysOpenDeviceLockObj = new object();
        /// <summary>
        /// Static sync root for refreshing server summaries, shared by all instances and exposed
        /// through ConfigServerGetSummarySyncRoot. GetLastServerSummary takes it first and
        /// lock(this) second.
        /// </summary>
        private static object m_ConfigServerGetSummarySyncRoot = new object();

        /// <summary>
        /// Config-time seconds of the master symbol table last loaded or written by any instance,
        /// because the field is static. GetMasterSymbols(true) serves its cached table only while
        /// that table's ConfigTime.Seconds equals this value. The file watcher sets it to 0 so that
        /// the next local read goes back to disk.
        /// </summary>
        private static uint m_LastMasterSymbolTableWrittenConfigSeconds;

        #endregion

        #region >>> Fields <<<

        /// <summary>
        /// Source of the working directory, the device list and every EgdCfgServer setting. It is
        /// obtained with an "as" cast from the ISystem passed to the constructor.
        /// </summary>
        protected ISystemInternal m_Sys;
        /// <summary>
        /// Built once in the constructor from the executing assembly's full name and
        /// m_EgdSpecVersion. GetRepositoryProperties returns this same object.
        /// </summary>
        protected RepositoryProperties m_RepositoryVersion;
        /// <summary>
        /// Local configuration summary, created on the first ConfigSummary access. After that,
        /// puts, deletes, reloads and NodeEqual update it in place; no code in this class rebuilds
        /// it once it is set.
        /// </summary>
        protected IEgdConfigurationSummary m_ConfigSummary;
        /// <summary>
        /// Loads and writes all document files. Callers clear its error before each use and check
        /// IsError afterwards, so one call's failure is not read as another's.
        /// </summary>
        private EgdDocumentAccessor m_DocAccessor;
        /// <summary>
        /// Created on first use by the EgdCfgClient property, which also copies the current server
        /// settings into it on every access.
        /// </summary>
        private EgdCfgClient m_EgdCfgClient;
        /// <summary>
        /// Cached master symbol table. It may come from the local file, from the server, or from
        /// the last PutObject of that type.
        /// </summary>
        private EgdMasterSymbolTable m_MasterSymbols;
        /// <summary>
        /// Set only on paths where the server was asked for the master symbol table.
        /// MasterSymboltableAbsentFromEgdCfgServer treats null as "the server has none".
        /// </summary>
        private EgdMasterSymbolTable m_MasterSymbolsObtainedFromServer;
        /// <summary>
        /// Watches the working directory for changed XML files. It stays null when the directory is
        /// not set or cannot be created.
        /// </summary>
        private FileSystemWatcher m_FileWatcher;
        /// <summary>
        /// Checked by CompareSummaries so that a comparison on a disposed instance reports Unknown.
        /// </summary>
        private bool m_IsDisposed;
        /// <summary>
        /// Last summary received from the server. Several methods write GetServerSummary's result
        /// back into it. CompareRepositories and CompareSummaries remove the entry NodeSummaries[0]
        /// from this same cached object, so later cache hits lack that entry until a new summary
        /// object arrives.
        /// </summary>
        private IEgdConfigurationSummary m_ServerConfigSummary;
        /// <summary>
        /// UTC time of the last server summary refresh that left a summary cached;
        /// GetLastServerSummary compares it against the ten-second window.
        /// </summary>
        private DateTime m_LastGetServerSummaryTime;
        /// <summary>
        /// Second instance over the same system, created on the first RepositoryEqualsCfgServer
        /// read. It has its own client, server summary cache and master table cache, so comparisons
        /// do not replace this instance's caches.
        /// </summary>
        private EgdCfgRepositoryReaderWriter m_CompareBackgroundReaderWriter;

        #endregion

        #region >>> Constructor/Dispose <<<

        /// <summary>
        /// Allocate a new instance of an EgdCfg repository
        /// </summary>
        public EgdCfgRepositoryReaderWriter(ISystem sys)
        {
            // The third argument is passed as null; the same properties object is returned for the
            // lifetime of the instance.
            m_RepositoryVersion = new RepositoryProperties(Assembly.GetExecutingAssembly().FullName, m_EgdSpecVersion, null);

            m_Sys = sys as ISystemInternal;
            m_DocAccessor = new EgdDocumentAccessor(true);

            // The watcher is created only when a working directory is set. If it is still null
            // when CreateConfigSummary runs, that method tries again.
            if (!string.IsNullOrEmpty(m_Sys.WorkingDirectory))
            {
                createFileSystemWatcher();
            }
        }

        /// <summary>
        /// Dispose Method of the EgdCfgRepositoryReaderWriter class.
        /// </summary>
        public void Dispose()
        {
            // Set first, so a CompareSummaries call already running returns Unknown from now on.
            m_IsDisposed = true;
            // Events are switched off before the handler is detached and the watcher disposed, so
            // no further change notification reaches this instance.
            if (m_FileWatcher != null)
            {
                m_FileWatcher.EnableRaisingEvents = false;
                m_FileWatcher.Changed -= m_FileWatcher_Changed;
                m_FileWatcher.Dispose();
                m_FileWatcher = null;
            }

            // The field keeps the disposed instance, so a later RepositoryEqualsCfgServer read
            // reuses it and gets Unknown from its m_IsDisposed check.
            if (m_CompareBackgroundReaderWriter != null)
            {
                m_CompareBackgroundReaderWriter.Dispose();
            }
        }

        #endregion

        #region >>> File Watching <<<

        /// <summary>
        /// Creates a filesystem watcher to the Systems WorkingDirectory
        /// </summary>
        private void createFileSystemWatcher()
        {
            // The directory is created when missing. If creation throws, the error is traced and
            // the method returns with m_FileWatcher still null, so no change tracking happens
            // until a later call succeeds.
            if (!Directory.Exists(m_Sys.WorkingDirectory))
            {
                try
                {
                    Directory.CreateDirectory(m_Sys.WorkingDirectory);
                }
                catch (Exception createDirException)
                {
                    GeTrace.WriteLineIf(GeTrace.TraceError, "The system working folder does not exist and could not be created.  The EGD Cfg Server equality check will not occur.  Working folder is: " + m_Sys.WorkingDirectory + " The Exception was " + createDirException.Message);
                    return;
                }
            }

            // The watcher covers the working directory and its subdirectories, because device
            // documents live one level down in per-device folders.
            m_FileWatcher = new FileSystemWatcher(m_Sys.WorkingDirectory);
            m_FileWatcher.Filter = "*.xml";
            // Only LastWrite and CreationTime changes are reported, and only the Changed event is
            // subscribed, so created, deleted or renamed files raise no handler here.
            m_FileWatcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime;
            // A 16 KB internal buffer holds more queued notifications before the watcher overflows
            // when many files are written at once.
            m_FileWatcher.InternalBufferSize = 16384;
            m_FileWatcher.IncludeSubdirectories = true;
            m_FileWatcher.Changed += new FileSystemEventHandler(m_FileWatcher_Changed);
            // Raising is enabled last, after the handler is attached, so no event arrives before a
            // handler exists.
            m_FileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// When a .xml file changes update the appropriate variable reference
        /// </summary>
        /// <param name="sender">Not Used.</param>
        /// <param name="e"><see cref="FileSystemEventArgs">File System Event Arguments</see>Information about the file that changed.</param>
        private void m_FileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // e.Name is relative to the watched folder and can include the device subfolder, so
            // only its leaf file name is passed on together with the full path. FileSystemWatcher
            // raises this event on a thread-pool thread, which is why the loads it starts run
            // under lock(this).
            FileWatcherFileChange(Path.GetFileName(e.Name), e.FullPath);
        }

        /// <summary>
        /// Maps a changed file to a reload. MasterSymbolTable.xml is matched by name alone, at any
        /// depth. Any other document counts only when its folder's parent is exactly
        /// WorkingDirectory, compared as a case-sensitive string. Example: with WorkingDirectory
        /// C:\W, the file C:\W\Dev1\SymbolTable.xml gives devName "Dev1" and reloads eSymbolTable.
        /// C:\W\Dev1\Sub\SymbolTable.xml has parent C:\W\Dev1 and is ignored, and so is
        /// C:\W\SymbolTable.xml, whose parent is C:\.
        /// </summary>
        private void FileWatcherFileChange(string fileName, string fullPath)
        {
            if ("MasterSymbolTable.xml".Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
            {
                m_LastMasterSymbolTableWrittenConfigSeconds = 0;
                // With the static seconds reset to 0, the cached table fails the freshness check
                // in GetMasterSymbols, which then reads the file again.
                GetMasterSymbols(true);
                return;
            }

            // GetDirectoryName returns null for a root path, so a file that has no folder part
            // stops here.
            string devName = Path.GetDirectoryName(fullPath);
            if (devName == null || m_Sys == null || m_Sys.WorkingDirectory == null)
            {
                return;
            }

            string devParent = Path.GetDirectoryName(devName);
            if (string.IsNullOrEmpty(devParent))
            {
                return;
            }

            // is the modified directory NOT a device sub-directory of WorkingDirectory? (e.g., this path is not the file we need to track)
            if (!devParent.Equals(m_Sys.WorkingDirectory))
            {
                return;
            }
            // The leaf folder name is taken as the device name. It has to match the name used in
            // the local summary for the reload to update that summary.
            devName = Path.GetFileName(devName);

            if (!string.IsNullOrEmpty(devName))
            {
                // Each match calls GetObject with localCopy true and discards the result. The call
                // matters for its side effect: when the summary lists the document and the file's
                // write time differs from the recorded one, the summary's modified and config
                // times are updated from the reloaded file. Unknown file names are ignored.
                if (fileName.Equals("ConsumedData.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    GetObject(EgdConfigDocType.eConsumedData, devName, true);
                }
                else if (fileName.Equals("GeSymbolTable.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    GetObject(EgdConfigDocType.eGeSymbolTable, devName, true);
                }
                else if (fileName.Equals("GuiDevice.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    GetObject(EgdConfigDocType.eGuiDevice, devName, true);
                }
                else if (fileName.Equals("EGDProfile.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    GetObject(EgdConfigDocType.eProfile, devName, true);
                }
                else if (fileName.Equals("ProducedData.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    GetObject(EgdConfigDocType.eProducedData, devName, true);
                }
                else if (fileName.Equals("SymbolTable.xml", StringComparison.InvariantCultureIgnoreCase))
                {
                    GetObject(EgdConfigDocType.eSymbolTable, devName, true);
                }
            }
        }
        #endregion

        #region >>> Implementation of IEgdImageRepository interface <<<

        /// <summary>
        /// Return current Repository Information.
        /// </summary>
        public IEgdRepositoryProperties GetRepositoryProperties()
        {
            // Clears the last error so that a caller checking IsError afterwards sees no stale
            // failure from an earlier call.
            ClearLastError();
            return m_RepositoryVersion;
        }

        /// <summary>
        /// Builds the path of a document file. The master table sits directly in WorkingDirectory.
        /// A device document sits in the device's own working directory when the device is loaded,
        /// otherwise in WorkingDirectory\deviceName. Example: device "Dev1" not loaded,
        /// WorkingDirectory C:\W and eProfile give C:\W\Dev1\EGDProfile.xml. Types that have no
        /// file, such as the summaries, give null, and File.Exists(null) returns false.
        /// </summary>
        private string GetFileName(EgdConfigDocType docType, string deviceName)
        {
            if (docType == EgdConfigDocType.eMasterSymbolTable)
            {
                return Path.Combine(m_Sys.WorkingDirectory, "MasterSymbolTable.xml");
            }

            string deviceWorkingDirectory = null;
            IDevice device = null;
            // The static lock keeps other instances from opening or releasing the device between
            // the load check and the release.
            lock (m_LockSysOpenDeviceLockObj)
            {
                try
                {
                    // A loaded device reports its own working directory, which can differ from the
                    // default folder built from the device name.
                    if (m_Sys.IsComponentCurrentlyLoaded(deviceName))
                    {
                        // The device is opened with this instance as owner, so the release in the
                        // finally block must pass the same owner.
                        device = m_Sys.OpenDevice(deviceName, null, this);
                        deviceWorkingDirectory = device.WorkingDirectory;
                    }
                    else
                    {
                        deviceWorkingDirectory = Path.Combine(m_Sys.WorkingDirectory, deviceName);
                    }

                    switch (docType)
                    {
                        case EgdConfigDocType.eSymbolTable:
                            return Path.Combine(deviceWorkingDirectory, "SymbolTable.xml");

                        case EgdConfigDocType.eProducedData:
                            return Path.Combine(deviceWorkingDirectory, "ProducedData.xml");

                        case EgdConfigDocType.eProfile:
                            return Path.Combine(deviceWorkingDirectory, "EGDProfile.xml");

                        case EgdConfigDocType.eGuiDevice:
                            return Path.Combine(deviceWorkingDirectory, "GuiDevice.xml");

                        case EgdConfigDocType.eGeSymbolTable:
                            return Path.Combine(deviceWorkingDirectory, "GeSymbolTable.xml");

                        case EgdConfigDocType.eConsumedData:
                            return Path.Combine(deviceWorkingDirectory, "ConsumedData.xml");

                        default:
                            return null;
                    }
                }
                finally
                {
                    // The finally block runs after each switch branch has computed its return
                    // value, so the device is released on every path, including null results and
                    // exceptions.
                    if (device != null)
                    {
                        m_Sys.ReleaseComponent(device, this);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new summary from the headers alone of the six device document types for each
        /// device in m_Sys.Devices. A device's node is created from the first header that loads,
        /// keyed by device name with that header's producer id, and later documents reuse it. Each
        /// entry records the header's config time and the file's UTC write time. The result is null
        /// when m_Sys is null.
        /// </summary>
        private IEgdConfigurationSummary CreateConfigSummary()
        {
            if (m_Sys != null)
            {
                // The watcher is created here if the constructor skipped it or failed, so once a
                // summary exists the summary and the files on disk can be kept in step.
                if (m_FileWatcher == null)
                {
                    createFileSystemWatcher();
                }
                IEgdConfigurationSummary configSum = new EgdCoeConfigurationSummary();
                ((EgdCoeConfigurationSummary.NodeSummaryCollection)configSum.NodeSummaries).AllowDuplicateProducerIds = true;

                foreach (string devName in m_Sys.Devices.Names)
                {
                    var dev = m_Sys.Devices[devName];
                    if (dev != null)
                    {
                        // This flag records that a file exists, not that its header loaded, so at
                        // the end it separates devices with unreadable files from devices with no
                        // files at all.
                        bool atLeastOneDocFound = false;
                        IEgdNodeSummary nodeSum = null;
                        string filePath = GetFileName(EgdConfigDocType.eGuiDevice, devName);
                        if (File.Exists(filePath))
                        {
                            atLeastOneDocFound = true;
                            IStandardEgdXmlDocument docObj;
                            // Header loads take lock(this) because the file watcher's thread can
                            // use the same document accessor at the same time.
                            lock (this)
                            {
                                docObj = m_DocAccessor.LoadHeader(EgdConfigDocType.eGuiDevice, filePath, true);
                            }
                            if (docObj != null)
                            {
                                // The write time is read right after the header load. GetObject
                                // later compares it with the file's current write time to decide
                                // whether to reload.
                                DateTime modTime = File.GetLastWriteTimeUtc(filePath);
                                nodeSum = configSum.NodeSummaries.Add(devName, docObj.ProducerId);
                                nodeSum.Documents.Add(EgdConfigDocType.eGuiDevice, docObj.ConfigTime, new EgdTimeSpec(modTime));
                            }
                        }

                        filePath = GetFileName(EgdConfigDocType.eProducedData, devName);
                        if (File.Exists(filePath))
                        {
                            atLeastOneDocFound = true;
                            IStandardEgdXmlDocument docObj;
                            lock (this)
                            {
                                docObj = m_DocAccessor.LoadHeader(EgdConfigDocType.eProducedData, filePath, true);
                            }
                            if (docObj != null)
                            {
                                DateTime modTime = File.GetLastWriteTimeUtc(filePath);
                                if (nodeSum == null)
                                {
                                    nodeSum = configSum.NodeSummaries.Add(devName, docObj.ProducerId);
                                }
                                nodeSum.Documents.Add(EgdConfigDocType.eProducedData, docObj.ConfigTime, new EgdTimeSpec(modTime));
                            }
                        }

                        filePath = GetFileName(EgdConfigDocType.eConsumedData, devName);
                        if (File.Exists(filePath))
                        {
                            atLeastOneDocFound = true;
                            IStandardEgdXmlDocument docObj;
                            lock (this)
                            {
                                docObj = m_DocAccessor.LoadHeader(EgdConfigDocType.eConsumedData, filePath, true);
                            }
                            if (docObj != null)
                            {
                                DateTime modTime = File.GetLastWriteTimeUtc(filePath);
                                if (nodeSum == null)
                                {
                                    nodeSum = configSum.NodeSummaries.Add(devName, docObj.ProducerId);
                                }
                                nodeSum.Documents.Add(EgdConfigDocType.eConsumedData, docObj.ConfigTime, new EgdTimeSpec(modTime));
                            }
                        }

                        filePath = GetFileName(EgdConfigDocType.eSymbolTable, devName);
                        if (File.Exists(filePath))
                        {
                            atLeastOneDocFound = true;
                            IStandardEgdXmlDocument docObj;
                            lock (this)
                            {
                                docObj = m_DocAccessor.LoadHeader(EgdConfigDocType.eSymbolTable, filePath, true);
                            }
                            if (docObj != null)
                            {
                                DateTime modTime = File.GetLastWriteTimeUtc(filePath);
                                if (nodeSum == null)
                                {
                                    nodeSum = configSum.NodeSummaries.Add(devName, docObj.ProducerId);
                                }
                                nodeSum.Documents.Add(EgdConfigDocType.eSymbolTable, docObj.ConfigTime, new EgdTimeSpec(modTime));
                            }
                        }

                        filePath = GetFileName(EgdConfigDocType.eGeSymbolTable, devName);
                        if (File.Exists(filePath))
                        {
                            atLeastOneDocFound = true;
                            IStandardEgdXmlDocument docObj;
                            lock (this)
                            {
                                docObj = m_DocAccessor.LoadHeader(EgdConfigDocType.eGeSymbolTable, filePath, true);
                            }
                            if (docObj != null)
                            {
                                DateTime modTime = File.GetLastWriteTimeUtc(filePath);
                                if (nodeSum == null)
                                {
                                    nodeSum = configSum.NodeSummaries.Add(devName, docObj.ProducerId);
                                }
                                nodeSum.Documents.Add(EgdConfigDocType.eGeSymbolTable, docObj.ConfigTime, new EgdTimeSpec(modTime));
                            }
                        }

                        filePath = GetFileName(EgdConfigDocType.eProfile, devName);
                        if (File.Exists(filePath))
                        {
                            atLeastOneDocFound = true;
                            IStandardEgdXmlDocument docObj;
                            lock (this)
                            {
                                docObj = m_DocAccessor.LoadHeader(EgdConfigDocType.eProfile, filePath, true);
                            }
                            if (docObj != null)
                            {
                                DateTime modTime = File.GetLastWriteTimeUtc(filePath);
                                if (nodeSum == null)
                                {
                                    nodeSum = configSum.NodeSummaries.Add(devName, docObj.ProducerId);
                                }
                                nodeSum.Documents.Add(EgdConfigDocType.eProfile, docObj.ConfigTime, new EgdTimeSpec(modTime));
                            }
                        }
                        // A device of type EgdCoeExternalDevice with files but no readable header
                        // still gets a node, with the producer id the server summary gives for its
                        // name, or 0 when the server does not know it. When the server is off or
                        // has no summary, no node is added.
                        if (atLeastOneDocFound && nodeSum == null && dev.DeviceType == ComponentType.EgdCoeExternalDevice)
                        {
                            // check EGD Cfg Server for node summary only.
                            PutObjectExternalDeviceNodeSummaryOnly(devName, configSum);
                        }
                    }
                }

                // refresh the timestamp attribute timestamp.
                configSum.ConfigTime.SetToCurrentTime();

                // The summary time is set to now after all nodes are added, so the finished
                // summary is stamped as of this build.
                return configSum;
            }

            return null;
        }

        /// <summary>
        /// Builds the summary on first access and caches it. When m_Sys is null the build returns
        /// null, so each later access tries the build again.
        /// </summary>
        private IEgdConfigurationSummary ConfigSummary
        {
            get
            {
                if (m_ConfigSummary == null)
                {
                    m_ConfigSummary = CreateConfigSummary();
                }
                return m_ConfigSummary;
            }
        }

        /// <summary>
        /// Gets an XML document from the NFS referenced by the Enumeration EgdConfigDocType param value.
        /// </summary>
        /// <param name="docType">
        /// The document from which IP Address the data was received.  The EgdConfigDocType 
        /// Enumeration for reference.
        /// </param>
        /// <param name="producerId">
        /// The Producer/Consumer Id of the device to locate.
        /// </param>
        /// <returns>
        /// The EgdXmlDocument that references an XML document on the NFS.
        /// <para>
        ///     If a document is not found on the NFS return's a null.
        /// </para>
        /// </returns>
        public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, uint producerId)
        {
            // Defaults to localCopy false, so when the server is enabled and online it may be
            // consulted.
            return GetObject(docType, producerId, false);
        }

        /// <summary>
        /// Returns the master symbol table. A local request can be served from the cache. Otherwise
        /// a readable local file is loaded and, for server requests, checked against the server. A
        /// missing or unreadable file falls back to the server when it is online. Without the
        /// server, an error is set and null is returned.
        /// </summary>
        private IEgdMasterSymbolTable GetMasterSymbols(bool localCopy)
        {
            // Cache hit example: PutObject writes a table with ConfigTime.Seconds 1000 and sets
            // the static value to 1000. GetMasterSymbols(true) then returns the cached table
            // without touching the disk until the watcher resets the value to 0.
            if (localCopy && m_MasterSymbols != null && m_LastMasterSymbolTableWrittenConfigSeconds == m_MasterSymbols.ConfigTime.Seconds)
            {
                return m_MasterSymbols;
            }

            string filePath = GetFileName(EgdConfigDocType.eMasterSymbolTable, null);
            string errorMsg;

            if (File.Exists(filePath))
            {
                // A new table replaces the cache before loading, so a successful load always
                // leaves a table read from the current file.
                m_MasterSymbols = new EgdMasterSymbolTable();
                m_DocAccessor.ClearLastError();
                lock (this)
                {
                    m_DocAccessor.LoadDocument(m_MasterSymbols, filePath, true);
                    m_LastMasterSymbolTableWrittenConfigSeconds = m_MasterSymbols.ConfigTime.Seconds;
                }
                if (m_DocAccessor.IsError())
                {
                    // The table that failed to load is not kept, so the next call reads the file
                    // again instead of taking it from the cache.
                    if (localCopy || !m_Sys.EgdCfgServerEnableAndOnline)
                    {
                        // The read error names the document type, the path and the accessor's
                        // message. The method then returns null with the cache cleared.
                        errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentReadError,
                                                    new object[] { EgdConfigDocType.eMasterSymbolTable.ToString(),
                                                                   filePath, m_DocAccessor.LastErrorMsg });
                        SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                        m_MasterSymbols = null;
                        return null;
                    }
                    // The local file could not be read and the server is online, so the server
                    // copy replaces it completely, even if that copy is null.
                    lock (this)
                    {
                        m_MasterSymbols = EgdCfgClient.GetObject(EgdConfigDocType.eMasterSymbolTable, 0) as EgdMasterSymbolTable;
                        if (EgdCfgClient.IsError())
                        {
                            SetLastError(EgdCfgClient.LastError);
                        }
                    }
                    m_MasterSymbolsObtainedFromServer = m_MasterSymbols;
                    return m_MasterSymbols;
                }
                // The file loaded and a server read was asked for. The server is queried with the
                // local config time. Example: local seconds 500, server 600, so the server table
                // is cached and returned. If the server answers eCfgReposUnchangedDocReg, the
                // local table is returned and recorded as confirmed by the server. On other
                // outcomes the client's result is returned, and the cache keeps the local table
                // unless the server supplied a valid one.
                if (!localCopy && m_Sys.EgdCfgServerEnableAndOnline)
                {
                    EgdMasterSymbolTable masterSymbols;
                    lock (this)
                    {
                        masterSymbols = EgdCfgClient.GetObject(EgdConfigDocType.eMasterSymbolTable, 0, m_MasterSymbols.ConfigTime) as EgdMasterSymbolTable;
                        if (masterSymbols != null && !EgdCfgClient.IsError())
                        {
                            m_MasterSymbols = masterSymbols;
                            m_MasterSymbolsObtainedFromServer = masterSymbols;
                        }
                        if (EgdCfgClient.LastErrorCode == ConfigStatusCode.eCfgReposUnchangedDocReg)
                        {
                            m_MasterSymbolsObtainedFromServer = m_MasterSymbols;
                            return m_MasterSymbols;
                        }
                        return masterSymbols;
                    }
                }
                return m_MasterSymbols;
            }
            // There is no local file. The server is asked with the cached table's config time when
            // a table is cached, for example from an earlier put, and otherwise unconditionally.
            // The cache is replaced only by a non-null, error-free answer, and the cached value is
            // then recorded as obtained from the server.
            if (!localCopy && m_Sys.EgdCfgServerEnableAndOnline)
            {
                EgdMasterSymbolTable newSymbols;
                lock (this)
                {
                    if (m_MasterSymbols != null)
                    {
                        newSymbols = EgdCfgClient.GetObject(EgdConfigDocType.eMasterSymbolTable, 0, m_MasterSymbols.ConfigTime) as EgdMasterSymbolTable;
                    }
                    else
                    {
                        newSymbols = EgdCfgClient.GetObject(EgdConfigDocType.eMasterSymbolTable, 0) as EgdMasterSymbolTable;
                    }
                    if (newSymbols != null && !EgdCfgClient.IsError())
                    {
                        m_MasterSymbols = newSymbols;
                    }
                    m_MasterSymbolsObtainedFromServer = m_MasterSymbols;
                }
                return m_MasterSymbols;
            }
            // The file is missing and the server is not used, so null is returned with a
            // file-missing error even when a table is still cached in memory.
            errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentFileMissing,
                                        new object[] { EgdConfigDocType.eMasterSymbolTable.ToString(),
                                                       filePath });
            SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);

            return null;
        }

        /// <summary>
        /// Is the master symbol table missing on the EgdCfgServer?
        /// </summary>
        public bool MasterSymboltableAbsentFromEgdCfgServer
        {
            get
            {
                // With the server disabled or offline the table is never reported absent, so the
                // property returns false.
                if (m_Sys.EgdCfgServerEnableAndOnline)
                {
                    if (m_MasterSymbolsObtainedFromServer == null)
                    {
                        // Asks the server until it has answered with a table; a table cached from
                        // the local file or a local put does not count.
                        GetMasterSymbols(false);
                    }

                    return m_MasterSymbolsObtainedFromServer == null;
                }
                return false;
            }
        }

        /// <summary>
        /// Loads a full device document through the accessor method for its type. The accessor's
        /// error is cleared first so callers can check IsError on this load alone. For types not
        /// listed, null is returned from inside the lock without loading anything.
        /// </summary>
        private IStandardEgdXmlDocument LoadLocalObject(EgdConfigDocType docType, string fileName)
        {
            IStandardEgdXmlDocument docObj = null;
            m_DocAccessor.ClearLastError();
            lock (this)
            {
                switch (docType)
                {
                    case EgdConfigDocType.eGuiDevice:
                        docObj = m_DocAccessor.LoadGuiDevice(fileName);
                        break;

                    case EgdConfigDocType.eProducedData:
                        docObj = m_DocAccessor.LoadProducedData(fileName);
                        break;

                    case EgdConfigDocType.eSymbolTable:
                        docObj = m_DocAccessor.LoadSymbolTable(fileName);
                        break;

                    case EgdConfigDocType.eGeSymbolTable:
                        docObj = m_DocAccessor.LoadGeSymbolTable(fileName);
                        break;

                    case EgdConfigDocType.eConsumedData:
                        docObj = m_DocAccessor.LoadConsumedData(fileName);
                        break;

                    case EgdConfigDocType.eProfile:
                        docObj = m_DocAccessor.LoadProfile(fileName);
                        break;

                    default:
                        return null;
                }
            }
            return docObj;
        }

        /// <summary>
        /// Gets an XML document from the NFS referenced by the Enumeration EgdConfigDocType param value.
        /// </summary>
        /// <param name="docType">
        /// The document from which IP Address the data was received.  The EgdConfigDocType 
        /// Enumeration for reference.
        /// </param>
        /// <param name="devName">
        /// Name of the device that the document is for.
        /// </param>
        /// <param name="localCopy">If true only the local repository is read.</param>
        /// <returns>
        /// The EgdXmlDocument that references an XML document on the NFS.
        /// <para>
        ///     If a document is not found on the NFS return's a null.
        /// </para>
        /// </returns>
        public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, string devName, bool localCopy)
        {
            // Repeats the read as long as a ConnectionToEgdCfgServerFailed handler sets Retry.
            // There is no count limit, and each pass clears the last error again.
            bool retryRequested;
            IStandardEgdXmlDocument docObj = GetObject(docType, devName, localCopy, out retryRequested);

            while (retryRequested)
            {
                docObj = GetObject(docType, devName, localCopy, out retryRequested);
            }

            return docObj;
        }

        /// <summary>
        /// Gets a device's document from the local repository, or from the server when its copy is
        /// newer and no local copy is asked for. retryRequested is set when a connection-failed
        /// handler asks for a retry.
        /// </summary>
        private IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, string devName, bool localCopy,
                                                                                            out bool retryRequested)
        {
            // Clearing the last error here means a retry pass does not carry over the previous
            // pass's failure.
            retryRequested = false;
            ClearLastError();

            // Summaries never come from files. A local request gets the cached local summary, and
            // any other request gets the server summary, which may be up to ten seconds old.
            if (docType == EgdConfigDocType.eConfigSummary)
            {
                if (localCopy)
                {
                    return ConfigSummary;
                }
                else
                {
                    return GetServerSummary(false);
                }
            }
            if (docType == EgdConfigDocType.eMasterSymbolTable)
            {
                return GetMasterSymbols(localCopy);
            }

            IStandardEgdXmlDocument docObj = null;
            // Works in three stages: reload the file when its write time moved since the summary
            // recorded it; if that reload produced a document, possibly swap it for a server copy;
            // otherwise read the existing file, or fall back to the server when no file exists.
            string fileName = GetFileName(docType, devName);
            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[devName];
            IEgdNodeDocumentSummary docSummary = null;

            if (nodeSummary != null)
            {
                docSummary = nodeSummary.Documents[docType];
                if (docSummary != null)
                {
                    // check modified time on file in local repository.
                    DateTime lastModifiedTime = DateTime.MinValue;
                    if (File.Exists(fileName))
                    {
                        lastModifiedTime = File.GetLastWriteTimeUtc(fileName);
                    }
                    var modTime = new EgdTimeSpec(lastModifiedTime);
                    // Example: the summary recorded the write time when it was built; another tool
                    // rewrites the file, so its write time differs, and the document is reloaded
                    // and both recorded times are updated. Seconds and nanoseconds must both match
                    // to skip the reload.
                    if (docSummary.ModifiedTime.Seconds != modTime.Seconds ||
                        docSummary.ModifiedTime.Nanoseconds != modTime.Nanoseconds)
                    {
                        // If different ... reload the document and update timestamps in summary
                        docObj = LoadLocalObject(docType, fileName);
                        if (!m_DocAccessor.IsError() && docObj != null)
                        {
                            docSummary.ModifiedTime = new EgdTimeSpec(lastModifiedTime);
                            docSummary.CfgTime = new EgdTimeSpec(docObj.ConfigTime);
                        }
                    }
                }
            }

            // A GuiDevice document reloaded above skips this block and is loaded again by the file
            // path below, so it always goes through that path's server checks.
            if (docObj != null && docType != EgdConfigDocType.eGuiDevice)
            {
                if (!localCopy && m_Sys.EgdCfgServerEnableAndOnline)
                {
                    IEgdNodeSummary nodeSumSvr;
                    uint producerId = GetProducerIdFromServerSummary(devName, out nodeSumSvr);
                    // Producer id 0 means the server summary is missing or does not list this
                    // device name, so the freshly reloaded local document is returned.
                    if (producerId != 0)
                    {
                        if (nodeSumSvr != null)
                        {
                            IEgdNodeDocumentSummary svrDocSum = nodeSumSvr.Documents[docType];
                            // Only the seconds of the config times are compared. When the server
                            // summary shows the same seconds, the local document counts as current
                            // and no document download happens.
                            if (svrDocSum != null && svrDocSum.CfgTime != null && docObj.ConfigTime != null &&
                                svrDocSum.CfgTime.Seconds == docObj.ConfigTime.Seconds)
                            {
                                return docObj;
                            }
                        }

                        IStandardEgdXmlDocument newObj;
                        lock (this)
                        {
                            // The local config time goes with the request, so the server can
                            // answer that its copy is not newer.
                            newObj = EgdCfgClient.GetObject(docType, producerId, docObj.ConfigTime);
                        }
                        // With >=, a server copy with equal seconds is still preferred to the
                        // local reload.
                        if (newObj != null && !EgdCfgClient.IsError() && newObj.ConfigTime.Seconds >= docObj.ConfigTime.Seconds)
                        {
                            return newObj;
                        }
                        else if (EgdCfgClient.LastErrorCode == ConfigStatusCode.eCfgReposTooOldDocReg ||
                               EgdCfgClient.LastErrorCode == ConfigStatusCode.eCfgServCouldNotOpenPath)
                        {
                            // A too-old or could-not-open error raises the connection event. The
                            // local document is still returned, and the public wrapper calls again
                            // if the handler asked for a retry.
                            retryRequested = FireConnectionFailedEvent(false);
                        }
                    }
                }
                return docObj;
            }

            if (File.Exists(fileName))
            {
                EgdTimeSpec cfgTime = null;
                // The profile document and documents the summary does not list skip this check.
                // The summary's config time is kept in cfgTime for the comparison after the local
                // load.
                if (!localCopy && m_Sys.EgdCfgServerEnableAndOnline && docType != EgdConfigDocType.eProfile && docSummary != null)
                {
                    cfgTime = new EgdTimeSpec(docSummary.CfgTime);
                    IEgdNodeSummary nodeSumSvr;
                    uint producerId = GetProducerIdFromServerSummary(devName, out nodeSumSvr);
                    if (producerId != 0)
                    {
                        IStandardEgdXmlDocument newObj;
                        lock (this)
                        {
                            newObj = EgdCfgClient.GetObject(docType, producerId, docSummary.CfgTime);
                        }
                        // The server copy is returned when its seconds differ from the summary's
                        // in either direction, without loading the local file at all.
                        if (newObj != null && docSummary.CfgTime != null && !EgdCfgClient.IsError() && newObj.ConfigTime.Seconds != docSummary.CfgTime.Seconds)
                        {
                            return newObj;
                        }
                    }
                }

                // The local file is read in full, replacing any document held from the first
                // stage.
                docObj = LoadLocalObject(docType, fileName);

                // The load failed. A local request returns null with a read error. With the server
                // online, the server copy is fetched unconditionally, and a name the server does
                // not know gives the read error instead. With the server off, execution falls
                // through and returns whatever the load produced.
                if (m_DocAccessor.IsError())
                {
                    if (localCopy)
                    {
                        string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentReadError,
                                                          new object[] { docType.ToString(),
                                                                         fileName, m_DocAccessor.LastErrorMsg });
                        SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                        return null;
                    }
                    if (m_Sys.EgdCfgServerEnableAndOnline)
                    {
                        IEgdNodeSummary nodeSumSvr;
                        uint producerId = GetProducerIdFromServerSummary(devName, out nodeSumSvr);
                        if (producerId == 0)
                        {
                            string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentReadError,
                                                              new object[] { docType.ToString(),
                                                                         fileName, m_DocAccessor.LastErrorMsg });
                            SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                            return null;
                        }

                        lock (this)
                        {
                            docObj = EgdCfgClient.GetObject(docType, producerId);
                            if (EgdCfgClient.IsError())
                            {
                                SetLastError(EgdCfgClient.LastError);
                            }
                        }
                        return docObj;
                    }
                }

                // A server request with the server online asks again when cfgTime is null, as for
                // profiles or unlisted documents, or when the summary's config time no longer
                // matches the loaded file's. Example: the summary says 100 seconds and the file
                // says 120, so the server is queried with 120 and its copy is used only if it has
                // at least 120 seconds.
                if (!localCopy && m_Sys.EgdCfgServerEnableAndOnline)
                {
                    if (cfgTime == null || cfgTime.Seconds != docObj.ConfigTime.Seconds || cfgTime.Nanoseconds != docObj.ConfigTime.Nanoseconds)
                    {
                        IEgdNodeSummary nodeSumSvr;
                        uint producerId = GetProducerIdFromServerSummary(devName, out nodeSumSvr);
                        if (producerId != 0)
                        {
                            lock (this)
                            {
                                // get the document from the server whether it is older or newer than the configuration summary says
                                // It might be newer, if this EGD Image Builder's system has pulled in more devices as a result of
                                // loading devices in other media than EGD.
                                IStandardEgdXmlDocument newObj;
                                if (docObj != null)
                                {
                                    newObj = EgdCfgClient.GetObject(docType, producerId, docObj.ConfigTime);
                                }
                                else
                                {
                                    newObj = EgdCfgClient.GetObject(docType, producerId);
                                }
                                if (newObj != null && !EgdCfgClient.IsError())
                                {
                                    if (docObj == null || newObj.ConfigTime.Seconds >= docObj.ConfigTime.Seconds)
                                    {
                                        docObj = newObj;
                                    }
                                }
                            }
                        }
                    }
                }

                return docObj;
            }
            // There is no local file. With the server online the document is fetched by producer
            // id, and a device the server does not know gives a file-missing error. A null answer
            // from the server falls through to return null with the client's error kept.
            if (!localCopy && m_Sys.EgdCfgServerEnableAndOnline)
            {
                IEgdNodeSummary nodeSumSvr;
                uint producerId = GetProducerIdFromServerSummary(devName, out nodeSumSvr);
                if (producerId == 0)
                {
                    string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentFileMissing,
                                              new object[] { docType.ToString(), fileName });
                    SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                    return null;
                }

                lock (this)
                {
                    docObj = EgdCfgClient.GetObject(docType, producerId);
                    if (EgdCfgClient.IsError())
                    {
                        SetLastError(EgdCfgClient.LastError);
                    }
                }
                if (docObj != null)
                {
                    return docObj;
                }
            }
            else
            {
                string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentFileMissing,
                                          new object[] { docType.ToString(), fileName });
                SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
            }

            return null;
        }

        /// <summary>
        /// Gives outside code the same static object that serializes server summary refreshes
        /// across all instances.
        /// </summary>
        public object ConfigServerGetSummarySyncRoot
        {
            get { return m_ConfigServerGetSummarySyncRoot; }
        }
        
        /// <summary>
        /// Ten seconds, the age after which a cached server summary is fetched again.
        /// </summary>
        private TimeSpan m_ServerSummaryRefreshTimeout = new TimeSpan(0, 0, 0, 10);

        /// <summary>
        /// Repeats the fetch as long as a connection-failed handler sets Retry, with no count
        /// limit.
        /// </summary>
        public IEgdConfigurationSummary GetServerSummary(bool forceGetFromServer)
        {
            bool retryRequested;
            IEgdConfigurationSummary configSummary = GetLastServerSummary(out retryRequested, forceGetFromServer);

            while (retryRequested)
            {
                configSummary = GetLastServerSummary(out retryRequested, forceGetFromServer);
            }

            return configSummary;
        }

        /// <summary>
        /// Serves the cached summary unless none is cached, a refresh is forced, or ten seconds
        /// have passed. Example: cached at T, a call at T+5s returns it without network access,
        /// while a call at T+11s sends a conditional request carrying the cached config time. A
        /// null answer keeps the old summary. The time stamp is renewed whenever any summary is
        /// held, so a failing server with a cached summary is asked again only after another ten
        /// seconds.
        /// </summary>
        private IEgdConfigurationSummary GetLastServerSummary(out bool retryRequested, bool forceGetFromServer)
        {
            bool connectionFailed = false;
            retryRequested = false;

            try
            {
                lock (ConfigServerGetSummarySyncRoot)
                {
                    if (m_ServerConfigSummary == null || forceGetFromServer || (DateTime.UtcNow - m_LastGetServerSummaryTime) > m_ServerSummaryRefreshTimeout)
                    {
                        // Both locks are held while talking to the server, the static root first
                        // and lock(this) second.
                        lock (this)
                        {
                            if (m_ServerConfigSummary != null && m_ServerConfigSummary.ConfigTime != null)
                            {
                                IEgdConfigurationSummary result = EgdCfgClient.GetObject(EgdConfigDocType.eConfigSummary, 0, m_ServerConfigSummary.ConfigTime) as IEgdConfigurationSummary;
                                if (result != null)
                                {
                                    m_ServerConfigSummary = result;
                                }
                            }
                            else
                            {
                                m_ServerConfigSummary = EgdCfgClient.GetObject(EgdConfigDocType.eConfigSummary, 0) as IEgdConfigurationSummary;
                            }
                        }

                        if (m_ServerConfigSummary != null)
                        {
                            m_LastGetServerSummaryTime = DateTime.UtcNow;
                        }
                        else if (EgdCfgClient.LastErrorCode == ConfigStatusCode.eCfgReposTooOldDocReg ||
                               EgdCfgClient.LastErrorCode == ConfigStatusCode.eCfgServCouldNotOpenPath)
                        {
                            // A connection failure is flagged only when no summary is held at all;
                            // a failed refresh of an existing summary goes unreported.
                            connectionFailed = true;
                        }
                    }

                    return m_ServerConfigSummary;
                }
            }
            finally
            {
                // The finally block runs after the return value is taken and after both lock
                // blocks have released their monitors, so the handler runs without those locks
                // held.
                if (connectionFailed)
                {
                    retryRequested = FireConnectionFailedEvent(false);
                }
            }
        }

        /// <summary>
        /// Handlers receive the client's last error message, a publishing flag and the server host
        /// name; setting Retry makes the public wrappers repeat the call.
        /// </summary>
        public event EgdServerPutGetErrorHandler ConnectionToEgdCfgServerFailed;

        /// <summary>
        /// Fires only when a handler is attached and the server is enabled and online, and returns
        /// the handler's Retry choice. Every call in this class passes publishing as false.
        /// </summary>
        private bool FireConnectionFailedEvent(bool publishing)
        {
            if (ConnectionToEgdCfgServerFailed != null && m_Sys.EgdCfgServerEnableAndOnline)
            {
                EgdServerPutGetErrorEventArgs eventArgs = new EgdServerPutGetErrorEventArgs(EgdCfgClient.LastErrorMsg,
                                                                            publishing, m_Sys.EgdCfgServerHostName);
                ConnectionToEgdCfgServerFailed(this, eventArgs);
                return eventArgs.Retry;
            }
            return false;
        }

        /// <summary>
        /// Looks up a device name in the server summary, refreshing it if stale. Returns 0 when the
        /// summary or the node is missing, so callers treat 0 as "unknown to the server". The
        /// summary is also written back to m_ServerConfigSummary.
        /// </summary>
        private uint GetProducerIdFromServerSummary(string devName, out IEgdNodeSummary svrNodeSummary)
        {
            svrNodeSummary = null;

            m_ServerConfigSummary = GetServerSummary(false);
            if (m_ServerConfigSummary != null)
            {
                IEgdNodeSummary nodeSummary = m_ServerConfigSummary.NodeSummaries[devName];
                if (nodeSummary != null)
                {
                    svrNodeSummary = nodeSummary;
                    return nodeSummary.ProducerId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Looks up a node by producer id in the server summary, refreshing it if stale, and
        /// returns null when nothing is found.
        /// </summary>
        private IEgdNodeSummary GetNodeFromServerSummary(uint prodId)
        {
            m_ServerConfigSummary = GetServerSummary(false);
            if (m_ServerConfigSummary != null)
            {
                return m_ServerConfigSummary.NodeSummaries[prodId];
            }
            return null;
        }

        /// <summary>
        /// Gets an XML document from the NFS referenced by the Enumeration EgdConfigDocType param value.
        /// </summary>
        /// <param name="docType">
        /// The document from which IP Address the data was received.  The EgdConfigDocType 
        /// Enumeration for reference.
        /// </param>
        /// <param name="producerId">
        /// The Producer/Consumer Id of the device to locate.
        /// </param>
        /// <param name="localCopy">If true only the local repository is read.</param>
        /// <returns>
        /// The EgdXmlDocument that references an XML document on the NFS.
        /// <para>
        ///     If a document is not found on the NFS return's a null.
        /// </para>
        /// </returns>
        public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, uint producerId, bool localCopy)
        {
            // Resolves a producer id to a device name, then uses the name-based read. Id 0 is
            // passed on as the name "0", which works for the master table and the summaries
            // because those are handled before any name is used. An id missing from the local
            // summary is looked up in the server summary even when localCopy is true.
            ClearLastError();

            if (producerId == 0)
            {
                return GetObject(docType, producerId.ToString(), localCopy);
            }

            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[producerId];
            if (nodeSummary == null)
            {
                nodeSummary = GetNodeFromServerSummary(producerId);
            }

            if (nodeSummary != null)
            {
                return GetObject(docType, nodeSummary.Name, localCopy);
            }
            // Neither summary knows the producer id, so a device-missing error is set and null is
            // returned.
            string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentDeviceMissing,
                                      new object[] { docType.ToString(), producerId.ToString() });
            SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
            return null;
        }

        /// <summary>
        /// Gets an XML document from the NFS referenced by the Enumeration EgdConfigDocType param value.
        /// </summary>
        /// <param name="docType">
        /// The document from which IP Address the data was received.  The EgdConfigDocType 
        /// Enumeration for reference.
        /// </param>
        /// <param name="devName">
        /// Name of the device that the document is for.
        /// </param>
        /// <returns>
        /// The EgdXmlDocument that references an XML document on the NFS
        /// <para>
        ///     If a document is not found on the NFS return's a null.
        /// </para>
        /// </returns>
        public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, string devName)
        {
            // Defaults to localCopy false, so the server may be consulted when it is online.
            return GetObject(docType, devName, false);
        }

        /// <summary>
        /// Deletes all files, producer's id, and other configuration for a device.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool DeleteDevice(uint producerId)
        {
            // Returns false when the local summary has no node with this producer id; nothing is
            // deleted in that case.
            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[producerId];
            return nodeSummary != null && DeleteDevice(nodeSummary.Name);
        }

        /// <summary>
        /// Deletion failures are recorded as the last error instead of thrown, so DeleteDevice goes
        /// on with the remaining files and reports the failure through IsError.
        /// </summary>
        private void DeleteFile(string fileName)
        {
            try
            {
                File.Delete(fileName);
            }
            catch (Exception ex)
            {
                string errorMsg = string.Format(SystemConfigResources.EgdCfgReposDeleteDocumentErr, fileName,
                                                  ex.Message);
                SetLastError(ConfigStatusCode.eCfgReposDeleteDocFailed, errorMsg);
            }
        }

        /// <summary>
        /// Deletes all files, producer's id, and other configuration for a device.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool DeleteDevice(string devName)
        {
            // Clears earlier errors, so the final !IsError() reflects only this device's file
            // deletions.
            ClearLastError();

            string fileName = GetFileName(EgdConfigDocType.eConsumedData, devName);
            if (File.Exists(fileName))
            {
                DeleteFile(fileName);
            }

            fileName = GetFileName(EgdConfigDocType.eProfile, devName);
            if (File.Exists(fileName))
            {
                DeleteFile(fileName);
            }

            fileName = GetFileName(EgdConfigDocType.eGeSymbolTable, devName);
            if (File.Exists(fileName))
            {
                DeleteFile(fileName);
            }

            fileName = GetFileName(EgdConfigDocType.eGuiDevice, devName);
            if (File.Exists(fileName))
            {
                DeleteFile(fileName);
            }

            fileName = GetFileName(EgdConfigDocType.eProducedData, devName);
            if (File.Exists(fileName))
            {
                DeleteFile(fileName);
            }

            fileName = GetFileName(EgdConfigDocType.eSymbolTable, devName);
            if (File.Exists(fileName))
            {
                DeleteFile(fileName);
            }

            // The node is removed from the local summary and the summary time set to now, so
            // comparisons see the device as gone.
            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[devName];
            if (nodeSummary != null)
            {
                ConfigSummary.NodeSummaries.Remove(nodeSummary);
                ConfigSummary.ConfigTime.SetToCurrentTime();
            }

            // Forces a refresh of the cached server summary instead of waiting out the ten-second
            // window; no server-side delete is requested here.
            GetServerSummary(true);
            return !IsError();
        }

        #region == PutObject methods ==

        /// <summary>
        /// Gets an XML document from the NFS referenced by the Enumeration EgdConfigDocType param value.
        /// </summary>
        /// <param name="docObj">
        /// The EgdXmlDocument to write to NFS referenced by the EgdConfigDocType.  
        /// </param>
        /// <param name="docType">
        /// The document into which to place the data received.  The EgdConfigDocType Enumeration.
        /// </param>
        /// <param name="producerId">
        /// The device producerId or (Controller IP Address as a uint32) that is defined by the 
        /// EgsCtrl_ConfigInfo structure passed to EGD at startup that contains the IP address of 
        /// the Controller used to query the data.  This allows multiple controllers to use the 
        /// same SymbolTable names.
        /// </param>
        /// <param name="overwrite">
        /// Default is FALSE to create a new file, or TRUE to overwrite existing file.
        /// </param>
        public void PutObject(IStandardEgdXmlDocument docObj, EgdConfigDocType docType, uint producerId, bool overwrite)
        {
            // When the local summary does not list the producer id, nothing is written and no
            // error is set.
            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[producerId];
            if (nodeSummary != null)
            {
                PutObject(docObj, docType, nodeSummary.Name, overwrite);
            }
        }

        /// <summary>
        /// Rename the originally added name (the File System Safe name of the device) with
        /// a new name
        /// <para>
        /// NOTE: The original name does not change in the file system, simply the entry in
        /// the summary timestamp file is modified with the new name.
        /// </para>
        /// </summary>
        /// <param name="oldName">The old name of the device.</param>
        /// <param name="newName">The new name of the device.</param>
        /// <remarks>
        /// This only changes the name in the summary timestamp file.  The original name 
        /// remains the File System branch name and should not be changed.
        /// </remarks>
        public void RenameDevice(string oldName, string newName)
        {
            // Uses the field, not the property, so a summary that was never built is not built
            // just to rename; in that case the call does nothing. Only the node's name changes,
            // and the files stay in the folder of the old name.
            if (m_ConfigSummary != null)
            {
                IEgdNodeSummary nodeSummary = m_ConfigSummary.NodeSummaries[oldName];
                if (nodeSummary != null)
                {
                    nodeSummary.Name = newName;
                }
            }
        }

        /// <summary>
        /// Adds a node summary for an external device to the local configuration summary,
        /// using the producer id known to the EgdCfgServer.
        /// </summary>
        /// <param name="devName">Name of the device.</param>
        public void PutObjectExternalDeviceNodeSummaryOnly(string devName)
        {
            // Goes through the ConfigSummary property, so the local summary is built first if
            // needed.
            PutObjectExternalDeviceNodeSummaryOnly(devName, ConfigSummary);
        }

        /// <summary>
        /// Adds a node carrying the server's producer id for this device name, or 0 when the server
        /// does not list it. Nothing is added when m_Sys is null, the server is off, or no server
        /// summary is available.
        /// </summary>
        private void PutObjectExternalDeviceNodeSummaryOnly(string devName, IEgdConfigurationSummary cfgSum)
        {
            if (m_Sys != null && m_Sys.EgdCfgServerEnableAndOnline)
            {
                m_ServerConfigSummary = GetServerSummary(false);
                if (m_ServerConfigSummary != null)
                {
                    IEgdNodeSummary serverNodeSum = m_ServerConfigSummary.NodeSummaries[devName];
                    if (serverNodeSum != null)
                    {
                        cfgSum.NodeSummaries.Add(devName, serverNodeSum.ProducerId);
                    }
                    else
                    {
                        cfgSum.NodeSummaries.Add(devName, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Gets an XML document from the NFS referenced by the Enumeration EgdConfigDocType param value.
        /// </summary>
        /// <param name="docObj">
        /// The EgdXmlDocument to write to NFS referenced by the EgdConfigDocType.  
        /// </param>
        /// <param name="docType">
        /// The document into which to place the data received.  The EgdConfigDocType Enumeration.
        /// </param>
        /// <param name="devName">
        /// The Controller IP Address as an IP string, ALTERNATIVE: "PublishCfg" as string to null 
        /// parameter. (NOTE: is changed to the Controller's IP Address as a string REGARDLESS of how
        /// it was entered.)
        /// </param>
        /// <param name="overwrite">
        /// Default is FALSE to creates a new file, or TRUE to overwrite existing file.
        /// </param>
        public void PutObject(IStandardEgdXmlDocument docObj, EgdConfigDocType docType, string devName, bool overwrite)
        {
            ClearLastError();

            // Summaries are never written as files, so these types return at once with the error
            // already cleared.
            if (docType == EgdConfigDocType.eConfigSummary || docType == EgdConfigDocType.eCreateSummary)
            {
                // no document to write.
                return;
            }

            if (docType == EgdConfigDocType.eMasterSymbolTable)
            {
                // The cast throws InvalidCastException for any other document type. The cache is
                // replaced before the existence check, so even a refused write changes the
                // in-memory master table.
                m_MasterSymbols = (EgdMasterSymbolTable)docObj;
                string filePath = GetFileName(docType, null);
                if (overwrite || !File.Exists(filePath))
                {
                    m_DocAccessor.ClearLastError();
                    lock (this)
                    {
                        m_DocAccessor.WriteToFile(m_MasterSymbols, filePath);
                        // Recording the written config seconds lets GetMasterSymbols(true) serve
                        // this table from the cache. When the watcher is running it also sees this
                        // write, resets the value to 0 and causes the file to be read back once.
                        m_LastMasterSymbolTableWrittenConfigSeconds = m_MasterSymbols.ConfigTime.Seconds;
                    }
                    if (m_DocAccessor.IsError())
                    {
                        string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentWriteError,
                                                          new object[] { docType.ToString(), filePath,
                                                                         m_DocAccessor.LastErrorMsg });
                        SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                        return;
                    }
                }
                else
                {
                    string errorMsg = string.Format(SystemConfigResources.EgdCfgReposPutDocExistsNoOverwrite,
                                                      new object[] { docType.ToString(), filePath });
                    SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                }
                return;
            }

            string fileName = GetFileName(docType, devName);
            // A write happens only when overwrite is set or the file does not exist yet; otherwise
            // the refusal error is set below.
            if (overwrite || !File.Exists(fileName))
            {
                m_DocAccessor.ClearLastError();
                lock (this)
                {
                    m_DocAccessor.WriteToFile(docObj, fileName);
                }
                if (m_DocAccessor.IsError())
                {
                    string errorMsg = string.Format(SystemConfigResources.EgdCfgReposGetDocumentWriteError,
                                                      new object[] { docType.ToString(), fileName,
                                                                     m_DocAccessor.LastErrorMsg });
                    SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                    return;
                }

                // get producer Id or consumer Id out of the document
                uint producerId = 0;
                if (docObj is IEgdProducedData)
                {
                    producerId = ((IEgdProducedData)docObj).ProducerId;
                }
                else if (docObj is IEgdGuiDevice)
                {
                    producerId = ((IEgdGuiDevice)docObj).ProducerId;
                }
                else if (docObj is IEgdConsumedData)
                {
                    producerId = ((IEgdConsumedData)docObj).ProducerId;
                }
                else if (docObj is IGeSymbolTable)
                {
                    producerId = ((IGeSymbolTable)docObj).ProducerId;
                }
                else if (docObj is IEgdSymbolTable)
                {
                    producerId = ((IEgdSymbolTable)docObj).ProducerId;
                }

                // find the node as it is currently listed in the config set...
                IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[devName];
                // A device new to the summary gets a node and a new summary time. For an existing
                // node, only a non-zero id replaces the stored one, so writing a profile (id 0)
                // never clears it. Example: a node added with 0 for an external device takes the
                // producer id of the first ProducedData put for it.
                if (nodeSummary == null)
                {
                    // this device is not on the list, add a new node entry in the config set...
                    nodeSummary = ConfigSummary.NodeSummaries.Add(devName, producerId);
                    ConfigSummary.ConfigTime.SetToCurrentTime();
                }
                else if (producerId != 0)
                {
                    if (nodeSummary.ProducerId != producerId)
                    {
                        nodeSummary.ProducerId = producerId;
                    }
                }

                IEgdNodeDocumentSummary docSummary = nodeSummary.Documents[docType];
                DateTime modTime = DateTime.MinValue;

                // The write time is read after writing, so the summary matches the file on disk
                // and GetObject will not reload it as changed.
                if (File.Exists(fileName))
                {
                    modTime = File.GetLastWriteTimeUtc(fileName);
                }

                if (docSummary == null)
                {
                    docSummary = nodeSummary.Documents.Add(docType, docObj.ConfigTime, new EgdTimeSpec(modTime));
                }
                else
                {
                    // An existing profile entry keeps its recorded config time and only the write
                    // time is updated; other types take the new document's config time when it has
                    // one.
                    if (docType != EgdConfigDocType.eProfile)
                    {
                        if (docObj.ConfigTime != null)
                        {
                            docSummary.CfgTime = new EgdTimeSpec(docObj.ConfigTime);
                        }
                    }
                    docSummary.ModifiedTime = new EgdTimeSpec(modTime);
                }
            }
            else
            {
                // The file exists and overwrite is false, so nothing is written and the summary is
                // untouched.
                string errorMsg = string.Format(SystemConfigResources.EgdCfgReposPutDocExistsNoOverwrite,
                                                  new object[] { docType.ToString(), fileName });
                SetLastError(ConfigStatusCode.eCfgReposGeneralError, errorMsg);
                return;
            }
        }
        #endregion PutObject methods

        /// <summary>
        /// Determines if there is a need to put the referenced document.
        /// </summary>
        /// <param name="deviceName">Device's File System Safe name</param>
        /// <param name="docType">EGD Configuration Document Type being considered.</param>
        /// <param name="configTime">Modified date of the document being considered.</param>
        public bool PutObjectRequired(string deviceName, EgdConfigDocType docType, IEgdTimeSpec configTime)
        { 
            // Decides whether a document with the given config time still has to be put. It
            // returns true when the local summary lacks the node, the document or its config time,
            // or records different seconds; the same checks then run against the server summary
            // when one is available. Example: local summary 100, configTime 100, server summary
            // 90, so the result is true. Only seconds are compared, and with the server off, a
            // local match alone gives false.
            if (docType == EgdConfigDocType.eConfigSummary || docType == EgdConfigDocType.eCreateSummary)
            {
                // no document to write.  NO PUT IS REQUIRED
                return false;
            }

            IEgdConfigurationSummary serverCfgSummary = null;
            if (m_Sys != null && m_Sys.EgdCfgServerEnableAndOnline)
            {
                // The server summary is fetched before the local checks, even on paths that return
                // before using it.
                serverCfgSummary = GetServerSummary(false);
            }

            IEgdConfigurationSummary localCfgSummary = ConfigSummary;
            if (localCfgSummary == null)
            {
                // no config summary... PUT IS REQUIRED.
                return true;
            }

            IEgdNodeSummary nodeSummary = localCfgSummary.NodeSummaries[deviceName];

            if (nodeSummary == null)
            {
                // no node summary... PUT IS REQUIRED.
                return true;
            }

            IEgdNodeDocumentSummary docSummary = nodeSummary.Documents[docType];
            if (docSummary == null || docSummary.CfgTime == null)
            {
                // no document summary or no configuration time ... PUT IS REQUIRED.
                return true;
            }

            if (docSummary.CfgTime.Seconds != configTime.Seconds)
            {
                // configuration time summary times differ ... PUT IS REQUIRED.
                return true;
            }

            if (serverCfgSummary != null)
            {
                IEgdNodeSummary serverNodeSummary = serverCfgSummary.NodeSummaries[deviceName];
                if (serverNodeSummary == null)
                {
                    // no server node summary exists ... PUT IS REQUIRED.
                    return true;
                }

                IEgdNodeDocumentSummary serverDocSummary = serverNodeSummary.Documents[docType];
                if (serverDocSummary == null || serverDocSummary.CfgTime == null)
                {
                    // no server document summary or not configuration time ... PUT IS REQUIRED.
                    return true;
                }

                if (serverDocSummary.CfgTime.Seconds != configTime.Seconds)
                {
                    // configuration times differ ... PUT IS REQUIRED.
                    return true;
                }
            }

            // The configuration time does not need to be put.
            return false;
        }

        /// <summary>
        /// Deletes all devices from the file system
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool DeleteAllDevices()
        {
            // Each DeleteDevice call clears the last error, so IsError afterwards shows only the
            // last device's result, while retVal collects failures from all of them. Only devices
            // in m_Sys.Devices are visited, and each one forces a server summary refresh.
            ClearLastError();
            bool retVal = true;

            if (m_Sys != null)
            {
                foreach (string devName in m_Sys.Devices.Names)
                {
                    if (!DeleteDevice(devName))
                    {
                        retVal = false;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the file, timestamps, and other configuration for a device's
        /// specified document type.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool DeleteDocument(EgdConfigDocType docType, uint producerId)
        {
            // Returns false when no local node has this producer id, without deleting anything.
            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[producerId];
            return nodeSummary != null && DeleteDocument(docType, nodeSummary.Name);
        }

        /// <summary>
        /// Deletes the file, timestamps, and other configuration for a device's
        /// specified document type.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool DeleteDocument(EgdConfigDocType docType, string devName)
        {
            // Removes one file and its document entry and stamps the summary time. The node itself
            // stays in the summary even when its last document is removed.
            ClearLastError();

            string fileName = GetFileName(docType, devName);
            if (File.Exists(fileName))
            {
                lock (this)
                {
                    DeleteFile(fileName);
                }
            }

            IEgdNodeSummary nodeSummary = ConfigSummary.NodeSummaries[devName];
            if (nodeSummary != null)
            {
                nodeSummary.Documents.Remove(docType);
                ConfigSummary.ConfigTime.SetToCurrentTime();
            }
            return !IsError();
        }


        /// <summary>
        /// Each read runs a full comparison on the background instance, so its server summary and
        /// master table caches do not replace this instance's. It still compares against this
        /// system's local summary through m_Sys.RepositoryReaderWriter.
        /// </summary>
        public CfgRepositoryEquality RepositoryEqualsCfgServer
        {
            get
            {
                if (m_CompareBackgroundReaderWriter == null)
                {
                    m_CompareBackgroundReaderWriter = new EgdCfgRepositoryReaderWriter(m_Sys);
                }

                return m_CompareBackgroundReaderWriter.CompareSummaries();
            }
        }

        /// <summary>
        /// Creates the client once, inactive, then on every access copies the current host, path,
        /// port, timeout, proxy choice, mirror folder and user agent from the system. Only values
        /// that differ are assigned, so settings changed in the system take effect on the next
        /// server call.
        /// </summary>
        private EgdCfgClient EgdCfgClient
        {
            get
            {
                if (m_EgdCfgClient == null)
                {
                    m_EgdCfgClient = new EgdCfgClient(true);
                    m_EgdCfgClient.Active = false;
                }
                if (m_EgdCfgClient.Server.ServerIpAddress != m_Sys.EgdCfgServerHostName)
                {
                    m_EgdCfgClient.Server.ServerIpAddress = m_Sys.EgdCfgServerHostName;
                }
                if (m_EgdCfgClient.Server.ServerBasePath != m_Sys.EgdCfgServerPath)
                {
                    m_EgdCfgClient.Server.ServerBasePath = m_Sys.EgdCfgServerPath;
                }
                if (m_EgdCfgClient.Server.ServerPort != m_Sys.EgdCfgServerPort)
                {
                    m_EgdCfgClient.Server.ServerPort = m_Sys.EgdCfgServerPort;
                }
                if (m_EgdCfgClient.Server.Timeout != m_Sys.EgdCfgServerTimeout)
                {
                    m_EgdCfgClient.Server.Timeout = m_Sys.EgdCfgServerTimeout;
                }
                if (m_EgdCfgClient.Server.UseProxy != m_Sys.EgdCfgServerUseIeProxy)
                {
                    m_EgdCfgClient.Server.UseProxy = m_Sys.EgdCfgServerUseIeProxy;
                }

                // A non-empty cache directory turns on mirroring into its ServerMirror subfolder;
                // for example, D:\Cache gives D:\Cache\ServerMirror. An empty or null one turns
                // mirroring off.
                string localMirrorParentDir = m_Sys.EgdCfgServerLocalCacheDirectory;
                if (localMirrorParentDir != null && localMirrorParentDir != string.Empty)
                {
                    string localMirrorDir = Path.Combine(localMirrorParentDir, "ServerMirror");
                    if (!m_EgdCfgClient.MirrorServer)
                    {
                        m_EgdCfgClient.MirrorServer = true;
                    }
                    if (m_EgdCfgClient.LocalRootDirectory != localMirrorDir)
                    {
                        m_EgdCfgClient.LocalRootDirectory = localMirrorDir;
                    }
                }
                else
                {
                    if (m_EgdCfgClient.MirrorServer)
                    {
                        m_EgdCfgClient.MirrorServer = false;
                    }
                }

                // The user agent follows the WinForms product name of the running application.
                if (m_EgdCfgClient.Server.UserAgent != Application.ProductName)
                {
                    m_EgdCfgClient.Server.UserAgent = Application.ProductName;
                }

                return m_EgdCfgClient;
            }
        }

        /// <summary>
        /// Equalize the configuration on the EgdCfgServer with the data in the EGD Image Builder
        /// local file system.
        /// </summary>
        /// <param name="errorContext">An error context for reporting errors, if not null.</param>
        public bool EqualizeEgdCfgServer(object errorContext)
        {
            // Compares both repositories, pushes the local master table, or publishes the system
            // config when there is none, then walks each node difference. Nodes with no local
            // documents are deleted on the server. Nodes the server has extra documents for are
            // deleted and then re-put. All others have their local documents put. Progress and
            // errors go to the context when one is given. The result is false only when the
            // comparison fails or a server call failed.
            ClearLastError();

            IErrorContext context = errorContext as IErrorContext;
            // The first failure of the server; the local reads clear the last error, so it is set
            // again at the end.
            ConfigError serverError = null;
            EgdNodeDiff[] nodeDiffs;
            // The client is passed as the server reader, and a failed property query or comparison
            // returns false before anything is sent.
            if (CompareRepositories(out nodeDiffs, EgdCfgClient))
            {
                IStandardEgdXmlDocument masterSymbols = GetObject(EgdConfigDocType.eMasterSymbolTable, 0, true);
                if (masterSymbols != null)
                {
                    EgdCfgClient.PutObject(masterSymbols, masterSymbols.DocType, 0, true);
                    serverError = KeepServerError(serverError);
                }
                else if (m_Sys != null)
                {
                    m_Sys.PublishSystemConfig();
                }

                foreach (EgdNodeDiff nodeDifference in nodeDiffs)
                {
                    // The local document name is used unless it is empty; a node that exists only
                    // on the server is named from the server side.
                    string nodeName = nodeDifference.LocalDocName == string.Empty ?
                                                  nodeDifference.ServerDocName : nodeDifference.LocalDocName;
                    if (context != null)
                    {
                        context.ReportError(new Locator(), ErrorType.eStatus,
                                                  string.Format(SystemConfigResources.EgdCfgReposEqualizeNode, nodeName));
                    }
                    // Nodes with no local documents are deleted from the server. A failure of the
                    // client becomes this instance's last error.
                    if (!nodeDifference.HasAtLeastOneLocalDoc)
                    {
                        if (context != null)
                        {
                            context.ReportError(new Locator(), ErrorType.eStatus,
                                                      string.Format(SystemConfigResources.EgdCfgReposEqualizeNodeDelete, nodeName));
                        }
                        // A node the server lacks has producer id 0 here, which is the system's
                        // own node on the server, so nothing is deleted for it.
                        if (nodeDifference.ServerDocProducerId != 0)
                        {
                            EgdCfgClient.DeleteDevice(nodeDifference.ServerDocProducerId);
                            serverError = KeepServerError(serverError);
                            if (EgdCfgClient.IsError() && context != null)
                            {
                                context.ReportError(new Locator(), ErrorType.eError, LastErrorMsg);
                            }
                        }
                        continue;
                    }
                    // Server-only documents cannot be cleared by putting local ones, so the whole
                    // device is deleted on the server first. The local documents are re-put only
                    // if that delete succeeded.
                    if (nodeDifference.SvrOnlyDocs.Length > 0)
                    {
                        EgdCfgClient.DeleteDevice(nodeDifference.ServerDocProducerId);
                        serverError = KeepServerError(serverError);
                        if (EgdCfgClient.IsError())
                        {
                            if (context != null)
                            {
                                context.ReportError(new Locator(), ErrorType.eError, LastErrorMsg);
                            }
                        }
                        else
                        {
                            foreach (IEgdNodeDocumentSummary nodeDocSummary in nodeDifference.AllLocalDocs)
                            {
                                // The local read goes by producer id with localCopy true, so the
                                // device name is resolved through the local summary first.
                                IStandardEgdXmlDocument docObj = GetObject(nodeDocSummary.DocType, nodeDifference.LocalDocProducerId, true);
                                if (docObj != null)
                                {
                                    EgdCfgClient.PutObject(docObj, nodeDocSummary.DocType, nodeDifference.LocalDocProducerId, true);
                                    serverError = KeepServerError(serverError);
                                }
                                // IsError here reflects either the local read just made or the
                                // server error that KeepServerError copied in.
                                if (IsError() && context != null)
                                {
                                    context.ReportError(new Locator(), ErrorType.eError, LastErrorMsg);
                                }
                            }
                        }
                        continue;
                    }

                    // post all local files to the EgdCfgServer
                    foreach (IEgdNodeDocumentSummary nodeDocSummary in nodeDifference.AllLocalDocs)
                    {
                        IStandardEgdXmlDocument docObj = GetObject(nodeDocSummary.DocType, nodeDifference.LocalDocProducerId, true);
                        if (docObj != null)
                        {
                            EgdCfgClient.PutObject(docObj, nodeDocSummary.DocType, nodeDifference.LocalDocProducerId, true);
                            serverError = KeepServerError(serverError);
                        }
                        if (IsError() && context != null)
                        {
                            context.ReportError(new Locator(), ErrorType.eError, LastErrorMsg);
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            // Local reads clear the last error, so the first server failure is set again here and
            // decides the result; local read failures alone still return true.
            if (serverError != null)
            {
                SetLastError(serverError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the error of the client's last call, if any, as this instance's last error, and
        /// returns the first of the server's errors: firstError, or this one when that is null.
        /// </summary>
        private ConfigError KeepServerError(ConfigError firstError)
        {
            // Example: a first put fails with error E1, so E1 becomes the last error and is
            // returned. A second put fails with E2, so the last error becomes E2 but E1 is still
            // returned. The caller finally sets E1 again.
            if (EgdCfgClient.IsError())
            {
                SetLastError(EgdCfgClient.LastError);
                if (firstError == null)
                {
                    return EgdCfgClient.LastError;
                }
            }
            return firstError;
        }

        /// <summary>
        /// Put all the documents in the EGD Image Builder local repository to the EgdCfgServer.
        /// </summary>
        /// <param name="errorContext">An error context for reporting errors, if not null.</param>
        /// <param name="deleteAllDevicesInServerFirst">If true, delete all existing device instances in the target server before proceeding. </param>
        public bool PutAllDocumentsToCfgServer(object errorContext, bool deleteAllDevicesInServerFirst)
        {
            // Puts every document listed in the local summary to the server, optionally after
            // deleting all server devices, and puts the master table first or publishes the system
            // config when none exists locally. Unlike EqualizeEgdCfgServer, any error left at the
            // end, including a local read failure, makes it return false.
            IErrorContext context = errorContext as IErrorContext;
            // The first failure of the server; the local reads clear the last error, so it is set
            // again at the end.
            ConfigError serverError = null;

            ClearLastError();

            // The property is read once, so every put in this run uses the same client with the
            // settings taken at this moment.
            EgdCfgClient publishCfgClient = EgdCfgClient;

            if (deleteAllDevicesInServerFirst && !publishCfgClient.DeleteAllDevices())
            {
                if (context != null)
                {
                    context.ReportError(new Locator(), ErrorType.eError, publishCfgClient.LastErrorMsg);
                }
                serverError = KeepServerError(serverError);
            }

            IStandardEgdXmlDocument masterSymbols = GetObject(EgdConfigDocType.eMasterSymbolTable, 0, true);
            if (masterSymbols != null)
            {
                publishCfgClient.PutObject(masterSymbols, masterSymbols.DocType, 0, true);
                if (publishCfgClient.IsError() && context != null)
                {
                    context.ReportError(new Locator(), ErrorType.eError, publishCfgClient.LastErrorMsg);
                }
                serverError = KeepServerError(serverError);
            }
            else if (m_Sys != null)
            {
                m_Sys.PublishSystemConfig();
            }

            // Producer id 0 becomes the name "0", and the summary type with localCopy true returns
            // the cached local summary. When that is null an error is set and an empty summary is
            // used, so no document is put and the method returns false.
            IEgdConfigurationSummary configSum = GetObject(EgdConfigDocType.eConfigSummary, 0, true) as IEgdConfigurationSummary;
            if (configSum == null)
            {
                if (!IsError())
                {
                    SetLastError(ConfigStatusCode.eCfgServGeneralError, "Could not get ConfigurationSummary");
                }
                configSum = new EgdCoeConfigurationSummary();
            }

            foreach (IEgdNodeSummary nodeSummary in configSum.NodeSummaries)
            {
                if (nodeSummary.HasDocuments)
                {
                    foreach (IEgdNodeDocumentSummary docSum in nodeSummary.Documents)
                    {
                        IStandardEgdXmlDocument docObj;
                        // A node with a name is read by name; one without a name is resolved
                        // through its producer id.
                        if (nodeSummary.HasName)
                        {
                            docObj = GetObject(docSum.DocType, nodeSummary.Name, true);
                        }
                        else
                        {
                            docObj = GetObject(docSum.DocType, nodeSummary.ProducerId, true);
                        }
                        // A document that cannot be read gets a generic error only when the read
                        // set none, so the more specific message is kept.
                        if (docObj == null)
                        {
                            if (!IsError())
                            {
                                SetLastError(ConfigStatusCode.eCfgServGeneralError, "Could not get " + docSum.DocType + " for " + nodeSummary.ProducerId);
                            }
                        }
                        else
                        {
                            // The document is sent under the node's producer id, using the type
                            // the document reports rather than the summary entry's type.
                            publishCfgClient.PutObject(docObj, docObj.DocType, nodeSummary.ProducerId, true);
                            if (publishCfgClient.IsError())
                            {
                                if (context != null)
                                {
                                    context.ReportError(new Locator(), ErrorType.eError, publishCfgClient.LastErrorMsg);
                                }
                                // The first error is kept, so the final message shows the server's
                                // earliest failure.
                                serverError = KeepServerError(serverError);
                            }
                        }
                    }
                }
            }
            if (serverError != null)
            {
                SetLastError(serverError);
            }
            if (IsError())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pairs every server node with a local node and adds local-only nodes, giving one
        /// EgdNodeDiff per device. It returns false, with nodeDiffs null, only when the server
        /// reader gives no properties or reports an error.
        /// </summary>
        public bool CompareRepositories(out EgdNodeDiff[] nodeDiffs, IEgdCfgClientDotNet serverRepositoryReader)
        {
            //verify that the Repository is the same
            IEgdRepositoryProperties serverReaderProps = serverRepositoryReader.GetRepositoryProperties();
            if (serverReaderProps == null || serverRepositoryReader.IsError())
            {
                nodeDiffs = null;
                return false;
            }

            IEgdConfigurationSummary localConfigSum = GetObject(EgdConfigDocType.eConfigSummary, 0, true) as IEgdConfigurationSummary;
            // Forced refresh: the comparison always uses a summary fetched now instead of one up
            // to ten seconds old.
            IEgdConfigurationSummary serverConfigSum = GetServerSummary(true);

            // The entry NodeSummaries[0] is taken out of the server summary before comparing. This
            // changes the cached summary object itself.
            IEgdNodeSummary systemNodeSumSvr = serverConfigSum == null || serverConfigSum.NodeSummaries.Count == 0 ? null : serverConfigSum.NodeSummaries[0];
            if (systemNodeSumSvr != null)
            {
                serverConfigSum.NodeSummaries.Remove(systemNodeSumSvr);
            }

            ArrayList nodeDiffList = new ArrayList();
            // Pair keys have the form "Name.ProducerId", compared case-insensitively with the
            // invariant culture. Example: server node "Dev1" with id 10 gives "Dev1.10", so a
            // local "dev1" with id 10 is taken as already paired.
            Dictionary<string, string> nodeIdxNameSet = new Dictionary<string, string>(StringComparer.Create(CultureInfo.InvariantCulture, true));

            if (serverConfigSum != null)
            {
                ArrayList nodeSumSvrSet = new ArrayList(serverConfigSum.NodeSummaries);

                foreach (IEgdNodeSummary nodeSumSvr in nodeSumSvrSet)
                {
                    // The local partner is found by producer id first. If the names differ, a
                    // local node with the server's name and the same id is preferred, and if no
                    // node shares the id, the match falls back to the name.
                    IEgdNodeSummary nodeSumLoc = localConfigSum == null ? null : localConfigSum.NodeSummaries[nodeSumSvr.ProducerId];
                    if (nodeSumLoc != null && string.Compare(nodeSumLoc.Name, nodeSumSvr.Name, true) != 0)
                    {
                        IEgdNodeSummary nodeSumLocNameShift = localConfigSum.NodeSummaries[nodeSumSvr.Name];
                        if (nodeSumLocNameShift != null && nodeSumLocNameShift.ProducerId == nodeSumSvr.ProducerId)
                        {
                            nodeSumLoc = nodeSumLocNameShift;
                        }
                    }
                    if (nodeSumLoc == null && localConfigSum != null)
                    {
                        nodeSumLoc = localConfigSum.NodeSummaries[nodeSumSvr.Name];
                    }

                    // A matched local node supplies its profile only when its summary lists one;
                    // an unmatched server node tries a local profile by producer id.
                    IEgdProfile profLoc = null;
                    if (nodeSumLoc != null)
                    {
                        if (nodeSumLoc.Documents.Contains(EgdConfigDocType.eProfile))
                        {
                            profLoc = GetObject(EgdConfigDocType.eProfile, nodeSumLoc.Name, true) as IEgdProfile;
                        }
                    }
                    else
                    {
                        profLoc = GetObject(EgdConfigDocType.eProfile, nodeSumSvr.ProducerId, true) as IEgdProfile;
                    }

                    // This uses the repository's own read path with localCopy false, so the result
                    // is the server copy only when the server returns one at least as new;
                    // otherwise it can be the local file's profile.
                    IEgdProfile profSvr = GetObject(EgdConfigDocType.eProfile, nodeSumSvr.ProducerId) as IEgdProfile;
                    nodeDiffList.Add(new EgdNodeDiff(nodeSumSvr, nodeSumLoc, profLoc, profSvr));

                    string nodeIndex = nodeSumSvr.Name + '.' + nodeSumSvr.ProducerId.ToString();
                    if (!nodeIdxNameSet.ContainsKey(nodeIndex))
                    {
                        nodeIdxNameSet.Add(nodeIndex, nodeSumSvr.Name);
                    }
                }
            }

            if (localConfigSum != null)
            {
                // A copy of the collection is iterated, so the collection stays free to change
                // while the loop runs.
                ArrayList nodeSumLocSet = new ArrayList(localConfigSum.NodeSummaries);

                foreach (IEgdNodeSummary nodeSumLoc in nodeSumLocSet)
                {
                    string nodeIndex = nodeSumLoc.Name + '.' + nodeSumLoc.ProducerId.ToString();
                    // Local nodes whose name and id pair was not seen on the server become diffs
                    // with a null server side.
                    if (!nodeIdxNameSet.ContainsKey(nodeIndex))
                    {
                        IEgdProfile profLoc = GetObject(EgdConfigDocType.eProfile, nodeSumLoc.Name, true) as IEgdProfile;
                        nodeDiffList.Add(new EgdNodeDiff(null, nodeSumLoc, profLoc, null));
                        nodeIdxNameSet.Add(nodeIndex, nodeSumLoc.Name);
                    }
                }
            }

            nodeDiffs = new EgdNodeDiff[nodeDiffList.Count];
            nodeDiffList.CopyTo(nodeDiffs);
            return true;
        }

        /// <summary>
        /// Reports Unknown when disposed, when the server is off, or when either summary is
        /// missing. Otherwise it checks node counts, each node's documents and the master table's
        /// config time. The local summary comes from the system's main repository, and the server
        /// summary from this instance's cache.
        /// </summary>
        internal CfgRepositoryEquality CompareSummaries()
        {
            if (m_IsDisposed)
                return CfgRepositoryEquality.Unknown;

            if (m_Sys.EgdCfgServerEnableAndOnline)
            {
                IEgdConfigurationSummary localConfigSum = (m_Sys.RepositoryReaderWriter as EgdCfgRepositoryReaderWriter).ConfigSummary;
                m_ServerConfigSummary = GetServerSummary(false);

                if (localConfigSum == null || m_ServerConfigSummary == null)
                {
                    return CfgRepositoryEquality.Unknown;
                }

                IEgdNodeSummary nodeSumSvr = m_ServerConfigSummary.NodeSummaries[0];
                if (nodeSumSvr != null)
                {
                    // Server node 0 is removed from the cached object. On the local side, node 0
                    // is only left out of the count below.
                    m_ServerConfigSummary.NodeSummaries.Remove(nodeSumSvr);
                }
                IEgdNodeSummary nodeSumLoc = localConfigSum.NodeSummaries[0];

                // Example: 4 local nodes including node 0 give 3; if the server still has 4 after
                // its removal, the result is Different.
                int nodeCnt = nodeSumLoc == null ?
                            localConfigSum.NodeSummaries.Count : localConfigSum.NodeSummaries.Count - 1;
                if (nodeCnt != m_ServerConfigSummary.NodeSummaries.Count)
                {
                    return CfgRepositoryEquality.Different;
                }

                ArrayList nodeSummariesLoc = new ArrayList(localConfigSum.NodeSummaries);
                foreach (IEgdNodeSummary nodeSummaryLoc in nodeSummariesLoc)
                {
                    IEgdNodeSummary nodeSummarySvr = m_ServerConfigSummary.NodeSummaries[nodeSummaryLoc.Name];
                    // A local node without documents that the server lacks is skipped; any other
                    // local node must exist on the server by name and pass NodeEqual.
                    if (nodeSummarySvr != null || nodeSummaryLoc.HasDocuments)
                    {
                        if (nodeSummarySvr == null ||
                            !NodeEqual(nodeSummaryLoc, nodeSummarySvr))
                        {
                            return CfgRepositoryEquality.Different;
                        }
                    }
                }

                // The local master table is read through this instance's own cache, but its
                // freshness check uses the static seconds shared by all instances.
                IEgdMasterSymbolTable localMaster = GetMasterSymbols(true);
                bool serverMasterUnchanged = false;
                IEgdMasterSymbolTable serverMaster;

                lock (this)
                {
                    if (localMaster != null && localMaster.ConfigTime != null)
                    {
                        // A conditional request that answers eCfgReposUnchangedDocReg means the
                        // server's table matches the local config time, and no time comparison is
                        // needed.
                        serverMaster = EgdCfgClient.GetObject(EgdConfigDocType.eMasterSymbolTable, 0, localMaster.ConfigTime) as IEgdMasterSymbolTable;
                        if (serverMaster == null && EgdCfgClient.LastErrorCode == ConfigStatusCode.eCfgReposUnchangedDocReg)
                        {
                            serverMasterUnchanged = true;
                        }
                    }
                    else
                    {
                        serverMaster = EgdCfgClient.GetObject(EgdConfigDocType.eMasterSymbolTable, 0) as IEgdMasterSymbolTable;
                    }
                }

                if (!serverMasterUnchanged)
                {
                    // Otherwise both tables must exist and their config times must match in
                    // seconds and nanoseconds.
                    if (serverMaster == null || localMaster == null ||
                        serverMaster.ConfigTime.Seconds != localMaster.ConfigTime.Seconds ||
                        serverMaster.ConfigTime.Nanoseconds != localMaster.ConfigTime.Nanoseconds)
                    {
                        return CfgRepositoryEquality.Different;
                    }
                }

                return CfgRepositoryEquality.Same;
            }
            return CfgRepositoryEquality.Unknown;
        }

        /// <summary>
        /// A local node with no document entries counts as equal to a server node that has some.
        /// Otherwise the counts must match and each document must agree: profiles by write seconds
        /// or by content, other types by config time. Local summary entries passed in are updated
        /// in place with fresh times.
        /// </summary>
        private bool NodeEqual(IEgdNodeSummary locNode, IEgdNodeSummary svrNode)
        {
            if (locNode.Documents.Count == 0 && svrNode.Documents.Count > 0)
            {
                return true;
            }

            if (locNode.Documents.Count != svrNode.Documents.Count)
            {
                return false;
            }

            ArrayList locDocSet = new ArrayList(locNode.Documents);

            foreach (IEgdNodeDocumentSummary locDoc in locDocSet)
            {
                IEgdNodeDocumentSummary svrDoc = svrNode.Documents[locDoc.DocType];

                // When the write seconds differ, both profiles are loaded and compared by content.
                // When they are equal, the server's write time is copied into the local entry so
                // the next comparison skips the loads.
                if (svrDoc != null && locDoc.DocType == EgdConfigDocType.eProfile)
                {
                    if (locDoc.ModifiedTime == null ||
                        svrDoc.ModifiedTime == null ||
                        locDoc.ModifiedTime.Seconds != svrDoc.ModifiedTime.Seconds)
                    {
                        EgdProfile locProf = GetObject(EgdConfigDocType.eProfile, locNode.Name, true) as EgdProfile;
                        EgdProfile svrProf;

                        lock (this)
                        {
                            svrProf = EgdCfgClient.GetObject(EgdConfigDocType.eProfile, svrNode.ProducerId) as EgdProfile;
                        }

                        if (locProf == null || svrProf == null ||
                            !locProf.EqualToOther(svrProf))
                        {
                            return false;
                        }

                        if (locDoc.ModifiedTime != null && svrDoc.ModifiedTime != null)
                        {
                            locDoc.ModifiedTime.SetTime(svrDoc.ModifiedTime);
                        }
                    }
                    continue;
                }
                if (svrDoc == null)
                {
                    return false;
                }
                // Documents where neither side has a config time count as equal; when only one
                // side has one, they differ.
                if (locDoc.CfgTime != null || svrDoc.CfgTime != null)
                {
                    if (locDoc.CfgTime == null || svrDoc.CfgTime == null)
                    {
                        return false;
                    }

                    if (locDoc.CfgTime.Seconds != svrDoc.CfgTime.Seconds ||
                        locDoc.CfgTime.Nanoseconds != svrDoc.CfgTime.Nanoseconds)
                    {
                        // ok, let's actually check the modified time.
                        string path = GetFileName(locDoc.DocType, locNode.Name);
                        if (File.Exists(path))
                        {
                            IStandardEgdXmlDocument header;
                            lock (this)
                            {
                                header = m_DocAccessor.LoadHeader(locDoc.DocType, path, true);
                            }
                            if (header != null)
                            {
                                DateTime modTime = File.GetLastWriteTimeUtc(path);
                                locDoc.CfgTime = new EgdTimeSpec(header.ConfigTime);
                                locDoc.ModifiedTime = new EgdTimeSpec(modTime);
                            }
                        }
                        if (locDoc.CfgTime == null ||
                            locDoc.CfgTime.Seconds != svrDoc.CfgTime.Seconds ||
                            locDoc.CfgTime.Nanoseconds != svrDoc.CfgTime.Nanoseconds)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region >>> Public methods <<<

        /// <summary>
        /// Public access to the path logic; for a loaded device this opens and releases it, and it
        /// returns null for types without files.
        /// </summary>
        public string GetDocumentFilePath(EgdConfigDocType docType, string deviceName)
        {
            return GetFileName(docType, deviceName);
        }

        #endregion

    }
}
