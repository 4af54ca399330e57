using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using QuataTro.Util;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;
using QuataTro.DocumentView;
using System.Reflection;
using QuavaTiaNetworkCoe = GeIndsysNetworkCoe;
using egdCfgClient = GeIndsysNetworkCoe.EgdConfig;
using QuataTro.Sdi.Workstation;
using QuataTro.Sdi;
using QuataTro.Config.Symbols;
using QuataTro.WorkstationST;
using System.Collections.Specialized;
using System.Windows.Forms;


namespace QuataTro.Config.SystemConfig
{
  /// <summary>
  /// Represents a database for all components
  /// </summary>
  [XmlFileAble()]
  public class SystemConfig : SystemComponent, ISystemInternal
  {
    // the file to be saved in
    protected string m_WorkingDirectory;
    private string m_DataSourcePath;

    // Software Data Base (SDB)
    private bool m_SdbEnable;

    // Egd Config Server
    private bool m_EgdCfgServerEnable;
    /// <summary>
    /// Not read or written by the XML import and export, so it only changes through
    /// EgdCfgServerOffline and starts false for each new instance; it turns
    /// EgdCfgServerEnableAndOnline off without touching the persisted enable flag.
    /// </summary>
    private bool m_EgdCfgServerOffline;
    private string m_EgdCfgServerHostName;
    private string m_EgdCfgServerPath;
    private int m_EgdCfgServerPort;
    private int m_EgdCfgServerTimeout;
    private bool m_EgdCfgServerUseIeProxy;
    private string m_EgdCfgServerLocalCacheDirectory;
    private string m_CMSServerName;
    private string m_CMSRepositoryName;

    // live components
    private ArrayList m_Groups;
    /// <summary>
    /// Networks are imported and exported as whole child elements, while devices, tools and
    /// libraries are kept here only as name and type records; the full component is loaded on
    /// demand by the matching Open method.
    /// </summary>
    private NetworkList m_Networks;
    private LibContainerInfoList m_Libraries;
    /// <summary>
    /// Set by Open after a successful parse; a second Open on the same instance returns false
    /// without rereading the file.
    /// </summary>
    private bool m_AlreadyOpened = false;

    // components of the system
    protected IFormatSpecificationSetList m_FormatSpecificationSets;
    protected IAlarmDefinitionsList m_AlarmDefinitions;
    protected IAlarmInhibitGroupList m_AlarmInhibitGroupList;
    protected IAlarmStateDefinitionsList m_AlarmStateDefinitions;
    private IDiagnosticTranslationsList m_DiagnosticTranslations;
    protected DeviceInfoList m_Devices;
    protected ToolInfoList m_Tools;
    /// <summary>
    /// Folder names relative to WorkingDirectory whose components were deleted but whose deletion
    /// is not yet saved; CommitDeleteFolders moves them to m_CommittedDeleteFoldersList during a
    /// save, and PurgeCommittedDeleteFolders removes those folders from disk.
    /// </summary>
    FolderList m_DeleteFoldersList;
    FolderList m_CommittedDeleteFoldersList;

    // graphic view styles
    protected IDiagramData m_DiagramData;
    protected IDiagramStyle m_LastSystemDiagramStyle;

    protected IAlarmClasses m_AlarmClasses;
    protected IHmiResources m_HmiResources;
    protected IHmiSysScreenList m_HmiSystemScreens;
    protected IPlantAreas m_PlantAreas;
    protected ISoundListContainer m_SoundListContainer;

    private Protection m_Protection;
    /// <summary>
    /// The table built by the last MakeMasterSymbolTable call; PublishSystemConfig sends this same
    /// object to the server and to the repository right after building it.
    /// </summary>
    protected QuavaTiaNetworkCoe.EgdConfig.EgdMasterSymbolTable m_MasterSymbols;
    private string m_SdbHostName = "";
    private string m_SdbHostPath = "";
    //TSS
    private TssConfigOptions m_TssConfigOption;
    /// <summary>
    /// Starts true, but choosing TssClientConfigurationOptions.MasterClock forces it to false, and
    /// GetPropertyModifiableInfo then shows it as read-only.
    /// </summary>
    private bool m_DisableTssBroadcasts = true;    // default value
    private string m_PrimaryTimeSource = "";
    private string m_SecondaryTimeSource = "";
    private string m_SiteTimeSource1 = "";
    private string m_SiteTimeSource2 = "";
    private TssClientConfigurationOptions m_TssClientConfigurationOption;

    /// <summary>
    /// Optional link to the owning workspace; Modified does nothing while this is null.
    /// </summary>
    private IWorkspace m_Workspace = null;
    /// <summary>
    /// One object serves three roles, exposed as RepositoryReader, RepositoryReaderWriter and
    /// RepositoryStatus; Dispose releases it.
    /// </summary>
    protected EgdCfgRepositoryReaderWriter m_RepositoryReaderWriter = null;
    /// <summary>
    /// Created lazily by the EgdCfgClient property, which also copies the current server settings
    /// into it on every access.
    /// </summary>
    private QuavaTiaNetworkCoe.EgdConfig.IEgdCfgClientDotNet m_EgdCfgClient = null;

    // This maps component names to QuataTro.Automation.ISystemComponent objects.  Contains all the live ones referenced by
    // the current code.
    private HybridDictionary m_NameToReferencedComponent;
    /// <summary>
    /// Keyed by the loaded component object itself; each value is an ArrayList of the holders that
    /// opened it, and the component is disposed when that list becomes empty in ReleaseComponent.
    /// </summary>
    private HybridDictionary m_ComponentToRefers;
    private string m_CustomerName = "";
    private string m_SiteName = "";

    // EGD Master Location
    private string m_MasterWorkstation;
    private string m_MasterWorkstationPath;
    /// <summary>
    /// Relative folder used both under WorkingDirectory and under MasterWorkstationPath, so a sound
    /// "horn.wav" lives at &lt;WorkingDirectory&gt;\SoundFiles\horn.wav locally and at
    /// &lt;MasterWorkstationPath&gt;\SoundFiles\horn.wav on the master.
    /// </summary>
    private string m_SoundFilesRelativePath = "SoundFiles";
    private string m_HmiScreenFilesRelativePath = "HmiScreens";
    // EGD Redundant Alarm Server
    private string m_PrimaryAlarmServer;

    // MarkVIeTarget
    private uint m_LastUsedMarkVProducerId = 0;

    // Protection/Authorization
    private LogonSecurity m_UsersAndRoles;
    /// <summary>
    /// Kept in step with Name: the Name setter copies each new name into its DesiredSystemName.
    /// </summary>
    private LogonSecurityClient m_LogonClient;
    private string m_SecondaryAlarmServer;

    public string CMSServerName
    {
      get { return m_CMSServerName; }
      set { m_CMSServerName = value; }
    }

    public string CMSRepositoryName
    {
      get { return m_CMSRepositoryName; }
      set { m_CMSRepositoryName = value; }
    }

    /// <summary>
    /// Change to property to to have other projects always have the same name as the system.
    /// </summary>
    public override string FileName
    {
      get
      {
        // The system file name is derived from the name alone, so a system named "Plant1" always
        // reads and writes "Plant1.tcw" in WorkingDirectory.
        return this.Name + ".tcw";
      }
    }

    public override string ProductDefinitionPath
    {
      get { return WorkingDirectory; }
    }

    public override string GetTypeName()
    {
      return ComponentType.System.ToString();
    }

    /// <summary>
    /// Builds every sub-list with this system as owner so they can reach back to it; nothing is
    /// read from disk here, that waits for Open.
    /// </summary>
    public SystemConfig()
    {
      // initiate the lists
      m_Groups = new ArrayList(10);
      m_Networks = new NetworkList();
      m_Devices = new DeviceInfoList();
      m_Tools = new ToolInfoList();
      m_Libraries = new LibContainerInfoList(10);

      m_FormatSpecificationSets = new FormatSpecificationSetList(this);
      m_AlarmDefinitions = new AlarmDefinitionsList(this);
      m_AlarmInhibitGroupList = new AlarmInhibitGroupList(this);
      m_AlarmStateDefinitions = new AlarmStateDefinitionsList(this);
      m_DeleteFoldersList = new FolderList("DeleteFolders");
      m_CommittedDeleteFoldersList = new FolderList("CommittedDeleteFolders");

      m_AlarmClasses = new AlarmClasses(this);
      m_HmiResources = new HmiResources(this);
      m_HmiSystemScreens = new HmiSysScreenList(this);
      m_PlantAreas = new PlantAreas(this);
      m_SoundListContainer = new SoundListContainer(this);

      // A new system starts with a root protection object whose passwords are cleared; Open later
      // replaces its contents from the file while protection is disabled.
      m_Protection = new RootProtection(this);
      m_Protection.ClearPasswords();
      m_TssClientConfigurationOption = TssClientConfigurationOptions.ConnectAsUpdateClient;
      this.m_ReadOnly = false;
      m_RepositoryReaderWriter = new EgdCfgRepositoryReaderWriter(this);
      // Loads the server settings from the registry straight into the fields, so no modify check,
      // diff record or host-name validation runs while the object is still being built.
      InitializeEgdCfgSettingsBeforePasswordCache();

      // The name map ignores case, so "Pump1" and "PUMP1" refer to the same shared loaded
      // component; m_ComponentToRefers uses default key equality on the component objects.
      m_NameToReferencedComponent = new HybridDictionary(true);
      m_ComponentToRefers = new HybridDictionary();

      m_UsersAndRoles = new LogonSecurity(this);
      m_LogonClient = new LogonSecurityClient(false, true, true, false);
      // The logon client asks back through this callback whether any users are configured.
      m_LogonClient.UsersAndRolesCallBack = new LogonSecurityClientInternal.UsersAndRolesObjectHandler(LogonClientHasUsersAndRoles);
      m_DiagnosticTranslations = new DiagnosticTranslationsList(this);
    }

    /// <summary>
    /// True once at least one user exists in m_UsersAndRoles, whatever the roles list holds.
    /// </summary>
    private bool LogonClientHasUsersAndRoles()
    {
      if (m_UsersAndRoles.Users.Count == 0)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Dispose resources
    /// </summary>
    public override void Dispose()
    {
      // The base part is released first, then the repository client owned by this object.
      base.Dispose();

      if (null != m_RepositoryReaderWriter)
        m_RepositoryReaderWriter.Dispose();
    }

    public override string Name
    {
      get
      {
        return m_Name;
      }

      set
      {
        // The name doubles as a file name (Name + ".tcw" and the logon system name), so a value
        // with a character not legal in file names is rejected and the old name stays.
        string badChar;
        if (!FileUtils.IsLegalFileName(value, out badChar))
        {
          throw new GEException(ExceptionResources.InvalidSystemName, badChar);
        }
        m_Name = value;
        // The guard keeps the setter usable while m_LogonClient is still null.
        if (null != m_LogonClient)
          m_LogonClient.DesiredSystemName = value;
      }
    }

    public override string WorkingDirectory
    {
      get
      {
        return m_WorkingDirectory;
      }
      set
      {
        m_WorkingDirectory = value;
        // Also stored in the shared toolbox values under "SystemWorkingDirectory", so other code
        // reading those values sees the current folder.
        ToolboxGlobal.Values["SystemWorkingDirectory"] = this.m_WorkingDirectory;
      }
    }

    /// <summary>
    /// Gets the config files.
    /// </summary>
    /// <value>The config files.</value>
    public override string[] ConfigFiles
    {
      get
      {
        // Lists the files that make up the system, relative to WorkingDirectory: the fixed .tcw
        // and XML files first, then optional files found on disk at the moment of the call.
        System.Collections.Generic.List<string> Files = new System.Collections.Generic.List<string>();
        Files.Add(FileName);
        Files.Add("AlarmClasses.xml");
        Files.Add("MasterSymbolTable.xml");
        Files.Add("FormatSpecifications.xml");
        Files.Add("HmiResources.xml");
        Files.Add("PlantAreas.xml");
        Files.Add("SoundDefinitions.xml");
        Files.Add("HmiScreenFiles.xml");
        Files.Add("SystemDiagram.xml");
        Files.Add(QuataTro.Config.Symbols.AlarmDefinitionsList.FileName);
        Files.Add(QuataTro.Config.Symbols.AlarmStateDefinitionsList.FileName);
        Files.Add(LogonSecurity.FileName);
        Files.Add(DiagnosticTranslationsList.FileName);
        Files.Add(QuataTro.Config.Symbols.AlarmInhibitGroupList.FileName);
        // Cached Devcatalog.bin file, produced by PGTargetCompiler
        string cachedDevCatalog = Path.Combine(this.WorkingDirectory, "GSDFiles");
        cachedDevCatalog = Path.Combine(cachedDevCatalog, "DevCatalog.bin");
        // The cached catalog is listed only when it exists, as "GSDFiles\DevCatalog.bin".
        if (File.Exists(cachedDevCatalog))
        {
          Files.Add(Path.Combine("GSDFiles", Path.GetFileName(cachedDevCatalog)));
        }
        // Sound files.  There may be none.
        string soundFilesFolder = Path.Combine(this.WorkingDirectory, m_SoundFilesRelativePath);
        // Every .wav in the sound folder is listed, whether or not a sound definition refers to
        // it; for example "<WorkingDirectory>\SoundFiles\horn.wav" becomes "SoundFiles\horn.wav".
        if (Directory.Exists(soundFilesFolder))
        {
          string[] files = Directory.GetFiles(soundFilesFolder, "*.wav");
          foreach (string soundFileFQ in files)
          {
            Files.Add(Path.Combine(m_SoundFilesRelativePath, Path.GetFileName(soundFileFQ)));
          }
        }

        //HMI screen files, to keep in synch with master workstation
        string hmiScreenFilesFolder = Path.Combine(this.WorkingDirectory, m_HmiScreenFilesRelativePath);
        if (Directory.Exists(hmiScreenFilesFolder))
        {
          // Only screens that are in the HMI screen list and also exist as files in the screen
          // folder are listed; extra files in the folder are left out.
          foreach (DictionaryEntry pair in this.HmiSysScreens.Screens)
          {
            IHmiSysScreen screen = pair.Value as IHmiSysScreen;
            if (null != screen)
            {
              string screenFileName = Path.Combine(hmiScreenFilesFolder, screen.Name);
              if (File.Exists(screenFileName))
              {
                Files.Add(Path.Combine(m_HmiScreenFilesRelativePath, screen.Name));
              }
            }
          }

        }
        return Files.ToArray();
      }
    }

    /// <summary>
    /// Primary alarm server.
    /// </summary>        
    public string PrimaryAlarmServer
    {
      get
      {
        return m_PrimaryAlarmServer;
      }

      set
      {
        // The same pattern recurs in the persisted setters below: CheckModify is taken before the
        // field changes and UpdateDiffs is called after it with the owning system as
        // IVersionedComponent, so the change is recorded against the previous state.
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("PrimaryAlarmServer", this);
        this.m_PrimaryAlarmServer = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    /// <summary>
    /// Secondary alarm server
    /// </summary>        
    public string SecondaryAlarmServer
    {
      get
      {
        return m_SecondaryAlarmServer;
      }

      set
      {
        PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("SecondaryAlarmServer", this);
        this.m_SecondaryAlarmServer = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string HelpFileRootName
    {
      get { return "System"; }
    }

    public bool SdbEnable
    {
      get
      {
        return this.m_SdbEnable;
      }

      set
      {
        // Enabling is refused while an alternate language is set and either language has no SDB
        // letter (the lookup returns 0); with no alternate language, enabling goes through without
        // checking the primary one.
        if (true == value)
        {
          if (AlternateLanguage != null)
          {
            // If SDB enabled, verify that both the primary and alternate languages are supported by SDB.
            string PrimaryLang = this.PrimaryLanguage.TwoLetterISOLanguageName;
            if (0 == LanguageSupport.SdbLanguageLetterFromTwoLetterISOLanguageCode(PrimaryLang))
            {
              throw new GEException(ExceptionResources.PrimaryLanguageNotCompatibleWithSdb, this.PrimaryLanguage.DisplayName);
            }
            string AltLang = this.AlternateLanguage.TwoLetterISOLanguageName;
            if (0 == LanguageSupport.SdbLanguageLetterFromTwoLetterISOLanguageCode(AltLang))
            {
              throw new GEException(ExceptionResources.AlternateLanguageNotCompatibleWithSdb, this.AlternateLanguage.DisplayName);
            }
          }
        }

        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("SdbEnable", this);

        this.m_SdbEnable = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string SdbHostName
    {
      get
      {
        return this.m_SdbHostName;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("SdbHostName", this);

        this.m_SdbHostName = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }   
    }

    public TssConfigOptions TssConfigOption
    {
      get
      {
        return this.m_TssConfigOption;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("TssConfigOption", this);

        this.m_TssConfigOption = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public bool DisableTssBroadcasts
    {
      get
      {
        return this.m_DisableTssBroadcasts;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("DisableTssBroadcasts", this);

        this.m_DisableTssBroadcasts = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string PrimaryTimeSource
    {
      get
      {
        return this.m_PrimaryTimeSource;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("PrimaryTimeSource", this);

        this.m_PrimaryTimeSource = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string SecondaryTimeSource
    {
      get
      {
        return this.m_SecondaryTimeSource;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("SecondaryTimeSource", this);

        this.m_SecondaryTimeSource = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string SiteTimeSource1
    {
      get
      {
        return this.m_SiteTimeSource1;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("SiteTimeSource1", this);

        this.m_SiteTimeSource1 = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string SiteTimeSource2
    {
      get
      {
        return this.m_SiteTimeSource2;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("SiteTimeSource2", this);

        this.m_SiteTimeSource2 = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public TssClientConfigurationOptions TssClientConfigurationOption
    {
      get
      {
        return this.m_TssClientConfigurationOption;
      }

      set
      {
        PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("TssClientConfigurationOption", this);

        this.m_TssClientConfigurationOption = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);

        // Choosing MasterClock also turns broadcasts on by writing m_DisableTssBroadcasts
        // directly, so that second change gets no modify check or diff record of its own.
        if (this.m_TssClientConfigurationOption == TssClientConfigurationOptions.MasterClock)
        {
          m_DisableTssBroadcasts = false;
        }
      }
    }

    public string SdbHostPath
    {
      get
      {
        return this.m_SdbHostPath;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("SdbHostPath", this);

        this.m_SdbHostPath = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public bool EgdCfgServerEnableAndOnline
    {
      get
      {
        // True only when the server is enabled and the developer offline flag is clear; both
        // operands are always evaluated since & does not short-circuit.
        return (this.m_EgdCfgServerEnable & (!this.m_EgdCfgServerOffline));
      }
    }

    public bool EgdCfgServerEnable
    {
      get
      {
        return this.m_EgdCfgServerEnable;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerEnable", this);

        this.m_EgdCfgServerEnable = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
        // After the change is recorded, enabling replaces an empty or "localhost" host name, in
        // any case, with this machine's DNS host name; that replacement is not recorded as a
        // separate change.
        if (value)
        {
          if (string.IsNullOrEmpty(m_EgdCfgServerHostName)
            || m_EgdCfgServerHostName.Equals("localhost", StringComparison.InvariantCultureIgnoreCase))
            m_EgdCfgServerHostName = System.Net.Dns.GetHostName();
        }
      }
    }

    /// <summary>
    /// Developer-only property used to set the EgdCfgServer component 
    /// into offline_only mode for testing.
    /// 
    /// Defaults to false on startup.   This property will never
    /// be persisted.
    /// </summary>
    public bool EgdCfgServerOffline
    {
      get
      {
        return m_EgdCfgServerOffline;
      }

      set
      {
        m_EgdCfgServerOffline = value;
      }
    }

    public string EgdCfgServerHostName
    {
      get
      {
        return this.m_EgdCfgServerHostName;
      }

      set
      {
        // The value is tried on a throwaway HTTP client first, and a rejected address throws
        // before any modify record or field change happens.
        QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient client = new QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient();
        client.ServerIpAddress = value;
        if (client.IsError())
        {
          throw new GEException(ExceptionResources.EgdCfgServerInvalidServerAddress, client.LastErrorMsg);
        }


        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerHostName", this);

        this.m_EgdCfgServerHostName = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string EgdCfgServerPath
    {
      get
      {
        return this.m_EgdCfgServerPath;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerPath", this);

        this.m_EgdCfgServerPath = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    /// <summary>
    ///  0 = default
    /// </summary>
    public int EgdCfgServerPort
    {
      get
      {
        return this.m_EgdCfgServerPort;
      }

      set
      {
        // Zero is accepted (the summary marks 0 as the default); only negative values throw, and
        // they leave the old value in place.
        if (value < 0)
        {
          throw new GEException(ExceptionResources.ValueNotLessThan, 0);
        }
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerPort", this);

        this.m_EgdCfgServerPort = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public int EgdCfgServerTimeout
    {
      get
      {
        return this.m_EgdCfgServerTimeout;
      }

      set
      {
        if (value < 0)
        {
          throw new GEException(ExceptionResources.ValueNotLessThan, 0);
        }
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerTimeout", this);

        this.m_EgdCfgServerTimeout = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public bool EgdCfgServerUseIeProxy
    {
      get
      {
        return this.m_EgdCfgServerUseIeProxy;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerUseIeProxy", this);

        this.m_EgdCfgServerUseIeProxy = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string EgdCfgServerLocalCacheDirectory
    {
      get
      {
        return this.m_EgdCfgServerLocalCacheDirectory;
      }

      set
      {
        PropertyModifiableInfo pmInfo
          = PropertyModifiableInfo.CheckModify("EgdCfgServerLocalCacheDirectory", this);

        this.m_EgdCfgServerLocalCacheDirectory = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public string CustomerName
    {
      get
      {
        return this.m_CustomerName;
      }

      set
      {
        // An assignment of the same value is skipped entirely, so no modify check or diff is
        // recorded for it.
        if (m_CustomerName != value)
        {
          PropertyModifiableInfo pmInfo
           = PropertyModifiableInfo.CheckModify("CustomerName", this);

          this.m_CustomerName = value;
          PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
        }
      }
    }

    public string Site
    {
      get
      {
        return this.m_SiteName;
      }

      set
      {
        if (m_SiteName != value)
        {
          PropertyModifiableInfo pmInfo
           = PropertyModifiableInfo.CheckModify("Site", this);

          this.m_SiteName = value;
          PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
        }
      }
    }

    public System.Globalization.CultureInfo PrimaryLanguage
    {
      get
      {
        return Symbol.PrimaryLanguage;
      }
      set
      {
        // A non-null culture must be neutral, such as "de" rather than "de-DE", or the setter
        // throws; with SDB enabled it must also map to an SDB language letter. A null value skips
        // both checks and clears the language.
        if (value != null)
        {
          // Don't allow language neutral UI cultures to be designated as primary or alternate languages.  The reason is that
          // if we did so and that language were picked, all the non-resource strings (calculation expressions, file names, etc)
          // would match in the Neutral and Invariant Cultures, rendering them useless.
          CultureInfo cultureInfo = value;
          if (!cultureInfo.IsNeutralCulture)
          {
            throw new GEException(ExceptionResources.PrimaryLanguageMustBeNeutralCulture);
          }
          if (this.SdbEnable)
          {
            // If SDB enabled, verify that both the primary and alternate languages are supported by SDB
            string primaryLang = cultureInfo.TwoLetterISOLanguageName;
            if (0 == LanguageSupport.SdbLanguageLetterFromTwoLetterISOLanguageCode(primaryLang))
            {
              throw new GEException(ExceptionResources.PrimaryLanguageNotCompatibleWithSdb, cultureInfo.DisplayName);
            }
          }
        }
        // Language settings are stored on Symbol, not on this object, so the change affects every
        // reader of Symbol.PrimaryLanguage.
        PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("PrimaryLanguage", this);
        Symbol.PrimaryLanguage = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    public CultureInfo AlternateLanguage
    {
      get
      {
        return Symbol.AlternateLanguage;
      }
      set
      {
        // Same rules as PrimaryLanguage: a non-null value must be neutral and, when SDB is
        // enabled, SDB-compatible; null clears it.
        if (value != null)
        {
          // Don't allow language neutral UI cultures to be designated as primary or alternate languages.  The reason is that
          // if we did so and that language were picked, all the non-resource strings (calculation expressions, file names, etc)
          // would match in the Neutral and Invariant Cultures, rendering them useless.
          CultureInfo cultureInfo = value;
          if (!cultureInfo.IsNeutralCulture)
          {
            throw new GEException(ExceptionResources.AlternateLanguageMustBeNeutralCulture);
          }

          if (this.SdbEnable)
          {
            // If SDB enabled, verify that both the primary and alternate languages are supported by SDB
            string alternateLang = cultureInfo.TwoLetterISOLanguageName;
            if (0 == LanguageSupport.SdbLanguageLetterFromTwoLetterISOLanguageCode(alternateLang))
            {
              throw new GEException(ExceptionResources.AlternateLanguageNotCompatibleWithSdb, cultureInfo.DisplayName);
            }
          }
        }
        PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("AlternateLanguage", this);
        Symbol.AlternateLanguage = value;
        PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
      }
    }

    /// <summary>
    /// EGD WS Configuration: The master workstation is the central repository for all EGD configuration data
    /// </summary>
    public string MasterWorkstation
    {
      get { return m_MasterWorkstation; }
      set
      {
        // An unchanged value is skipped, so UpdateNtpAndAlarmServerAssignments can assign ""
        // repeatedly without producing modify records.
        if (m_MasterWorkstation != value)
        {
          PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("MasterWorkstation", this);
          m_MasterWorkstation = value;
          PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
        }
      }
    }

    public string MasterWorkstationPath
    {
      get { return m_MasterWorkstationPath; }
      set
      {
        if (m_MasterWorkstationPath != value)
        {
          PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("MasterWorkstationPath", this);
          m_MasterWorkstationPath = value;
          PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);
        }
      }
    }

    public string HmiScreenFilesRelativePath
    {
      get
      {
        return m_HmiScreenFilesRelativePath;
      }
    }

    public IWorkspace Workspace
    {
      set
      {
        this.m_Workspace = value;
      }
    }

    /// <summary>
    /// Marks the owning workspace as modified, or does nothing when no workspace has been assigned.
    /// </summary>
    public void Modified()
    {
      if (null != m_Workspace)
        m_Workspace.SetModified(true);
    }

    public string DataSourcePath 
    {
      get { return m_DataSourcePath; }
      set { m_DataSourcePath = value; }
    }

    public IDeviceInfoList Devices
    {
      get
      {
        return m_Devices;
      }
    }

    public ArrayList Groups
    {
      get
      {
        return m_Groups;
      }
    }

    public INetworkList Networks
    {
      get
      {
        return m_Networks;
      }
    }

    public IToolInfoList Tools
    {
      get
      {
        return this.m_Tools;
      }
    }

    public ILibContainerInfoList Libraries
    {
      get
      {
        return this.m_Libraries;
      }
    }

    public IFormatSpecificationSetList FormatSpecificationSets
    {
      get
      {
        return this.m_FormatSpecificationSets;
      }
    }

    public IAlarmDefinitionsList AlarmDefinitions
    {
      get
      {
        return m_AlarmDefinitions;
      }
    }

    public IAlarmInhibitGroupList AlarmInhibitGroups
    {
      get
      {
        return m_AlarmInhibitGroupList;
      }
    }

    public IAlarmStateDefinitionsList AlarmStateDefinitions
    {
      get
      {
        return m_AlarmStateDefinitions;
      }
    }

    public IAlarmClasses AlarmClasses
    {
      get
      {
        return this.m_AlarmClasses;
      }
    }
    public IDiagnosticTranslationsList DiagnosticTranslations
    {
      get
      {
        return m_DiagnosticTranslations;
      }
    }

    public IHmiResources HmiResources
    {
      get
      {
        return this.m_HmiResources;
      }
    }

    public IHmiSysScreenList HmiSysScreens
    {
      get
      {
        return this.m_HmiSystemScreens;
      }
    }

    public IPlantAreas PlantAreas
    {
      get
      {
        return this.m_PlantAreas;
      }
    }

    public ISoundListContainer SoundListContainer
    {
      get
      {
        return m_SoundListContainer;
      }
    }

    public bool Open()
    {
      // A second call on the same instance returns false and reads nothing, so callers need a
      // fresh object to reload.
      if (m_AlreadyOpened)
      {
        return false;
      }

      // Shared toolbox values are loaded before the parse, so code run during import can read
      // them.
      ToolboxGlobal.Values.Load();

      string fileName = Path.Combine(WorkingDirectory, Name + ".tcw");

      // Passwords are marked invalid before reading; the parse must restore them, and the check
      // after the parse throws if it did not.
      m_Protection.InvalidatePasswords();
      XmlDocReaderEx reader = null;
      try
      {
        reader = new XmlDocReaderEx();
        // Files written by a newer tool version than this one are refused by the reader; that case
        // is turned into SystemSavedWithNewerTool below.
        reader.MaxVersion = XmlDocWriterEx.ConfigToolVersion;

        // Temporarily disable protection
        using (m_Protection.Disabler)
        {
          // Protection is turned off only while the file is parsed, because import code writes
          // protected members; the using block turns it back on even when parsing throws, and a
          // null parse result ends Open with false before m_AlreadyOpened is set.
          if (reader.ReadAndParseFile(fileName, null, this) == null)
            return false;
        }

        // Checked after protection is back on; invalid passwords make Open throw and leave
        // m_AlreadyOpened false.
        if (!Protection.PasswordsValid)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.ProtectionCorruptPasswords);
        }
      }
      catch (GEException ex)
      {
        // A version error is rethrown as a message naming this system, with the original as inner
        // exception; other GEExceptions pass through unchanged.
        if (ex.ExceptionBaseText == GEExceptionResources.XmlDocVersionGreaterThanMax)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.SystemSavedWithNewerTool, ex, this.Name);
        }
        else
          throw;
      }
      finally
      {
        reader = null;
      }

      // Reached only after a successful parse with valid passwords.
      m_AlreadyOpened = true;

      return true;
    }

    public uint LastUsedMarkVProducerId
    {
      get
      {
        return this.m_LastUsedMarkVProducerId;
      }
      set
      {
        if (this.m_LastUsedMarkVProducerId != value)
        {
          PropertyModifiableInfo pmInfo = PropertyModifiableInfo.CheckModify("LastUsedMarkVProducerId", this);
          m_LastUsedMarkVProducerId = value;
          PropertyModifiableInfo.UpdateDiffs(pmInfo, this.m_System as IVersionedComponent);

        }
      }
    }

    /// <summary>
    /// Increments before returning, so with LastUsedMarkVProducerId at 7 the call returns 8 and
    /// leaves 8 stored; the field is written directly, so no modify check or diff is recorded.
    /// </summary>
    public UInt32 GetNextAvailableMarkVProducerId()
    {
      this.m_LastUsedMarkVProducerId++;
      return this.m_LastUsedMarkVProducerId;
    }

    /// <summary>
    /// Compares the persisted server settings with those stored in the registry; any mismatch gives
    /// false. With checkTimeout false the timeout is ignored, so settings differing only in timeout
    /// still give true.
    /// </summary>
    public bool ValidateEgdServerConfg(bool checkTimeout)
    {
      QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient client = new QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient();
      client.LoadFromRegistry();

      // Host names compare without regard to case, so "HOST1" matches "host1"; path, port, proxy
      // and timeout must match exactly.
      bool hostNameSame = this.EgdCfgServerHostName.Equals(client.ServerIpAddress, StringComparison.InvariantCultureIgnoreCase);
      if (checkTimeout)
      {
        if (!hostNameSame ||
            this.EgdCfgServerPath != client.ServerBasePath ||
            this.EgdCfgServerPort != client.ServerPort ||
            this.EgdCfgServerUseIeProxy != client.UseProxy ||
            this.EgdCfgServerTimeout != client.Timeout)
        {
          return false;
        }

      }
      else
      {
        if (!hostNameSame ||
        this.EgdCfgServerPath != client.ServerBasePath ||
        this.EgdCfgServerPort != client.ServerPort ||
        this.EgdCfgServerUseIeProxy != client.UseProxy)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Writes the five persisted server values into the registry through a fresh HTTP client;
    /// iSaveWriteFiles calls this only when ValidateEgdServerConfg reports a difference.
    /// </summary>
    private void SaveEgdCfgSettingsToRegistry()
    {
      QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient client = new QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient();
      client.ServerBasePath = this.EgdCfgServerPath;
      client.ServerIpAddress = this.EgdCfgServerHostName;
      client.ServerPort = this.EgdCfgServerPort;
      client.Timeout = this.EgdCfgServerTimeout;
      client.UseProxy = this.EgdCfgServerUseIeProxy;
      client.SaveToRegistry();
    }

    /// <summary>
    /// Unlike the constructor's version, this one goes through the public setters, so the host name
    /// is validated and each value gets a modify check and diff record.
    /// </summary>
    private void InitializeEgdCfgSettings()
    {
      QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient client = new QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient();
      client.LoadFromRegistry();
      this.EgdCfgServerPath = client.ServerBasePath;
      this.EgdCfgServerHostName = client.ServerIpAddress;
      this.EgdCfgServerPort = client.ServerPort;
      this.EgdCfgServerTimeout = client.Timeout;
      this.EgdCfgServerUseIeProxy = client.UseProxy;
    }

    /// <summary>
    /// Copies the registry values straight into the fields, so no setter side effects run: no
    /// host-name validation, no access check and no diff.
    /// </summary>
    private void InitializeEgdCfgSettingsBeforePasswordCache()
    {
      QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient client = new QuavaTiaNetworkCoe.EgdConfig.EgdHttpClient();
      client.LoadFromRegistry();
      this.m_EgdCfgServerPath = client.ServerBasePath;
      this.m_EgdCfgServerHostName = client.ServerIpAddress;
      this.m_EgdCfgServerPort = client.ServerPort;
      this.m_EgdCfgServerTimeout = client.Timeout;
      this.m_EgdCfgServerUseIeProxy = client.UseProxy;
    }

    public override DateTime DocumentModificationTime
    {
      get { return base.DocumentModificationTime; }
      set { base.DocumentModificationTime = value; }
    }

    /// <summary>
    /// Write all the component files to disk.
    /// </summary>
    protected override void iSaveWriteFiles()
    {
      // Order matters here: the registry is brought in line first, the base class then writes the
      // files, pending folder deletions are committed only after that write, toolbox values are
      // saved, and last the master symbol table is published from the saved state.
      if (!ValidateEgdServerConfg(true))
        SaveEgdCfgSettingsToRegistry();
      base.iSaveWriteFiles();

      CommitDeleteFolders();
      ToolboxGlobal.Values.Save();

      PublishSystemConfig();
    }

    #region Import/Export

    /// <summary>
    /// Imports xml attributes.
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      // Reads only the root attributes; TestForReadOnly runs first so a read-only instance refuses
      // to import.
      TestForReadOnly();
      this.m_ReadinVersion = QuataTro.Util.Version.Parse(reader.DocVersion);

      if (reader.HasAttribute("CustomerName"))
      {
        this.m_CustomerName = reader.AttrToString("CustomerName");
      }
      if (reader.HasAttribute("Site"))
      {
        this.m_SiteName = reader.AttrToString("Site");
      }
      //write the local config file changed time after finish loading
      m_FileWatcher = new FileSystemWatcher(WorkingDirectory);
      // Watches only attribute changes of this system's own .tcw file in WorkingDirectory, and the
      // watcher is started as part of importing.
      m_FileWatcher.Filter = FileName;
      m_FileWatcher.NotifyFilter = NotifyFilters.Attributes;
      m_FileWatcher.Changed += new FileSystemEventHandler(m_FileWatcher_Changed);
      m_FileWatcher.EnableRaisingEvents = true;
    
      if (reader.HasAttribute("ServerName"))
      {
        this.m_CMSServerName = reader.AttrToString("ServerName");
      }
      if (reader.HasAttribute("RepositoryName"))
      {
        this.m_CMSRepositoryName = reader.AttrToString("RepositoryName");
      }
      // A file without this attribute starts at 1, while a new system built by the constructor
      // starts at 0.
      if (reader.HasAttribute("LastUsedMarkVProducerId"))
      {
        this.m_LastUsedMarkVProducerId = reader.AttrToUInt32("LastUsedMarkVProducerId");
      }
      else
      {
        this.m_LastUsedMarkVProducerId = 1;     // First available producer Id
      }
    }

    /// <summary>
    /// Imports one xmlelement from a document file. This function will be called repetedly
    /// until it returns false.
    /// </summary>
    /// <param name="reader">the data stream to read from</param>
    /// <returns></returns>
    public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      // Handles only the "System" element and returns false for any other, so the reader stops
      // calling it; the element's children are dispatched by name in the loop below.
      if (reader.Name == "System")
      {
        // Going through the Name setter means an illegal file-name character in the stored name
        // throws during import.
        this.Name = reader.AttrToString("name");
        if (reader.HasAttribute("desc"))
        {
          base.Description = reader.AttrToString();
        }
        if (reader.HasAttribute("PriLang"))
        {
          string primaryLanguageString = reader.AttrToString();
          if (primaryLanguageString == "zh")
          {
            // We don't like saving out neutral cultures, but zh was saved out in a 
            // system configuration, so handle it manually.  There is a check in the
            // Language integrity check to detect this condition.
            primaryLanguageString = "zh-CHS";
          }
          Symbol.PrimaryLanguage = new System.Globalization.CultureInfo(primaryLanguageString);
        }
        if (reader.HasAttribute("AltLang"))
        {
          string alternateLanguageString = reader.AttrToString();
          if (alternateLanguageString == "zh")
          {
            // We don't like saving out neutral cultures, but zh was saved out in a 
            // system configuration, so handle it manually.  There is a check in the
            // Language integrity check to detect this condition.
            alternateLanguageString = "zh-CHS";
          }
          Symbol.AlternateLanguage = new System.Globalization.CultureInfo(alternateLanguageString);
        }

        // Child elements are handled in file order; each branch builds its object and adds it to
        // the matching list, and a repeated child adds a second entry rather than replacing the
        // first.
        for (string elementType = reader.FirstChild(); elementType != null; elementType = reader.NextChild())
        {
          if (elementType == "DeviceInfo")
          {
            string name = reader.AttrToString("name");
            // The type attribute is written by ExportXmlElements from GetTypeName and must parse
            // back as a ComponentType value.
            ComponentType deviceType = (ComponentType)reader.AttrToObj("type", typeof(ComponentType));
            string productSubType = null;
            if (reader.HasAttribute("prodSubType"))
            {
              productSubType = reader.AttrToString();
            }
            DeviceInfo device = new DeviceInfo(this.TheSystem, name, deviceType, productSubType);
            m_Devices.Add(device);
          }
          else if (elementType == "Network")
          {
            Network network = new Network(this);
            reader.Import(network);
            this.m_Networks.Add(network);
          }
          else if (elementType == "ToolInfo")
          {
            string name = reader.AttrToString("name");
            ComponentType toolType = (ComponentType)reader.AttrToObj("type", typeof(ComponentType));
            ToolInfo toolInfo = new ToolInfo(this.TheSystem, name, toolType);
            m_Tools.Add(toolInfo);
          }
          else if (elementType == "LibContainerInfo")
          {
            string name = reader.AttrToString("name");
            // Library types are parsed with Enum.Parse, so a type string that is not a
            // ComponentType name throws and stops the import.
            ComponentType libContainerType = (ComponentType) Enum.Parse(typeof(ComponentType), reader.AttrToString("type"));
            LibContainerInfo libContainer = new LibContainerInfo(this.TheSystem, name, libContainerType);
            m_Libraries.Add(libContainer);
          }
          else if (elementType == "Group")
          {
            Group groupInfo = new Group(this);
            reader.Import(groupInfo);
            m_Groups.Add(groupInfo);
          }
          else if (elementType == "Protection")
          {
            // Imported into the existing protection object rather than a new one, so references
            // handed out earlier keep seeing the loaded passwords.
            reader.Import(this.m_Protection);
          }
          else if (elementType == "SdbSettings")
          {
            m_SdbEnable = reader.AttrToBoolean("enable");
            m_SdbHostName = reader.AttrToString("name");
            m_SdbHostPath = reader.AttrToString("path");
          }
          else if (elementType == "TssSettings")
          {
            m_TssConfigOption = (TssConfigOptions)reader.AttrToObj("TssConfigOption", typeof(TssConfigOptions));
            m_DisableTssBroadcasts = reader.AttrToBoolean("DisableTssBroadcasts");
            m_PrimaryTimeSource = reader.AttrToString("PrimaryTimeSource");
            m_SecondaryTimeSource = reader.AttrToString("SecondaryTimeSource");
            m_SiteTimeSource1 = reader.AttrToString("SiteTimeSource1");
            m_SiteTimeSource2 = reader.AttrToString("SiteTimeSource2");
            if (reader.HasAttribute("TssClientConfigurationOption"))
            {
              // The client option is optional in the file; when it is absent the constructor's
              // value, ConnectAsUpdateClient, stays.
              this.m_TssClientConfigurationOption = (TssClientConfigurationOptions)reader.AttrToObj(typeof(TssClientConfigurationOptions));
            }
          }
          else if (elementType == "EgdCfgServerSettings")
          {
            // Every server attribute is optional; any missing one keeps the value the constructor
            // loaded from the registry.
            if (reader.HasAttribute("enable"))
              this.m_EgdCfgServerEnable = reader.AttrToBoolean();
            if (reader.HasAttribute("HostName"))
              this.m_EgdCfgServerHostName = reader.AttrToString();
            if (reader.HasAttribute("BaseURL"))
              this.m_EgdCfgServerPath = reader.AttrToString();
            if (reader.HasAttribute("Port"))
              this.m_EgdCfgServerPort = reader.AttrToInt32();
            if (reader.HasAttribute("Timeout"))
              this.m_EgdCfgServerTimeout = reader.AttrToInt32();
            if (reader.HasAttribute("UseIeProxy"))
              this.m_EgdCfgServerUseIeProxy = reader.AttrToBoolean();
            if (reader.HasAttribute("LocalCacheDirectory"))
              this.m_EgdCfgServerLocalCacheDirectory = reader.AttrToString();
          }
          else if (elementType == "MasterLocation")
          {
            if (reader.HasAttribute("MasterWorkstation"))
              this.m_MasterWorkstation = reader.AttrToString();
            if (reader.HasAttribute("MasterWorkstationPath"))
              this.m_MasterWorkstationPath = reader.AttrToString();
          }
          else if (elementType == "RedundantAlarmServer")
          {
            if (reader.HasAttribute("PrimaryAlarmServer"))
              this.m_PrimaryAlarmServer = reader.AttrToString();
            if (reader.HasAttribute("SecondaryAlarmServer"))
              this.m_SecondaryAlarmServer = reader.AttrToString();
          }
          else if (reader.Name == "LastSystemDiagramStyle")
          {
            // The diagram style factory is created by assembly and type name through Activator,
            // starting from the saved style settings; the element's content is imported over that
            // style, and the result is saved back as settings.
            IDiagramDataFactory diagDataFactory = (IDiagramDataFactory)Activator.CreateInstance("DiagramData", "QuataTro.GraphicView.Data.DiagramDataFactory").Unwrap();
            m_LastSystemDiagramStyle = diagDataFactory.LoadSystemDiagramStyle();
            m_LastSystemDiagramStyle = (IDiagramStyle)reader.Import(m_LastSystemDiagramStyle);
            ((SettingsObject)m_LastSystemDiagramStyle).Save();
          }
          else
          {
            // Unknown child elements are skipped rather than rejected, so files with extra
            // elements still load.
            reader.SkipUnrecognizedElement(this.GetType().Name);
          }
        }
        // after finishing importing the settings, import the other files
        FormatSpecificationSets.Open();
        // Each sub-list loads its own file only after the settings above are read, so they see the
        // imported names and languages; the format specifications have already been opened just
        // before this.
        AlarmClasses.Open();
        HmiResources.Open();
        PlantAreas.Open();
        SoundListContainer.Open();
        HmiSysScreens.Open();
        AlarmDefinitions.Open();
        AlarmStateDefinitions.Open();
        AlarmInhibitGroups.Open();
        m_UsersAndRoles.Open();
        this.m_DiagnosticTranslations.Open();
        return true;
      }
      // Any element other than "System" is left unread.
      return false;
    }

    /// <summary>
    /// Exports xml attributes.
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    public override void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      // Customer and site are always written, even when empty; the server and repository names
      // only when non-empty, so an import of a file without them leaves those fields unchanged.
      writer.WriteAttr("CustomerName", CustomerName);
      writer.WriteAttr("Site", Site);
      if (m_CMSServerName != null && m_CMSServerName.Length > 0)
      {
        writer.WriteAttr("ServerName", m_CMSServerName);
      }
      if (m_CMSRepositoryName != null && m_CMSRepositoryName.Length > 0)
      {
        writer.WriteAttr("RepositoryName", m_CMSRepositoryName);
      }
      // Written unconditionally, so a saved file always carries the counter and a reload does not
      // fall back to 1.
      writer.WriteAttr("LastUsedMarkVProducerId", m_LastUsedMarkVProducerId);
    }

    /// <summary>
    /// Exports xml elements.
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    public virtual void ExportXmlElements(IXmlTextWriterEx writer)
    {
      // Everything is written inside a single "System" element, in the order ImportXmlElement
      // expects to find the settings children before the component records.
      writer.WriteStartElement("System");
      writer.WriteAttr("name", this.m_Name);
      writer.WriteAttr("desc", this.m_Description);

      // only export it, if it is not neutral english. The reason for this
      // is to force all customer's zh system configuration files to
      // the new zh-CHS (per bug 16750).  This means that at this time we do
      // not have to worry about supporting other neutral cultures.
      if (PrimaryLanguage != null)
      {
        // An English primary language is not written, so after a reload Symbol.PrimaryLanguage
        // keeps whatever value it had before the import; any other primary, such as "de", is
        // written by its culture name.
        if (PrimaryLanguage.TwoLetterISOLanguageName != "en")
        {
          writer.WriteAttr("PriLang", PrimaryLanguage.Name);
        }
      }
      if (AlternateLanguage != null)
      {
        writer.WriteAttr("AltLang", AlternateLanguage.Name);
      }

      // Protection is written as a child element and restored by the "Protection" branch of the
      // import.
      writer.Export(this.m_Protection, "Protection", true);

      writer.WriteStartElement("SdbSettings");
      writer.WriteAttr("enable", this.m_SdbEnable);
      writer.WriteAttr("name", this.m_SdbHostName);
      writer.WriteAttr("path", this.m_SdbHostPath);
      writer.WriteEndElement();

      writer.WriteStartElement("TssSettings");
      writer.WriteAttr("TssConfigOption", this.m_TssConfigOption);
      writer.WriteAttr("DisableTssBroadcasts", this.m_DisableTssBroadcasts);
      writer.WriteAttr("PrimaryTimeSource", this.m_PrimaryTimeSource);
      writer.WriteAttr("SecondaryTimeSource", this.m_SecondaryTimeSource);
      writer.WriteAttr("SiteTimeSource1", this.m_SiteTimeSource1);
      writer.WriteAttr("SiteTimeSource2", this.m_SiteTimeSource2);
      writer.WriteAttr("TssClientConfigurationOption", this.m_TssClientConfigurationOption);
      writer.WriteEndElement();

      writer.WriteStartElement("EgdCfgServerSettings");
      writer.WriteAttr("enable", this.m_EgdCfgServerEnable);
      writer.WriteAttr("HostName", this.m_EgdCfgServerHostName);
      writer.WriteAttr("BaseURL", this.m_EgdCfgServerPath);
      writer.WriteAttr("Port", this.m_EgdCfgServerPort);
      writer.WriteAttr("Timeout", this.m_EgdCfgServerTimeout);
      writer.WriteAttr("UseIeProxy", this.m_EgdCfgServerUseIeProxy);
      // The cache directory is written only when it is non-empty; the other server values are
      // always written.
      if ((this.m_EgdCfgServerLocalCacheDirectory != null) && (this.m_EgdCfgServerLocalCacheDirectory != String.Empty))
      {
        writer.WriteAttr("LocalCacheDirectory", this.m_EgdCfgServerLocalCacheDirectory);
      }
      writer.WriteEndElement();
      writer.WriteStartElement("MasterLocation");
      writer.WriteAttr("MasterWorkstation", this.m_MasterWorkstation);
      writer.WriteAttr("MasterWorkstationPath", this.m_MasterWorkstationPath);
      writer.WriteEndElement();
      writer.WriteStartElement("RedundantAlarmServer");
      writer.WriteAttr("PrimaryAlarmServer", this.m_PrimaryAlarmServer);
      writer.WriteAttr("SecondaryAlarmServer", this.m_SecondaryAlarmServer);
      writer.WriteEndElement();

      ///////////////////////////////////////////////////////////////////////////////////
      // export global settings of the system 

      foreach (IDeviceInfo devInfo in m_Devices)
      {
        // Only name, type name and product subtype are written per device; the device's own
        // configuration lives in its folder and is loaded by OpenDevice.
        writer.WriteStartElement("DeviceInfo");
        writer.WriteAttr("name", devInfo.Name);
        writer.WriteAttr("type", devInfo.GetTypeName());
        writer.WriteAttr("prodSubType", devInfo.ProductSubType);
        writer.WriteEndElement();
      }

      foreach (INetwork network in this.m_Networks)
      {
        writer.Export(network, "Network");
      }

      foreach (IToolInfo tool in this.m_Tools)
      {
        writer.WriteStartElement("ToolInfo");
        writer.WriteAttr("name", tool.Name);
        writer.WriteAttr("type", tool.GetTypeName());
        writer.WriteEndElement();
      }

      foreach (ILibContainerInfo libCont in this.m_Libraries)
      {
        writer.WriteStartElement("LibContainerInfo");
        writer.WriteAttr("name", libCont.Name);
        writer.WriteAttr("type", libCont.LibType);
        writer.WriteEndElement();
      }

      foreach (Group group in m_Groups)
      {
        writer.Export(group, "Group");
      }

      //export the config data of the SystemDiagram
      IDiagramDataFactory diagDataFactory = (IDiagramDataFactory)Activator.CreateInstance("DiagramData", "QuataTro.GraphicView.Data.DiagramDataFactory").Unwrap();
      // The style is reloaded from the saved settings at export time, so the file records the
      // current saved style rather than the one read at import.
      m_LastSystemDiagramStyle = diagDataFactory.LoadSystemDiagramStyle();
      writer.Export(m_LastSystemDiagramStyle, "LastSystemDiagramStyle");
      writer.WriteEndElement();
    }

    #endregion

    /// <summary>
    /// Makes the Egd System Master Symbol table data structure from the internal data structures.
    /// </summary>
    /// <returns></returns>
    public QuavaTiaNetworkCoe.EgdConfig.IEgdMasterSymbolTable MakeMasterSymbolTable()
    {
      // Builds a new table on each call and keeps it in m_MasterSymbols; the config time is
      // stamped with the current time, so two calls produce tables that differ at least in that
      // stamp.
      m_MasterSymbols = new egdCfgClient.EgdMasterSymbolTable();
      m_MasterSymbols.Name = this.Name;
      m_MasterSymbols.ConfigTime.SetToCurrentTime();
      m_MasterSymbols.GeSystemInfo.PrimaryLanguage = this.PrimaryLanguage;
      m_MasterSymbols.GeSystemInfo.AlternateLangauge = this.AlternateLanguage;
      m_MasterSymbols.GeSystemInfo.CustomerName = this.CustomerName;
      m_MasterSymbols.GeSystemInfo.SiteName = this.Site;
      m_MasterSymbols.GeSystemInfo.MasterWorkstation = this.m_MasterWorkstation;
      m_MasterSymbols.GeSystemInfo.MasterWorkstationPath = this.m_MasterWorkstationPath;
      m_MasterSymbols.GeSystemInfo.PrimaryAlarmServer = this.m_PrimaryAlarmServer;
      m_MasterSymbols.GeSystemInfo.SecondaryAlarmServer = this.m_SecondaryAlarmServer;

      // Each network contributes its name, scope, description, gateway, subnet mask, media and
      // transport to the table's system info.
      foreach (INetwork network in this.Networks)
      {
        m_MasterSymbols.GeSystemInfo.AddNetInfo(network.Name, network.Scope, network.Description,
          network.GatewayIPAddress, network.SubnetMask, network.Media, network.Transport);
      }

      // Now go through the class that manage the symbols.
      QuavaTiaNetworkCoe.EgdConfig.IEgdAlarmClasses alarmClasses = MakeEgdAlarmClasses(this.AlarmClasses);
      QuavaTiaNetworkCoe.EgdConfig.IEgdHmiResources hmiResources = MakeEgdHmiResources(this.HmiResources);

      // Alarm classes, HMI resources and format specifications are converted to their
      // network-library forms first, then copied into the table.
      m_MasterSymbols.AlarmClasses.Copy(alarmClasses);
      m_MasterSymbols.HmiResources.Copy(hmiResources);
      egdCfgClient.IEgdFormatSpecificationSetList fspecs = MakeEgdFormatSpecSetList(this.FormatSpecificationSets);
      m_MasterSymbols.FormatSpecificationSets.Copy(fspecs);

      if (null != Symbol.AlternateLanguage)
      {
        m_MasterSymbols.GeSystemInfo.AlternateLangauge = Symbol.AlternateLanguage;
      }
      // Plant areas are passed as the array returned by AreaArray; the sound list and alarm state
      // definitions are passed as their containers.
      m_MasterSymbols.PlantAreas.Create(this.PlantAreas.AreaArray());
      m_MasterSymbols.SoundListContainer.Create(m_SoundListContainer);
      m_MasterSymbols.AlarmStateDefinitionList.Create(m_AlarmStateDefinitions);

      // Users and roles are cloned into the table last, after its previous contents are cleared by
      // MakeLogonSecurity.
      MakeLogonSecurity(this.m_UsersAndRoles, m_MasterSymbols.UsersAndRoles);
      return m_MasterSymbols;
    }

    /// <summary>
    /// Returns the Repository Client USE this one for reading FROM the repository!!!!!
    /// </summary>
    public QuavaTiaNetworkCoe.EgdConfig.IEgdRepositoryReaderEx RepositoryReader
    {
      get
      {
        return this.m_RepositoryReaderWriter;
      }
    }

    /// <summary>
    /// Returns the Repository Client used for reading from and writing to the repository.
    /// </summary>
    public QuavaTiaNetworkCoe.EgdConfig.IEgdRepositoryEx RepositoryReaderWriter
    {
      get
      {
        return this.m_RepositoryReaderWriter;
      }
    }

    public QuataTro.Automation.IRepositoryStatus RepositoryStatus
    {
      get
      {
        return this.m_RepositoryReaderWriter;
      }
    }

    public void PublishSystemConfig()
    {
      // Builds the table first; the server put and its messages happen only while the server is
      // enabled and online, and the repository put below runs in either case because the table was
      // just built.
      this.MakeMasterSymbolTable();
      if (this.EgdCfgServerEnableAndOnline)
      {
        if (null != this.ErrorContext)
        {
          string msg = string.Format(SystemConfigResources.EgdCfgServerBeginPutSystemInfo, this.EgdCfgServerHostName);
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational, msg);
        }

        if (null != m_MasterSymbols)
        {
          // Sent as a MasterSymbolTable document; errors are read from EgdCfgClient after the
          // call.
          EgdCfgClient.PutObject(m_MasterSymbols, EgdCfgClientLibrary.EgdConfigDocType.MasterSymbolTable, 0, true);
        }

        if (EgdCfgClient.IsError() & (null != this.ErrorContext))
        {
          ErrorContext.ReportError(new Locator(), ErrorType.Error, string.Format(SystemConfigResources.EgdCfgServerError, EgdCfgClient.LastError.DebugMsg));
        }

        if (null != this.ErrorContext)
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational, string.Format(SystemConfigResources.EgdCfgServerCompletePutSystemInfo, this.ErrorContext.Errors, this.ErrorContext.Warnings));
        }
      }

      if (null != m_MasterSymbols)
      {
        // The repository copy is written whether or not the server is used; a failure is reported
        // to ErrorContext when one exists and is otherwise dropped.
        this.RepositoryReaderWriter.PutObject(m_MasterSymbols, EgdCfgClientLibrary.EgdConfigDocType.MasterSymbolTable, null, true);

        if (null != ErrorContext)
        {
          if (RepositoryReaderWriter.IsError())
          {
            ErrorContext.ReportError(this, ErrorType.Error, RepositoryReaderWriter.LastErrorMsg);
          }
        }
      }
    }

    protected SdiWorkstationSTClient GetSdiWorkstationClient(string workStationComponentName)
    {
      // The workstation name is resolved to its plant-network IP by GetComponentPlantIP, which
      // throws when that is not possible, so every caller catches GEException around this.
      SdiWorkstationSTClient client = new SdiWorkstationSTClient();

      // Leave this value as is but when we get it back we have to translate it to an IP.
      string ipString = this.GetComponentPlantIP(workStationComponentName);

      // IPAddress.Parse throws FormatException if the address stored in the repository is not a
      // valid IP string.
      client.IPAddress = System.Net.IPAddress.Parse(ipString);

      return client;
    }

    /// <summary>
    /// Verify the existance of the product qualifying filename (fileName) in the MASTER workstation's masterRelativePath subdirectory.
    /// 
    /// Return 0 for success, !0 for failure.
    /// </summary>
    public int MasterFileExists(string fileName, string masterRelativePath, out bool bReadOnly)
    {
      // Returns 0 only when the master file exists with zero length, meaning it may be
      // overwritten; otherwise returns 1 and reports the file's read-only flag, so a 1200-byte
      // read-only file gives 1 with bReadOnly true.
      int retValue = 1;
      bReadOnly = false;

      SdiWorkstationSTClient client = this.GetSdiWorkstationClient(TheSystem.MasterWorkstation);

      // String version of the source file name at the MASTER's repository.
      // It consists of the relative path of the repository on the MASTER + the relative path within the repository
      // + the name of the file.
      string masterSrcFile = Path.Combine(TheSystem.MasterWorkstationPath, masterRelativePath);
      masterSrcFile = Path.Combine(masterSrcFile, fileName);

      // The path checked is <MasterWorkstationPath>\<masterRelativePath>\<fileName>; a null status
      // means the query failed and throws with the client's error text.
      FileStatusEx status = client.GetSingleFileStatus(masterSrcFile);
      if (null == status)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.ErrorCheckMasterFile,
          masterSrcFile, client.ErrorMsg);
      }

      // The masterSrcFile may exist, yet have zero length, in which case we
      // want to overwrite it.
      if (status.FileSize == 0)
      {
        // A zero-length file counts as absent for overwriting, so bReadOnly stays false in that
        // case.
        retValue = 0;
      }
      else
      {
        bReadOnly = status.ReadOnly;
      }
      return retValue;
    }


    public string GetComponentPlantIP(string componentName)
    {
      string ip = null;

      // An empty name throws first, which covers a system with no master workstation defined.
      if (string.IsNullOrEmpty(componentName))
      { // ERROR: Cannot query if the component name doesn't exist. This handles the case where there is no MasterWorkstation defined.
        throw new GEException(ExceptionResources.MasterWorkstationNoDefinition);
      }

      // Get the list of possible PlantNetwork $IP addresses.
      StringCollection plantNetworkNames = new StringCollection();
      // Only networks with Plant scope are candidates; if none exists the method throws before
      // contacting the repository.
      foreach (INetwork network in this.Networks)
      {
        if (network.Scope == NetworkScope.Plant)
        {
          plantNetworkNames.Add(network.Name);
        }
      }
      if (1 > plantNetworkNames.Count)
      {  // ERROR: Help the user fix the problem.
        throw new GEException(ExceptionResources.ErrorGetIPAddrNoPlantNet, componentName);
      }

      // Read the GMD.
      QuavaTiaNetworkCoe.EgdConfig.IEgdRepositoryReaderEx master = this.TheSystem.RepositoryReader;
      // The device record is read from the repository by component name; a missing record throws
      // rather than returning null.
      QuavaTiaNetworkCoe.EgdConfig.IEgdGuiDevice egdDevice = (QuavaTiaNetworkCoe.EgdConfig.IEgdGuiDevice)master.GetObject(EgdCfgClientLibrary.EgdConfigDocType.GuiDevice, componentName, true);
      if (null == egdDevice)
      {  // ERROR: Help the user fix the problem.
        throw new GEException(ExceptionResources.ErrorGetIPAddrNoConfig, componentName);
      }
      // Get the plant IP address and only the plant IP address.
      QuavaTiaNetworkCoe.EgdConfig.IEgdIPAddressCollection addresses = egdDevice.IPAddresses;
      // Look in the GMD for the plant network's IP
      bool found = false;

      // The first address whose network name is one of the plant networks wins; with plant
      // networks "PDH1" and "PDH2" and addresses on "UDH" then "PDH2", the "PDH2" address is
      // returned.
      foreach (QuavaTiaNetworkCoe.EgdConfig.IEgdIPAddress addr in addresses)
      {
        if (plantNetworkNames.Contains(addr.NetworkName))
        {
          ip = addr.Address;
          found = true;
          break;
        }
      }

      if (!found)
      { // ERROR: Help the user fix the problem.
        throw new GEException(ExceptionResources.ErrorGetIPAddrNoPdh, plantNetworkNames[0], componentName);
      }

      return ip;

    } // GetComponentPlantIP()



    /// <summary>
    /// Gets the HMI Screen Edit client
    /// </summary>
    /// <value>The HMI screen edit client.</value>
    public IHmiScreenEditClient HmiScreenEditClient
    {
      get
      {
        // Each access builds a new client, so callers that need one instance should keep the
        // result.
        return new QuataTro.WorkstationST.HmiScreenEditClient();
      }

    }

    /// <summary>
    /// Bring the local project screen file status (added, deleted) in sync with 
    /// the current list of local project screen file status (list)
    /// GetListAddedScreens - list of hmi sys screens added in 
    /// GetListDeletedScreens - list of hmi sys screens added in 
    /// </summary>
    public void HmiScreenSynchLocal2List()
    {
      // Delete locally the screens in the ListAddedScreens
      StringCollection strColAddedScreens = this.HmiSysScreens.GetListAddedScreens();
      // Undoes the screen additions and deletions made since the last save by working from the two
      // lists kept on the screen list; each screen's failure is swallowed so the rest are still
      // processed.
      IDictionary dictDeletedScreens = this.HmiSysScreens.GetListDeletedSceens();

      // Delete the Added Screens phantom files during the last saving.
      if (null != strColAddedScreens)
      {
        // Each added screen's local file is removed, clearing read-only first because File.Delete
        // fails on read-only files, and then removed from the master through DeleteHmiScreenFile.
        foreach (string screenName in strColAddedScreens)
        {
          string screenLocalFolderFQ = "";
          string screenLocalFileFQ = "";
          try
          {
            screenLocalFolderFQ = Path.Combine(this.WorkingDirectory, this.HmiScreenFilesRelativePath);
            screenLocalFileFQ = Path.Combine(screenLocalFolderFQ, screenName);
            if (File.Exists(screenLocalFileFQ))
            {
              FileAttributes attributes = File.GetAttributes(screenLocalFileFQ);
              if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
              {
                // remove read-only attribute
                File.SetAttributes(screenLocalFileFQ, File.GetAttributes(screenLocalFileFQ) & ~FileAttributes.ReadOnly);
              }
              File.Delete(screenLocalFileFQ);
            }
            // Delete the screen in the hmiScreenFilesDict list.
            // Phantom files are not included in the hmiScreenFilesDict list. Only read-only files
            // (doesn't matter D&D or F&D import screen files) go into the hmiScreenFilesDict list.
            this.DeleteHmiScreenFile(screenName);
          }
          catch
          {
          }
        }
      }

      if (null != dictDeletedScreens)
      {
        // Each deleted screen's entry maps the screen name to a saved copy of its file; entries
        // where either is not a string are skipped.
        foreach (DictionaryEntry dictEntry in dictDeletedScreens)
        {
          string screenName = dictEntry.Key as string;
          string savedScreenFile = dictEntry.Value as string;
          if ((null != screenName) && (null != savedScreenFile))
          {
            string screenLocalFolderFQ = "";
            string screenLocalFileFQ = "";
            try
            {
              screenLocalFolderFQ = Path.Combine(this.WorkingDirectory, this.HmiScreenFilesRelativePath);

              screenLocalFileFQ = Path.Combine(screenLocalFolderFQ, screenName);
              // The saved copy overwrites the local file, is marked read-only, and is published
              // back to the master alone by passing its name to PublishHmiScreenFiles.
              File.Copy(savedScreenFile, screenLocalFileFQ, true);
              File.SetAttributes(screenLocalFileFQ, File.GetAttributes(screenLocalFileFQ) | FileAttributes.ReadOnly);
              this.PublishHmiScreenFiles(screenName, null);

              // No need to delete the file since it's stored in the Hmi Screen File dictionary list
              // The deleted screens will be purged after a successful save.
            }
            catch
            {
            }
          }
        }
      }
    }

    /// <summary>
    /// 	Copy the local project screen files up to the master workstation's screen folder.
    /// </summary>
    /// <param name="screenFileName">
    /// A single screen file name.
    /// If screenFileName isn't empty, publishd up (copy) only that specific file.
    /// </param>
    /// <param name="noOverwriteList">Screens that are not to be published.</param>
    public void PublishHmiScreenFiles(string screenFileName, StringCollection noOverwriteList)
    {
      // Does nothing when the screen list is empty; otherwise needs a master workstation and a
      // client for it, and reports a warning or error and returns if either is missing.
      if (this.HmiSysScreens.Screens.Count > 0)
      {
        if (string.IsNullOrEmpty(TheSystem.MasterWorkstation))
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Warning, SystemConfigResources.MasterWorkstationNotDefined);
          }
          return;
        }
        SdiWorkstationSTClient client = null;
        try
        {
          // Resolving the client can fail when the master has no plant IP; that is reported as an
          // error and nothing is published.
          client = this.GetSdiWorkstationClient(TheSystem.MasterWorkstation);
        }
        catch (GEException e)
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error, "Error publishing HMI screen files because: " + e.Message);
          }
          return;
        }
        bool bSpecificFile = false;
        if (!string.IsNullOrEmpty(screenFileName))
          bSpecificFile = true;

        // Local project screen file location
        string projectScreenFilesLocalPath = Path.Combine(this.WorkingDirectory, m_HmiScreenFilesRelativePath);

        string masterScreenFilePath = Path.Combine(TheSystem.MasterWorkstationPath, m_HmiScreenFilesRelativePath);
        string masterScreenFileName = "";
        int nScreenCount = 0;

        // With a name given, only that file is copied, and a missing local file is reported and
        // ends the call; with no name, every listed screen is tried in turn.
        if (bSpecificFile)  // Publish only a specific screen file
        {
          string screenLocalFileFQ = Path.Combine(projectScreenFilesLocalPath, screenFileName);
          if (!File.Exists(screenLocalFileFQ))
          {
            if (null != base.ErrorContext)
            {
              base.ErrorContext.ReportError(new Locator(), ErrorType.Error, String.Format(SystemConfigResources.HmiScreenNoFile, screenFileName));
            }
            return;
          }

          masterScreenFileName = Path.Combine(masterScreenFilePath, screenFileName);
          bool result = client.WriteFileFullyQualified(screenLocalFileFQ, masterScreenFileName, false, false, null);
          if ((null != base.ErrorContext) && (false == result))
          {
            base.ErrorContext.ReportError(new Locator(), ErrorType.Error,
              String.Format(SystemConfigResources.HmiScreenPublishError, screenFileName, client.ErrorMsg));
          }
          else if (true == result)
          {
            nScreenCount++;
          }
        }
        else // Publish all HMI screen files (phantom files) in the dictionary collection
          //    (overwrite existing ones with read-only attribute)
        {
          // Screens named in noOverwriteList are skipped, and a screen with no local file is
          // reported and skipped, so one missing file does not stop the others.
          foreach (DictionaryEntry dictEntry in this.HmiSysScreens.Screens)
          {
            IHmiSysScreen screen = dictEntry.Value as IHmiSysScreen;

            if (null != screen)
            {
              if ((null != noOverwriteList)
                 && (true == noOverwriteList.Contains(screen.Name)))
              {
                continue;
              }

              string screenLocalFileFQ = Path.Combine(projectScreenFilesLocalPath, screen.Name);

              if (!File.Exists(screenLocalFileFQ))
              {
                if (null != base.ErrorContext)
                {
                  base.ErrorContext.ReportError(new Locator(), ErrorType.Error, String.Format(SystemConfigResources.HmiScreenNoFile, screen.Name));
                }
                continue;
              }

              masterScreenFileName = Path.Combine(masterScreenFilePath, screen.Name);
              bool result = client.WriteFileFullyQualified(screenLocalFileFQ, masterScreenFileName, false, false, null);
              if ((null != base.ErrorContext) && (false == result))
              {
                base.ErrorContext.ReportError(new Locator(), ErrorType.Error,
                  String.Format(SystemConfigResources.HmiScreenPublishError, screen.Name, client.ErrorMsg));
              }
              else if (true == result)
              {
                nScreenCount++;
              }
            } // End of if(null != screen)
          } // End of  foreach (DictionaryEntry dictEntry in this.HmiSysScreens.Screens)
        } // End if (!bSpecificFile)

        // The summary depends on the count: above 1 reports the count and master folder, exactly 1
        // reports the last master file name, and 0 reports nothing.
        if ((null != this.ErrorContext) && (nScreenCount > 1))
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
            string.Format(SystemConfigResources.PublishHmiScreenFiles, nScreenCount, masterScreenFilePath, TheSystem.MasterWorkstation));
        }
        else if ((null != this.ErrorContext) && (1 == nScreenCount))
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
            string.Format(SystemConfigResources.PublishHmiScreenFile, masterScreenFileName, TheSystem.MasterWorkstation));
        }
      } // End of if (this.HmiSysScreens.Screens.Count > 0)
    }

    /// <summary>
    /// Delete HMI screen files.
    /// </summary>
    /// <param name="screenFileName">
    /// e.g. Simplecntr_General_Schematic.xml
    /// </param> 
    public void DeleteHmiScreenFile(string screenFileName)
    {
      // Without a master workstation the deletion is only warned about; a client is resolved next,
      // and only after that is an empty file name treated as nothing to delete.
      if (string.IsNullOrEmpty(TheSystem.MasterWorkstation))
      {
        if (null != this.ErrorContext)
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Warning, SystemConfigResources.HmiCannotDeleteScreenFile + SystemConfigResources.MasterWorkstationNotDefined);
        }
        return;
      }
      SdiWorkstationSTClient client = null;
      try
      {
        client = this.GetSdiWorkstationClient(TheSystem.MasterWorkstation);
      }
      catch (GEException e)
      {
        if (null != this.ErrorContext)
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Error,
            string.Format(SystemConfigResources.HmiErrDeletingScreenFile, screenFileName, e.Message));
        }
        return;
      }
      if (string.IsNullOrEmpty(screenFileName))
      {
        return;
      }

      string masterScreenFilePath = Path.Combine(TheSystem.MasterWorkstationPath, m_HmiScreenFilesRelativePath);
      string delFileName = Path.Combine(masterScreenFilePath, screenFileName);
      // Deletes <MasterWorkstationPath>\HmiScreens\<screenFileName> on the master; a failure is
      // reported when an ErrorContext exists.
      bool result = client.DeleteFileFullyQualified(delFileName, true);
      if ((null != this.ErrorContext) && (false == result))
      {
        this.ErrorContext.ReportError(new Locator(), ErrorType.Error,
          string.Format(SystemConfigResources.HmiServerErrDeletingScreenFile, screenFileName, client.ErrorMsg));
      }
    }

    /// <summary>
    /// Copy screen file(s) in the master workstation screen folder to local project screen folder
    /// 
    /// Copy specific screen file if screenFilename has a file name.
    /// Copy all HMI screen in the dictionary if screenFilename is empty.
    /// </summary>
    public void CopyHmiScreenFilesFromMaster2Local(string screenFileName)
    {
      // Copies screens from the master into the local screen folder, creating it when missing;
      // with a name given only the screen whose name matches without regard to case is copied,
      // otherwise every listed screen is.
      if (this.HmiSysScreens.Screens.Count > 0)
      {
        if (string.IsNullOrEmpty(TheSystem.MasterWorkstation))
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Warning,
              SystemConfigResources.HmiCannotCopyScreenFile + SystemConfigResources.MasterWorkstationNotDefined);
          }
          return;
        }
        SdiWorkstationSTClient client = null;
        try
        {
          client = this.GetSdiWorkstationClient(TheSystem.MasterWorkstation);
        }
        catch (GEException e)
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error,
              string.Format(SystemConfigResources.HmiErrCopyingScreenFile, screenFileName, e.Message));
          }
          return;
        }
        bool bSpecificFile = false;
        if (!string.IsNullOrEmpty(screenFileName))
          bSpecificFile = true;

        // Local project screen file location
        string projectScreenFilesLocalPath = Path.Combine(this.WorkingDirectory, m_HmiScreenFilesRelativePath);
        if (!Directory.Exists(projectScreenFilesLocalPath))    // create the folder if missing
        {
          Directory.CreateDirectory(projectScreenFilesLocalPath);
        }

        string masterScreenFilePath = Path.Combine(TheSystem.MasterWorkstationPath, m_HmiScreenFilesRelativePath);
        string srcScreenName = "";
        int nScreenCount = 0;
        bool bIgnoreFurtherErrors = false;

        foreach (DictionaryEntry dictEntry in this.HmiSysScreens.Screens)
        {
          IHmiSysScreen screen = dictEntry.Value as IHmiSysScreen;

          if (null != screen)
          {
            // "Main.xml" matches a requested "MAIN.XML" because the comparison ignores case.
            if ((bSpecificFile) && (string.Compare(screen.Name, screenFileName, true) != 0))
            {
              continue;
            }
            bool bSetReadOnly = false;
            string wsScreenLocalFileFQ = "";  // local (master) screen file
            try
            {
              wsScreenLocalFileFQ = Path.Combine(projectScreenFilesLocalPath, screen.Name);
              string wsDir = Path.GetDirectoryName(wsScreenLocalFileFQ);
              if (!Directory.Exists(wsDir))    // create the folder if missing
              {
                Directory.CreateDirectory(wsDir);
              }
              // A local file that does not exist yet, or one that was read-only, ends read-only
              // after a successful copy; an existing writable file stays writable. Read-only is
              // cleared before the copy so the read can overwrite it.
              if (!File.Exists(wsScreenLocalFileFQ))
              {
                bSetReadOnly = true;
              }
              else if ((File.Exists(wsScreenLocalFileFQ))
                && ((File.GetAttributes(wsScreenLocalFileFQ) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
              {
                // remove read-only attribute
                File.SetAttributes(wsScreenLocalFileFQ, File.GetAttributes(wsScreenLocalFileFQ) & ~FileAttributes.ReadOnly);
                bSetReadOnly = true;
              }
            }
            catch
            {
            }

            srcScreenName = Path.Combine(masterScreenFilePath, screen.Name);

            // Make a local copy file from SDG
            bool result;
            // A failed read gives a warning; the user is then asked, unless already told to ignore
            // errors: Yes stops further questions, No continues and asks again on the next
            // failure, Cancel ends the loop.
            result = client.ReadFileFullyQualified(srcScreenName, wsScreenLocalFileFQ, null, false, "");

            if (!result)
            {
              if (null != this.ErrorContext)
              {
                this.ErrorContext.ReportError(new Locator(), ErrorType.Warning,
                  string.Format(SystemConfigResources.HmiErrCopyingMasterScreenFile, screen.Name, client.ErrorMsg));
              }
              // Ask whether further errors are to be ignored
              if (bIgnoreFurtherErrors == false)
              {
                DialogResult ret = MessageBox.Show(SystemConfigResources.HmiErrCopyingMasterScreenFile2, SystemConfigResources.HmiScreenFileErrorLabel,
                  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                if (ret == DialogResult.Yes)
                {
                  bIgnoreFurtherErrors = true;
                }
                else if (ret == DialogResult.Cancel)
                {
                  break;
                }
              } // End if(!bIgnoreFurtherErrors)
            }
            else if (true == result)
            {  // success - a screen file is copied to local  
              // Set the local copies for read-only
              if (bSetReadOnly)
              {
                try
                {
                  File.SetAttributes(wsScreenLocalFileFQ,
                    File.GetAttributes(wsScreenLocalFileFQ) | FileAttributes.ReadOnly);
                }
                catch
                {
                }
              }
              nScreenCount++;
            }

            // Once the requested screen has been handled, success or failure, no further screens
            // are looked at.
            if (bSpecificFile)
            {
              // the requested screen has been handled
              break;
            }
          } // End of if (null != screen)
        } // End of foreach (DictionaryEntry dictEntry in ...
        // With more than one copy the count and local folder are reported; with exactly one the
        // requested name is reported, which is empty when all screens were copied and only one
        // succeeded.
        if ((null != this.ErrorContext) && (nScreenCount > 1))
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
            string.Format(SystemConfigResources.HmiCopiesDone, nScreenCount.ToString(), projectScreenFilesLocalPath));
        }
        else if ((null != this.ErrorContext) && (1 == nScreenCount))
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
            string.Format(SystemConfigResources.HmiCopyDone, screenFileName, projectScreenFilesLocalPath));
        }
      } // End of if (this.HmiSysScreens.Screens.Count > 0)
    }

    /// <summary>
    /// Copy HMI screen files from workstations to the master workstation screen folder.
    /// </summary>
    /// <param name="devIpAndFileList">
    /// List of workstation devices ip addresses and HMI screen file names
    /// </param>
    public StringCollection DownloadHmiScreenFiles(IDictionary devIpAndFileList)
    {
      // Delegates to a new WorkstationFileClient and returns its result as is.
      return new WorkstationFileClient().DownloadHmiScreenFiles(devIpAndFileList);
    }

    /// <summary>
    /// Gets the file data of HMI screen files
    /// </summary>
    /// <returns>the file status data, or null on failure</returns>
    public IHmiScreenFileStatusListCmmdData GetWorkstationFileData(string wsIpAddr,
      string screenFilePath, IHmiSysScreenList HmiSysScreens, out string errorMsg)
    {
      // Returns the client's data, or null with the client's error text in errorMsg; errorMsg is
      // "" on success.
      errorMsg = "";
      WorkstationFileClient wsClient = new WorkstationFileClient();
      HmiScreenFileStatusListCmmdData result = wsClient.GetWorkstationFileData(wsIpAddr, screenFilePath, HmiSysScreens);
      if (null == result)
      {
        errorMsg = wsClient.ErrorString;
        return null;
      }
      else
      {
        return result;
      }
    }

    /// <summary>
    /// Updates the Hmi Sys Screen Data
    /// 
    /// Copy (filedates and filesizes) from master workstation to HmiSysScreens Data
    /// Update HmiSysScreen datestring and status strings from the workstations
    /// </summary>
    public void UpdateHmiSysScreenData()
    {
      // Builds a map from each screen device's plant IP to its name, adds the master's IP and
      // screen folder, and passes both to WorkstationFileClient; start and done messages are
      // reported even when a step fails.
      if (null != this.ErrorContext)
      {
        this.ErrorContext.ReportError(new Locator(), ErrorType.Informational, SystemConfigResources.HmiRefreshStart);
      }

      try
      {
        // Get all the IP addresses of the devise names in the HMI Sys Screens dictionary
        StringCollection deviceNamesStrCol = HmiSysScreens.GetUniqueDeviceNames();

        // Keyed by IP address, with the device name as the value.
        IDictionary devIpAndFileList = new ListDictionary();

        foreach (string deviceName in deviceNamesStrCol)
        {
          string comPlantIp;
          try
          {
            comPlantIp = this.GetComponentPlantIP(deviceName);
          }
          catch (GEException x)
          {
            if (null != base.ErrorContext)
            {
              this.ErrorContext.ReportError(new Locator(), ErrorType.Warning, String.Format(SystemConfigResources.HmiGetScreenDataError, x.Message));
            }
            continue;
          }

          // Devices whose IP cannot be resolved were already reported as warnings and skipped, so
          // the refresh still runs for the rest.
          devIpAndFileList.Add(comPlantIp, deviceName);
        }

        // Master workstation screen file locations
        string masterScreenFilesLocalPath = Path.Combine(this.MasterWorkstationPath, m_HmiScreenFilesRelativePath);

        // Failure to resolve the master's IP is not caught per device; it falls to the outer
        // catch, is reported as an error, and no refresh is attempted.
        string masterWsIp = this.GetComponentPlantIP(MasterWorkstation);

        WorkstationFileClient WsClient = new WorkstationFileClient();
        if (!WsClient.UpdateHmiSysScreenData(masterWsIp, masterScreenFilesLocalPath, devIpAndFileList, HmiSysScreens))
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error, 
              String.Format(SystemConfigResources.HmiGetScreenDataError, WsClient.ErrorString));
          }
        }
      }
      catch (Exception x)
      {
        if (null != this.ErrorContext)
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Error,
            String.Format(SystemConfigResources.HmiGetScreenDataError, x.Message));
        }
      }

      if (null != this.ErrorContext)
      {
        this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
          SystemConfigResources.HmiRefreshDone);
      }
    }

    /// <summary>
    /// Publishes the sound files of the sound definitions up to the MASTER workstation.
    /// </summary>  
    public void PublishSoundDefinitions()
    {
      // Does nothing when there are no sound definitions; a missing master name and a missing
      // master path are both reported before returning, so the user sees both problems at once.
      IDictionary<string, ISoundDefinition> soundList = this.SoundListContainer.SoundList;
      bool bHaveError = false;
      if (soundList.Count > 0)
      {
        if (string.IsNullOrEmpty(TheSystem.MasterWorkstation))
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error, SystemConfigResources.MasterWorkstationNotDefined);
          }
          bHaveError = true;
        }

        if (string.IsNullOrEmpty(TheSystem.MasterWorkstationPath))
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error, SystemConfigResources.MasterWorkstationPathNotDefined);
          }
          bHaveError = true;
        }

        if (bHaveError)
        {
          return;
        }

        SdiWorkstationSTClient client = null;
        try
        {
          client = this.GetSdiWorkstationClient(TheSystem.MasterWorkstation);
        }
        catch (GEException e)
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error, String.Format(SystemConfigResources.PublishSoundFilesError, e.Message));
          }
          return;
        }
        int nFileCount = 0;

        // The local sound folder is created only if at least one definition is file-based; the
        // loop stops at the first such definition.
        string projectSoundFilesLocalPath = Path.Combine(this.WorkingDirectory, m_SoundFilesRelativePath);

        // Make sure the local project sound folder exists
        foreach (string key in soundList.Keys)
        {
          ISoundDefinition definition = soundList[key];
          if (definition.SoundType == SoundType.File)
          {
            // create the Sound folder if missing
            if (!Directory.Exists(projectSoundFilesLocalPath))
            {
              Directory.CreateDirectory(projectSoundFilesLocalPath);
            }
            break;
          }
        }

        // Copy sound files to the SDG sound folder if they don't already exist
        foreach (string key in soundList.Keys)
        {
          // Only file-based sounds are published; each uses the file name part of WaveFile, so
          // "C:\Sounds\horn.wav" is published as "horn.wav".
          ISoundDefinition definition = soundList[key];
          if (definition.SoundType == SoundType.File)
          {
            string soundFileName = Path.GetFileName(definition.WaveFile);
            string projectSoundFileName = Path.Combine(projectSoundFilesLocalPath, soundFileName);

            // When the file is already in the local sound folder, the local copy is the source.
            if (File.Exists(projectSoundFileName))
            {
              // Check if file exists on SDG
              string sdgFileName = Path.Combine(TheSystem.MasterWorkstationPath, m_SoundFilesRelativePath);
              sdgFileName = Path.Combine(sdgFileName, soundFileName);

              FileStatusEx status = client.GetSingleFileStatus(sdgFileName);
              if (!client.Error)
              {
                // The master file is overwritten only when it is writable or empty, so a read-only
                // file with content is left as is; the definition still counts as published when
                // the client reports no error.
                if ((status.ReadOnly == false) || (status.FileSize == 0))
                {
                  client.WriteFileFullyQualified(projectSoundFileName, sdgFileName, false, false, null);
                }
              }

              if (client.Error)
              {
                if (null != this.ErrorContext)
                {
                  this.ErrorContext.ReportError(new Locator(), ErrorType.Error, string.Format(SystemConfigResources.PublishSoundFilesError, client.ErrorMsg));
                }
              }
              else
              {
                nFileCount++;
              }
            }
            else if (File.Exists(definition.WaveFile))
            { // Copy it locally at the same time as the remote
              // since the other case (file exists locally, but not on SDG)
              // should be handled again when copying down from the MASTER.
              bool bResult = true;
              // When only the original WaveFile exists, it is first copied into the local sound
              // folder, overwriting any file there, and then sent from that copy so local and
              // master match.
              File.Copy(definition.WaveFile, projectSoundFileName, true);

              // Check if file exists on SDG
              string sdgFileName = Path.Combine(TheSystem.MasterWorkstationPath, m_SoundFilesRelativePath);
              sdgFileName = Path.Combine(sdgFileName, soundFileName);

              FileStatusEx status = client.GetSingleFileStatus(sdgFileName);
              if (!client.Error)
              {
                if ((status.ReadOnly == false) || (status.FileSize == 0))
                {
                  bResult = client.WriteFileFullyQualified(projectSoundFileName, sdgFileName, false, false, null);
                }
              }

              if (client.Error)
              {
                if (null != this.ErrorContext)
                {
                  this.ErrorContext.ReportError(new Locator(), ErrorType.Error, string.Format(SystemConfigResources.PublishSoundFilesError, client.ErrorMsg));
                }
              }
              else if (true == bResult)
              {
                nFileCount++;
              }
            }
            else
            {
              // A file-based definition whose file exists in neither place is reported as not
              // found and not counted.
              if (null != this.ErrorContext)
              {
                this.ErrorContext.ReportError(new Locator(), ErrorType.Error,
                  string.Format(SystemConfigResources.EgdCfgServerPublishSoundNotFound, soundFileName));
              }
            }
          }
        }
        // One summary is reported with the number of files counted, and none when the count is 0.
        if ((null != this.ErrorContext) && (nFileCount > 0))
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
            string.Format(SystemConfigResources.PublishSoundFiles, nFileCount, TheSystem.MasterWorkstationPath, TheSystem.MasterWorkstation));
        }
      }
    }

    /// <summary>
    /// Copy sound files down to this device from the master's server, SDG.
    /// 
    /// Unconditionally uses the SDG. Note: SDG == Network Master
    /// </summary>
    public void CopySoundFilesFromMaster2Local()
    {
      // Copies each file-based sound from the master's sound folder into the local one, with the
      // same guards on the master name and client as the publish path.
      IDictionary<string, ISoundDefinition> soundList = this.SoundListContainer.SoundList;

      if (soundList.Count > 0)
      {
        // Checked with explicit null and "" tests, which give the same result as
        // string.IsNullOrEmpty.
        if (null == TheSystem.MasterWorkstation || TheSystem.MasterWorkstation == "")
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Warning, SystemConfigResources.MasterWorkstationNotDefined);
          }
          return;
        }
        SdiWorkstationSTClient client = null;
        try
        {
          client = this.GetSdiWorkstationClient(TheSystem.MasterWorkstation);
        }
        catch (GEException e)
        {
          if (null != this.ErrorContext)
          {
            this.ErrorContext.ReportError(new Locator(), ErrorType.Error, string.Format(SystemConfigResources.SoundFileErrorCopy2Local, e.Message));
          }
          return;
        }

        int nFileCount = 0;
        string projectSoundFilesLocalPath = Path.Combine(this.WorkingDirectory, m_SoundFilesRelativePath);

        // Make sure the local project sound folder exists
        foreach (string key in soundList.Keys)
        {
          ISoundDefinition definition = soundList[key];
          if (definition.SoundType == SoundType.File)
          {

            // create the Sound folder if missing
            if (!Directory.Exists(projectSoundFilesLocalPath))
            {
              Directory.CreateDirectory(projectSoundFilesLocalPath);
            }
            break;
          }
        }

        // Copy sound files from the SDG sound folder
        foreach (string key in soundList.Keys)
        {
          ISoundDefinition definition = soundList[key];

          if (definition.SoundType == SoundType.File)
          {
            bool bSetReadOnly = false;

            string soundFileName = Path.GetFileName(definition.WaveFile);

            // This is the WS local (master) sound file
            string wsSoundFileLocalFileFQ = Path.Combine(projectSoundFilesLocalPath, soundFileName);

            // This is the SDG sound file
            string sdgSoundFileName = Path.Combine(TheSystem.MasterWorkstationPath, m_SoundFilesRelativePath);
            sdgSoundFileName = Path.Combine(sdgSoundFileName, soundFileName);

            // Remove the read-only attribute from the local file in case it exists
            try
            {
              // Only a file that was read-only before the copy is set read-only again afterwards;
              // a new or writable file stays writable, unlike screen copies where new files become
              // read-only.
              if ((File.Exists(wsSoundFileLocalFileFQ)) && ((File.GetAttributes(wsSoundFileLocalFileFQ) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
              {
                // remove read-only attribute
                File.SetAttributes(wsSoundFileLocalFileFQ, File.GetAttributes(wsSoundFileLocalFileFQ) & ~FileAttributes.ReadOnly);
                bSetReadOnly = true;
              }
            }
            catch
            {
            }

            // Make a local copy file from SDG
            bool result = client.ReadFileFullyQualified(sdgSoundFileName, wsSoundFileLocalFileFQ, null, false, "");

            // Add error message to the error context list
            if (null != this.ErrorContext && (!result))
            {
              // A failed copy is reported per sound and the loop continues with the next
              // definition.
              this.ErrorContext.ReportError(new Locator(), ErrorType.Error, string.Format(SystemConfigResources.SoundFileErrorCopy2Local, client.ErrorMsg));
            }
            else if (true == result)
            {
              // Set the local copy for read-only
              if (bSetReadOnly)
              {
                try
                {
                  File.SetAttributes(wsSoundFileLocalFileFQ,
                    File.GetAttributes(wsSoundFileLocalFileFQ) | FileAttributes.ReadOnly);
                }
                catch
                {
                }
              }
              nFileCount++;
            }
          }
        }
        if ((null != this.ErrorContext) && (nFileCount > 0))
        {
          this.ErrorContext.ReportError(new Locator(), ErrorType.Informational,
            string.Format(SystemConfigResources.SoundFileCopy2Local, nFileCount.ToString(), projectSoundFilesLocalPath));
        }
      }
    }

    /// <summary>
    /// Gets the network API Egd Config client.
    /// </summary>
    /// <value>The egd cfg client.</value>
    public QuavaTiaNetworkCoe.EgdConfig.IEgdCfgClientDotNet EgdCfgClient
    {
      get
      {
        // The client is created on first use with Active false; on every access its host, path,
        // port, timeout and proxy are copied from the persisted settings when they differ, so
        // callers see current values without rebuilding it.
        if (null == this.m_EgdCfgClient)
        {
          this.m_EgdCfgClient = new QuavaTiaNetworkCoe.EgdConfig.EgdCfgClient(true);
          this.m_EgdCfgClient.Active = false;   // Do not auto-monitor.  We don't want this notification mechanism
          // we want the client-event stuff instead.
        }

        // Keep the client's server settings in line with the persisted values.
        if (this.m_EgdCfgClient.Server.ServerIpAddress != this.EgdCfgServerHostName)
        {
          this.m_EgdCfgClient.Server.ServerIpAddress = this.EgdCfgServerHostName;
        }

        if (this.m_EgdCfgClient.Server.ServerBasePath != this.EgdCfgServerPath)
        {
          this.m_EgdCfgClient.Server.ServerBasePath = this.EgdCfgServerPath;
        }

        if (this.m_EgdCfgClient.Server.ServerPort != this.EgdCfgServerPort)
        {
          this.m_EgdCfgClient.Server.ServerPort = this.EgdCfgServerPort;
        }

        if (this.m_EgdCfgClient.Server.Timeout != this.EgdCfgServerTimeout)
        {
          this.m_EgdCfgClient.Server.Timeout = this.EgdCfgServerTimeout;
        }

        if (this.m_EgdCfgClient.Server.UseProxy != this.EgdCfgServerUseIeProxy)
        {
          this.m_EgdCfgClient.Server.UseProxy = this.EgdCfgServerUseIeProxy;
        }

        // Written only when set, to avoid a needless property write.
        if (this.m_EgdCfgClient.MirrorServer)
        {
          // Mirroring is kept off on each access.
          this.m_EgdCfgClient.MirrorServer = false;
        }

        // The user agent is set to the application's product name on each access where it differs.
        if (this.m_EgdCfgClient.Server.UserAgent != Application.ProductName)
        {
          this.m_EgdCfgClient.Server.UserAgent = Application.ProductName;
        }

        return this.m_EgdCfgClient;
      }
    }

    /// <summary>
    /// Transform the internal format specification structure to that of the EGD config based structures!
    /// </summary>
    /// <param name="fspecs"></param>
    /// <returns>the EGD format specification set list</returns>
    private QuavaTiaNetworkCoe.EgdConfig.IEgdFormatSpecificationSetList MakeEgdFormatSpecSetList(IFormatSpecificationSetList fspecs)
    {
      // Converts the format specification sets to the network library's list, carrying the two SDB
      // measurement systems in an XML config extension named "MasterFormatSpec".
      QuavaTiaNetworkCoe.EgdConfig.EgdFormatSpecificationSetList egdFormatSpecSetList =
        new QuavaTiaNetworkCoe.EgdConfig.EgdFormatSpecificationSetList();

      // This needs to be an extension and deserialized at the QuavaTiaNetworkCoe.EgdConfig level.
      QuavaTiaNetworkCoe.EgdConfig.GeSalemFormatSpecMeasSysInfo fspecMeasSys =
        new QuavaTiaNetworkCoe.EgdConfig.GeSalemFormatSpecMeasSysInfo(
          fspecs.SdbMeasurementSystem1, fspecs.SdbMeasurementSystem2);
      QuavaTiaNetworkCoe.EgdConfig.IEgdConfigExtension extension
        = egdFormatSpecSetList.ConfigExtensions.Add(
        QuavaTiaNetworkCoe.EgdConfig.EgdConfigNamespaces.GeExtensionsSystemMasterNamespace, "MasterFormatSpec");
      // The measurement system info is serialized to XML and stored as the extension's inner XML.
      extension.InnerXml = FileUtils.SerializeToXml(fspecMeasSys);

      // The alternative is to create a EgdException with the errorcontext.
      QuataTro.Automation.IErrorContext errorContext = new ErrorContext();

      // One output set is added per input set, keyed by its description, even if all of its
      // specifications are later skipped.
      foreach (IFormatSpecificationSet fspecSet in fspecs)
      {
        QuavaTiaNetworkCoe.EgdConfig.IEgdFormatSpecificationSet newEgdFspecSet
          = egdFormatSpecSetList.Add(fspecSet.Description);

        foreach (IFormatSpecification fspec in fspecSet)
        {
          IValidateAble validateAble = fspec as IValidateAble;
          // A specification that fails Validate is left out; its messages go to the local
          // errorContext, which is not returned. Specifications that do not implement
          // IValidateAble are always included.
          if ((null == validateAble) || (validateAble.Validate(ref errorContext)))
          {
            QuavaTiaNetworkCoe.EgdConfig.IEgdFormatSpecification newEgdFormatSpec = newEgdFspecSet.Add(fspec.Name,
              fspec.MeasurementSystem, fspec.UnitsDisplayString,
              fspec.EngineeringMin, fspec.EngineeringMax, fspec.Precision);

            // Description and alternate description are set only when non-empty, so empty strings
            // leave the library's defaults.
            if (!String.IsNullOrEmpty(fspec.Description))
            {
              ((QuavaTiaNetworkCoe.EgdConfig.EgdFormatSpecification)newEgdFormatSpec).Description = fspec.Description;
            }
            if (!String.IsNullOrEmpty(fspec.DescriptionAlt))
            {
              ((QuavaTiaNetworkCoe.EgdConfig.EgdFormatSpecification)newEgdFormatSpec).DescriptionAlt = fspec.DescriptionAlt;
            }
            if (fspec.HasEnumerations)
            {
              foreach (IEnumeration enumeration in fspec.Enumerations)
              {
                int enumIntValue = 0;
                try
                {
                  // An enumeration value must parse as an int. Values such as "0x10" or "1.5" are
                  // reported through ErrorContext, if there is one, and skipped, while the rest of
                  // the specification still publishes.
                  enumIntValue = int.Parse(enumeration.Value);
                  QuavaTiaNetworkCoe.EgdConfig.EgdSymbolEnumerationValue enumValue
                    = newEgdFormatSpec.AddEnumeration(enumeration.Name, enumIntValue, enumeration.Description)
                    as QuavaTiaNetworkCoe.EgdConfig.EgdSymbolEnumerationValue;
                  enumValue.GeEnumInfo.DescriptionAlt = enumeration.DescriptionAlt;
                }
                catch
                {
                  if (null != this.ErrorContext)
                  {
                    this.ErrorContext.ReportError(this, ErrorType.Error, String.Format(SystemConfigResources.InvalidEnumerationValue, enumeration.Value, enumeration.Name, fspec.Name));
                  }
                }
              } // End of foreach (IEnumeration enumeration...
            } // End of if(fspec.HasEnumerations)
          } // Endof if((null == validateAble) || (validateAble.Validate(ref errorContext)))
        } // End of foreach (IFormatSpecification fspec in fspecSet)
      } // End of foreach (IFormatSpecificationSet fspecSet in fspecs)

      return egdFormatSpecSetList;
    }

    /// <summary>
    /// Makes the egd HMI resources.
    /// </summary>
    /// <param name="hmiResources"></param>
    /// <returns>the EGD HMI resources</returns>
    private QuavaTiaNetworkCoe.EgdConfig.IEgdHmiResources MakeEgdHmiResources(IHmiResources hmiResources)
    {
      // Copies name, description, alternate description and intrinsic flag of each HMI resource
      // into a new library object, in list order.
      QuavaTiaNetworkCoe.EgdConfig.EgdHmiResources egdHmiResources = new QuavaTiaNetworkCoe.EgdConfig.EgdHmiResources();
      foreach (IHmiResource resource in hmiResources)
      {
        QuavaTiaNetworkCoe.EgdConfig.EgdHmiResource newHmiResource = new QuavaTiaNetworkCoe.EgdConfig.EgdHmiResource(resource.Name);
        newHmiResource.Description = resource.Description;
        newHmiResource.DescriptionAlt = resource.DescriptionAlt;
        newHmiResource.IsIntrinsic = resource.IsIntrinsic;

        egdHmiResources.Add(newHmiResource);
      }

      return egdHmiResources;
    }

    /// <summary>
    /// Makes the egd alarm classes.
    /// </summary>
    /// <param name="alarmClasses">The alarm classes.</param>
    /// <returns></returns>
    private QuavaTiaNetworkCoe.EgdConfig.IEgdAlarmClasses MakeEgdAlarmClasses(IAlarmClasses alarmClasses)
    {
      // Copies each alarm class field by field, including the three color pairs, blink settings,
      // priority and sound reference, into a new library object.
      QuavaTiaNetworkCoe.EgdConfig.EgdAlarmClasses egdAlarmClasses = new QuavaTiaNetworkCoe.EgdConfig.EgdAlarmClasses();
      foreach (IAlarmClass ourClass in alarmClasses)
      {
        QuavaTiaNetworkCoe.EgdConfig.EgdAlarmClass theirClass = new QuavaTiaNetworkCoe.EgdConfig.EgdAlarmClass(ourClass.Name);
        theirClass.AckBackgroundColor = ourClass.AckBackgroundColor;
        theirClass.AckForegroundColor = ourClass.AckForegroundColor;
        theirClass.AlarmBackgroundColor = ourClass.AlarmBackgroundColor;
        theirClass.AlarmForegroundColor = ourClass.AlarmForegroundColor;
        theirClass.NormalBackgroundColor = ourClass.NormalBackgroundColor;
        theirClass.NormalForegroundColor = ourClass.NormalForegroundColor;
        theirClass.Priority = ourClass.Priority;
        theirClass.SoundReference = ourClass.SoundReference;
        theirClass.Description = ourClass.Description;
        theirClass.IsIntrinsic = ourClass.IsIntrinsic;
        theirClass.DescriptionAlt = ourClass.DescriptionAlt;
        theirClass.BlinkBackgroundColor = ourClass.BlinkBackgroundColor;
        theirClass.BlinkForegroundColor = ourClass.BlinkForegroundColor;
        theirClass.BlinkEnabled = ourClass.BlinkEnabled;

        egdAlarmClasses.Add(theirClass);
      }
      return egdAlarmClasses;
    }

    /// <summary>
    /// Copies all of the local protection to the configuration for shipment into the repository.
    /// </summary>
    /// <param name="loginCfg"></param>
    /// <param name="loginPcode"></param>
    private void MakeLogonSecurity(ILogonSecurity loginCfg, LogonSecurityPcode loginPcode)
    {
      // Both target lists are cleared first, so repeated calls replace rather than append.
      loginPcode.Users.Clear();
      loginPcode.Roles.Clear();

      loginPcode.UserLogupTimoutInterval = loginCfg.UserLogupTimoutInterval;

      // Clone the roles.
      LogonSecurityPcodeRole role;
      // Roles are cloned before users, so each user's RoleName refers to a role already present in
      // the target.
      foreach (ILogonSecurityRole crole in loginCfg.Roles)
      {
        role = loginPcode.Roles.Add(crole.Name);
        role.AlarmAckResetPrivilege = crole.AlarmAckResetPrivilege;
        role.LiveDataModifyPrivilege = crole.LiveDataModifyPrivilege;
        role.LaunchToolboxSTPrivilege = crole.LaunchToolboxSTPrivilege;
        role.LiveDataForcePrivilege = crole.LiveDataForcePrivilege;
        role.TagOutPrivilege = crole.TagOutPrivilege;
      }

      // Clone the users.
      LogonSecurityPcodeUser user;
      foreach (ILogonSecurityUser cuser in loginCfg.Users)
      {
        user = loginPcode.Users.Add(cuser.Name);
        user.RoleName = cuser.RoleName;
        foreach (string s in cuser.HmiResources)
        {
          user.HmiResources.Add(s);
        }
      }

      // Use the current name, since the system name cannot be
      // changed while the user name is in use.
      loginPcode.SystemName = this.Name;
    }

    /// <summary>
    /// Find the device given its name. Return null if no device exits now whith the given name
    /// </summary>
    /// <param name="deviceName"></param>
    /// <returns></returns>
    public IDevice OpenDevice(string deviceName, IErrorContext errorContext)
    {
      // Looks up the device record by exact, case-sensitive name, builds an empty device of that
      // type, then loads it from <WorkingDirectory>\<deviceName>\<device.FileName>.
      IDeviceInfo info = null;
      IDevice device = null;
      foreach (IDeviceInfo dev in m_Devices)
      {
        if (dev.Name == deviceName)
        {
          info = dev;
          break;
        }
      }
      if (null == info)
      {
        throw new GEException(ExceptionResources.DeviceDoesNotExist, deviceName);
      }
      // CreateDevice resolves the type from an assembly at run time; an unknown type throws before
      // any file is checked.
      device = this.CreateDevice(info.DeviceType, info.Name);
      device.ErrorContext = errorContext;
      //load the device from the file
      string filename = WorkingDirectory;
      filename = Path.Combine(filename, Path.Combine(deviceName, device.FileName));
      if (!File.Exists(filename))
      {
        throw new GEException(ExceptionResources.FileDoesNotExist, filename);
      }

      // The device's protection is kept before the read so that the finally block can re-enable
      // it.
      Protection protection = device.Protection as Protection;
      try
      {
        XmlDocReaderEx reader = new XmlDocReaderEx();
        reader.MaxVersion = XmlDocWriterEx.ConfigToolVersion;
        device = (IDevice)reader.ReadAndParseFile(filename, null, device);
        reader = null;

        // A null parse result is treated as a read error for that file.
        if (object.ReferenceEquals(device, null))
        {
          throw new GEException(ExceptionResources.ErrorReadingFromFile, filename);
        }

        // Verify the passwords
        if (!device.Protection.PasswordsValid)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.ProtectionCorruptPasswords);
        }

        ((ISystemComponentInternal)device).PostLoad();
      }
      catch (GEException ex)
      {
        // On failure the partly loaded device is disposed, with any error from Dispose swallowed,
        // before the original exception is rethrown or wrapped.
        try
        {
          if (device != null)
            device.Dispose();
        }
        catch
        {
        }
        // Clearing protection here stops the finally block from setting Enabled on the protection
        // of a device that has just been disposed.
        protection = null;
        if (ex.ExceptionBaseText == GEExceptionResources.XmlDocVersionGreaterThanMax)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.DeviceSavedWithNewerTool, ex, deviceName);
        }
        else
          throw;
      }
      catch
      {
        try
        {
          if (device != null)
            device.Dispose();
        }
        catch
        {
        }
        protection = null;
        throw;
      }
      finally
      {
        if (protection != null)
          protection.Enabled = true;
      }

      // The comparison ignores case, so a file holding "pump1" opens for "PUMP1"; any other name
      // throws after loading.
      if (string.Compare(device.Name, deviceName, true) != 0)
      {
        // The name of the device inside of the file does not match
        // what we wanted to open. Somebody modified the file in
        // the filesystem
        throw new GEException(QuataTro.Automation.ExceptionResources.MismatchingDeviceName, device.Name, deviceName);
      }

      return device;
    }

    /// <summary>
    /// Called after the device is closed.
    /// </summary>
    /// <param name="deviceName"></param>
    public void CloseDevice(string deviceName)
    {
    }

    /// <summary>
    /// Internal function to create a device when one is needed either to add a device or open an existing device.
    /// </summary>
    /// <param name="devType"></param>
    /// <param name="deviceName"></param>
    /// <returns></returns>
    protected IDevice CreateDevice(ComponentType devType, string deviceName)
    {
      // Resolves the device class at run time: the assembly is the descriptor's override,
      // otherwise <Type>DeviceConfig.dll beside the executing assembly, with fallbacks when that
      // file is missing and a last try in DeviceConfig.dll when the type is not found.
      IDeviceInternal iDev = null;
      // The type name is built from the enum name. For example, a Controller becomes
      // "QuataTro.Config.Device.ControllerDevice".
      string strTypeName = "QuataTro.Config.Device." + devType.ToString() + "Device";
      string assemblyName;
      // The descriptor supplies the optional assembly override, such as "ExternalDeviceConfig" for
      // LanIO.
      IComponentDescriptor descriptor = this.GetComponentDescriptor(deviceName, devType);
      if (!string.IsNullOrEmpty(descriptor.SourceAssemblyNameOverride))
      {
        assemblyName = descriptor.SourceAssemblyNameOverride;
      }
      else
      {
        assemblyName = devType.ToString() + "DeviceConfig";
      }
      string fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
      // The name of the assembly may be the specific type of controller, or it may be the ControllerDeviceConfig
      // in the case of an extensible device.  We'll first look for the specific type, then look for the
      // controller.
      if (false == File.Exists(fileName))
      {
        // When the type-specific assembly is missing, SimplexPanelMarkVIe falls back to
        // WorkstationPdDeviceConfig.dll and every other type to ControllerDeviceConfig.dll.
        if (descriptor.ComponentType == ComponentType.SimplexPanelMarkVIe)
        {
          assemblyName = ComponentType.WorkstationPd.ToString() + "DeviceConfig";
          fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
        }
        else
        {
          // This is the old extensible device naming convention.  It should no longer be used.
          assemblyName = "ControllerDeviceConfig";
          fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
        }
      }
      // LoadFrom throws if the chosen file does not exist, so a missing fallback assembly surfaces
      // as that exception.
      Assembly assembly = Assembly.LoadFrom(fileName);

      Type type = assembly.GetType(strTypeName);
      // A type missing from the chosen assembly is looked for once more in DeviceConfig.dll.
      if (null == type)
      {
        // If no assembly was found, then we may be dealing with a device that is 
        // extensible.  The following lines of code will extend the ability to
        // locate the right assemblies and load the right types.
        assemblyName = "DeviceConfig";
        fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
        assembly = Assembly.LoadFrom(fileName);

        type = assembly.GetType(strTypeName);
      }

      // The type must be found by now; otherwise the error names the component type.
      if (null == type)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.NoClassForDeviceType, descriptor.ComponentType.ToString());
      }
      Exception innerEx = null;
      // try the constructor with "IDeviceManager param for backwards compatibility, use ISystem" next
      try
      {
        // Devices are built through a constructor taking (ISystem, name), passing this system and
        // the device name.
        Object[] DeviceParameters = { this, deviceName };
        iDev = (IDeviceInternal)Activator.CreateInstance(type, DeviceParameters);

      }
      catch (Exception e)
      {
        innerEx = e;
        GeTrace.WriteLineIf(GeTrace.TraceError, "GeException = " + e);
      }
      if (null == iDev)
      {
        try
        {
          Object[] DeviceParameters = { this, deviceName };
          iDev = (IDeviceInternal)Activator.CreateInstance(type, DeviceParameters);
          iDev.TheSystem = this;
          iDev.Name = deviceName;
        }
        catch (TargetInvocationException e)
        {
          innerEx = e.InnerException;
        }
        catch (Exception e)
        {
          innerEx = e;
        }
      }
      // innerEx carries the last construction failure so the thrown exception shows why the
      // constructor failed.
      if (null == iDev)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.CannotCreateObject, innerEx, type);
      }

      return iDev;
    }

    /// <summary>
    /// Internal function to create a device when one is needed to add a device from the palette.
    /// </summary>
    /// <param name="componentDescriptor"></param>
    /// <returns></returns>
    protected IDevice CreateDevice(IComponentDescriptor componentDescriptor)
    {
      // Without implementation access the call returns null rather than throwing; AddDevice makes
      // the same check before calling it.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }

      IDeviceInternal iDev = null;
      string strTypeName = "QuataTro.Config.Device." + componentDescriptor.ComponentType.ToString() + "Device";
      string assemblyName;
      if (!string.IsNullOrEmpty(componentDescriptor.SourceAssemblyNameOverride))
      {
        assemblyName = componentDescriptor.SourceAssemblyNameOverride;
      }
      else
      {
        assemblyName = componentDescriptor.ComponentType.ToString() + "DeviceConfig";
      }
      // Assembly and type resolution follow the same order as CreateDevice(ComponentType, string).
      string fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");

      if (false == File.Exists(fileName))
      {
        if (componentDescriptor.ComponentType == ComponentType.SimplexPanelMarkVIe)
        {
          assemblyName = ComponentType.WorkstationPd.ToString() + "DeviceConfig";
          fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
        }
        else
        {
          // This is the old extensible device naming convention.  It should no longer be used.
          assemblyName = "ControllerDeviceConfig";
          fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
        }
      }

      Assembly assembly = Assembly.LoadFrom(fileName);

      Type type = assembly.GetType(strTypeName);
      if (null == type)
      {
        // If no assembly was found, then we may be dealing with a device that is 
        // extensible.  The following lines of code will extend the ability to
        // locate the right assemblies and load the right types.
        assemblyName = "DeviceConfig";

        fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");

        assembly = Assembly.LoadFrom(fileName);

        type = assembly.GetType(strTypeName);
      }

      if (null == type)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.NoClassForDeviceType, componentDescriptor.ComponentType.ToString());
      }
      Exception innerEx = null;
      // try the constructor with "IDeviceManager param for backwards compatibility, use ISystem" next
      try
      {
        Object[] DeviceParameters = { this, componentDescriptor.Name };
        iDev = (IDeviceInternal)Activator.CreateInstance(type, DeviceParameters);

      }
      catch (Exception e)
      {
        innerEx = e;
        GeTrace.WriteLineIf(GeTrace.TraceError, "GeException = " + e);
      }
      if (null == iDev)
      {
        try
        {
          Object[] DeviceParameters = { this, componentDescriptor.Name };
          iDev = (IDeviceInternal)Activator.CreateInstance(type, DeviceParameters);
          iDev.TheSystem = this;
          iDev.Name = componentDescriptor.Name;
        }
        catch (TargetInvocationException e)
        {
          innerEx = e.InnerException;
        }
        catch (Exception e)
        {
          innerEx = e;
        }
      }
      if (null == iDev)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.CannotCreateObject, innerEx, type);
      }

      // A newly added device takes its version and subtype from the palette descriptor; MarkVIe
      // devices also take the descriptor's application as a string.
      iDev.ProductVersion = componentDescriptor.Version;
      iDev.ProductSubType = componentDescriptor.SubType;

      if (iDev is IMarkVIeDevice)
      {
        (iDev as IMarkVIeDevice).Application = componentDescriptor.Application.ToString();
      }
      // Initialization for new devices runs last, after all descriptor values are set.
      iDev.InitializeNewlyCreatedDevice();

      return iDev;
    }

    public IComponentDescriptor GetComponentDescriptor(string name, ComponentType componentType)
    {
      // Maps a component type to a descriptor of the right class and category: devices,
      // multi-product devices, libraries, networks and tools; any type not listed returns null.
      ComponentDescriptor componentDescriptor = null;
      switch (componentType)
      {
        // cases we support
        case ComponentType.G3DGenericProtocolEGD:
        case ComponentType.GSDManager:
        case ComponentType.GuiStationPd:
        case ComponentType.MarkVie:
        case ComponentType.MarkVI:
        case ComponentType.ICS_Debug:
        case ComponentType.SimplexPanelMarkVIe:
        case ComponentType.WorkstationPd:
        case ComponentType.Workstation:
        case ComponentType.Controller:
          try
          {
            componentDescriptor = new ComponentDescriptor(name, componentType, ComponentCategory.Device);
          }
          catch (GEException)
          {
            componentDescriptor = null;

            throw;
          }
          break;
        // cases for specific subproducts
        case ComponentType.WorkstationEgd:
        case ComponentType.WorkstationSdg:
        case ComponentType.WorkstationAgent:
        case ComponentType.G3DIOPackEGD:
        case ComponentType.MarkVIe:
        case ComponentType.ExternalSpecificProduct:
          try
          {
            componentDescriptor = new MultiProductComponentDescriptor(name, componentType, ComponentCategory.Device);
          }
          catch (GEException)
          {
            componentDescriptor = null;
            throw;
          }
          break;
        case ComponentType.SymbolLibrary:
          try
          {
            componentDescriptor = new LibraryComponentDescriptor(name, componentType, ComponentCategory.Library);
          }
          catch (GEException)
          {
            componentDescriptor = null;
            throw;
          }
          break;
        case ComponentType.Network:
          // Networks and tools get a plain descriptor with no try block around them.
          componentDescriptor = new ComponentDescriptor(name, componentType, ComponentCategory.Network);
          break;
        case ComponentType.SoftwareDataBase:
        case ComponentType.ToolboxPalette:
        case ComponentType.ToolboxStation:
        case ComponentType.ToolConfiguration:
          componentDescriptor = new ComponentDescriptor(name, componentType, ComponentCategory.Tool);
          break;
        case ComponentType.LanIO:
          try
          {
            componentDescriptor = new ComponentDescriptor(name, componentType, ComponentCategory.Device);
            // LanIO is a device whose class comes from ExternalDeviceConfig.dll instead of
            // LanIODeviceConfig.dll.
            componentDescriptor.SourceAssemblyNameOverride = "ExternalDeviceConfig";
          }
          catch (GEException)
          {
            componentDescriptor = null;
            throw;
          }
          break;
        default:
          break;
      }

      return componentDescriptor;

    }

    /// <summary>
    /// Create a new device, add it to the list of devices and return null if the name is in use or the descriptor passed in is not valid.
    /// </summary>
    /// <param name="componentDescriptor"></param>
    /// <returns></returns>
    public IDevice AddDevice(IComponentDescriptor componentDescriptor)
    {
      // Returns null without access or when the descriptor is not in the Device category; an empty
      // or already used name throws, since names must be unique across all component kinds
      // regardless of case.
      GEException.CheckForNullArgument(componentDescriptor, "componentDescriptor");
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }
      IDevice device = null;
      if (componentDescriptor.ComponentCategory == ComponentCategory.Device)
      {
        if (string.IsNullOrEmpty(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameNotSpecified);
        }
        if (this.IsComponentNameUsed(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameInUse, componentDescriptor.Name);
        }
        // in case the device name was used before, delete the folder
        this.PurgeDeleteFolder(componentDescriptor.Name);
        device = CreateDevice(componentDescriptor);
        ((Protection)device.Protection).ClearPasswords();
        // The device is created with cleared passwords and added to the list with this system as
        // owner.
        m_Devices.Add(device, this);
        // Adding a Controller or LanIO changes the candidate time sources and alarm servers, so
        // the assignments are rechecked.
        if ((device.DeviceType == ComponentType.Controller) ||
          (device.DeviceType == ComponentType.LanIO))
        {
          this.UpdateNtpAndAlarmServerAssignments();
        }
      }
      return device;
    }

    public bool DeleteDevice(string name)
    {
      // When the server is in use, the device is first opened and its published configuration
      // withdrawn, then removed from the repository; failures in either step are ignored so local
      // deletion still proceeds.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      // Try to unpublish Csv
      if (this.EgdCfgServerEnableAndOnline)
      {
        IDevice device = null;
        try
        {
          device = this.OpenDevice(name, null);

          if (null != device)
          {
            // For external devices using the generic editor, the locally stored generic device is
            // what gets withdrawn.
            if ((device is IExternalDevice) && (((IExternalDevice)device).EnableGenericEgdEditor))
            {
              device = ((IExternalDevice)device).LoadLocalGenericEgdDevice();
            }

            IEgdConfig egdConfig = device.EgdConfig;
            if (null != egdConfig)
            {
              ((IEgdConfigServerSupport)egdConfig).UnPublishEgd(new ErrorContext());
            }
          }
        }
        catch
        {
          // oh well, don't let this stop you;
        }
        finally
        {
          if (null != device)
            device.Dispose();
        }
        try
        {
          RepositoryReaderWriter.DeleteDevice(name);
        }
        catch
        {
        }
      }

      // Also if this is an ethernet or controller device, we really need to see if that changes the
      // valid entries for network time and alarm servers.
      IDeviceInfo devInfo = this.m_Devices[name];
      // The record is read before removal because its type decides whether time and alarm
      // assignments need rechecking afterwards.
      bool requiresUpdate = false;
      if (null != devInfo)
      {
        string thisDevType = devInfo.GetTypeName();
        if ((thisDevType == ComponentType.LanIO.ToString()) ||
          (thisDevType == ComponentType.Controller.ToString()))
        {
          // cool, so we want to update this.
          requiresUpdate = true;
        }
      }
      if (this.m_Devices.Remove(name))
      {
        if (requiresUpdate)
        {
          this.UpdateNtpAndAlarmServerAssignments();
        }
        // add this device to the delete list and delete all references in Groups
        m_CommittedDeleteFoldersList.Remove(name);
        // Removing the name from the committed list first keeps it in only one of the two lists;
        // the folder is deleted on disk only after a save commits and purges it.
        m_DeleteFoldersList.Add(name);
        // Every group placeholder of type Device with this name is detached, so the device
        // disappears from the tree.
        ArrayList groups = this.GetGroupList();
        foreach (Group group in groups)
        {
          if (group.Type == GroupType.Device && group.Name == name)
          {
            group.Detach();
          }
        }
        // The HMI screen list is told that this workstation is gone.
        this.HmiSysScreens.AdjustWorkstationsWithHMIsList(name, false);
        return true;
      }
      return false;
    }

    public IGroup AddGroup(string name)
    {
      // Returns null without access; a name equal to the system name, compared case-sensitively,
      // throws. The new group is added at top level with type System.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }
      if (name.Equals(this.Name))
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.NameInUse, name);
      }
      Group group = new Group(this);
      group.Name = name;
      group.Type = GroupType.System;
      m_Groups.Add(group);
      return group;
    }

    public IGroup FindGroup(string path)
    {
      // Paths use backslashes and start with the system name, so "Plant\Area1\Pumps" is found by
      // matching "Area1" among top-level groups, then "Pumps" among its subgroups.
      if (null == path || 0 == path.Length)
      {
        return null;
      }

      // A path consisting of the system name alone yields null, because the loop starts at the
      // second token.
      string[] tokens = path.Split('\\');

      // see if the root name matches
      if (tokens[0] != Name)
      {
        return null;
      }

      ArrayList groups = this.Groups;
      // Stops at the first token with no matching group and returns null.
      for (int i = 1; i < tokens.Length; ++i)
      {
        bool didFind = false;
        foreach (IGroup group in groups)
        {
          // if the name matches return it when its the last token
          if (group.Name == tokens[i])
          {
            if (i == tokens.Length - 1)
            {
              return group;
            }
            groups = group.Groups;
            didFind = true;
            break;
          }
        }
        if (!didFind)
          break;  // no reason to continue
      }

      return null;
    }

    public IGroup FindGroup(ArrayList groups, IDeviceInfo dev)
    {
      // Searches depth-first for the placeholder group carrying the device's name and returns its
      // Parent as IGroup, which is null when the parent is not an IGroup.
      foreach (IGroup group in groups)
      {
        if ((group.Name == dev.Name) && (group.Type != GroupType.System))
        {
          return group.Parent as IGroup;
        }
        IGroup found = FindGroup(group.Groups, dev);
        if (null != found)
          return found;
      }
      return null;
    }

    public IGroup FindGroup(ArrayList groups, ILibContainerInfo lib)
    {
      // Same search as for devices, keyed on the library's name.
      foreach (IGroup group in groups)
      {
        if ((group.Name == lib.Name) && (group.Type != GroupType.System))
        {
          return group.Parent as IGroup;
        }
        IGroup found = FindGroup(group.Groups, lib);
        if (null != found)
          return found;
      }
      return null;
    }

    public bool DeleteGroup(string groupPath)
    {
      // Only an existing group with no subgroups is detached; a missing or non-empty group gives
      // false.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      IGroup group = FindGroup(groupPath);
      if (null == group)
      {
        return false;
      }

      if (group.Groups.Count > 0)
      {
        return false;
      }

      ((Group)group).Detach();

      return true;
    }

    public bool MoveGroup(string fromPath, string toPath)
    {
      // Moves a group under another group or, when toPath is the system name, to top level; moving
      // to the current parent counts as success without changes.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      if (fromPath == toPath)
      {
        return false;
      }

      Group fromGroup = FindGroup(fromPath) as Group;
      if (null == fromGroup)
      {
        return false;
      }
      // A path equal to the system name means top level, so the group is detached and appended to
      // the system's group list.
      if (toPath == Name)
      {
        if (fromGroup.Parent == this)
        {
          // success
          return true;
        }
        fromGroup.Detach();
        Groups.Add(fromGroup);
        fromGroup.Parent = this;
        return true;
      }

      // find a group by path
      Group toGroup = FindGroup(toPath) as Group;
      if (null == toGroup)
      {
        return false;
      }

      // A group already under the target is left where it is.
      if (fromGroup.Parent == toGroup)
      {
        // success
        return true;
      }
      // A group cannot move into itself or one of its own subgroups.
      for (object parent = toGroup; parent is Group; parent = ((Group)parent).Parent)
      {
        if (parent == fromGroup)
        {
          return false;
        }
      }

      // Detaching first removes the group from its old parent before it is added under the new
      // one.
      fromGroup.Detach();

      toGroup.Groups.Add(fromGroup);
      fromGroup.Parent = toGroup;

      return true;
    }

    public IGroup CopyGroup(string fromPath, string toPath)
    {
      // Copies only name and description into a new empty group; subgroups are not copied. Returns
      // null without access, for equal paths, missing groups, or a target that already holds the
      // original.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }

      if (fromPath == toPath)
      {
        return null;
      }
      Group fromGroup = this.FindGroup(fromPath) as Group;
      if (null == fromGroup)
      {
        return null;
      }
      Group newGroup;
      // Copying to the system name adds the new group at top level.
      if (toPath == this.Name)
      {
        newGroup = new Group(this);
        newGroup.Name = fromGroup.Name;
        newGroup.Description = fromGroup.Description;
        m_Groups.Add(newGroup);
        return newGroup;
      }

      Group toGroup = this.FindGroup(toPath) as Group;
      if (null == toGroup)
      {
        return null;
      }
      if (fromGroup.Parent != toGroup)
      {
        newGroup = new Group(toGroup);
        newGroup.Name = fromGroup.Name;
        newGroup.Description = fromGroup.Description;
        toGroup.Groups.Add(newGroup);
        return newGroup;
      }
      return null;
    }

    private void GetAllGroups(IGroup group, ArrayList groupList)
    {
      // Adds the group, then its subgroups depth-first, so for A containing B and C the order is
      // A, B, C.
      groupList.Add(group);
      foreach (IGroup subGroup in group.Groups)
      {
        GetAllGroups(subGroup, groupList);
      }
    }

    /// <summary>
    /// Return all groups of the system, including nested ones, as a flat list
    /// </summary>
    /// <returns></returns>
    public ArrayList GetAllGroups()
    {
      // Walks every top-level group, so the result holds all groups at any depth in pre-order.
      ArrayList arrGroups = new ArrayList();
      foreach (IGroup group in Groups)
      {
        GetAllGroups(group, arrGroups);
      }
      return arrGroups;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public bool MoveDevice(IDeviceInfo from, ILocatable to)
    {
      // Returns false without access or when the target is not a group; a null target just
      // detaches the device from all groups.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      if (null != to && !(to is IGroup))
      {
        return false;
      }
      // Need a look up in a system level table. Simpler to search the tree defined system level
      from.DetachFromGroups(null);

      // The device appears in the tree as a new placeholder group of type Device, named after the
      // device, under the target group.
      IGroup pGroup = to as IGroup;
      if (null != pGroup)
      {
        Group newGroup = new Group(pGroup);
        newGroup.Name = from.Name;
        newGroup.Type = GroupType.Device;
        pGroup.Groups.Add(newGroup);
      }
      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public bool MoveTool(IToolInfo from, ILocatable to)
    {
      // Same as MoveDevice, using a placeholder of type Tool.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      if (null != to && !(to is IGroup))
      {
        return false;
      }
      // Need a look up in a system level table. Simpler to search the tree defined system level
      from.DetachFromGroups(null);

      IGroup pGroup = to as IGroup;
      if (null != pGroup)
      {
        Group newGroup = new Group(pGroup);
        newGroup.Name = from.Name;
        newGroup.Type = GroupType.Tool;
        pGroup.Groups.Add(newGroup);
      }
      return true;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public bool MoveLibraryContainer(ILibContainerInfo from, ILocatable to)
    {
      // Same as MoveDevice, using a placeholder of type Library.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      if (null != to && !(to is IGroup))
      {
        return false;
      }
      // Need a look up in a system level table. Simpler to search the tree defined system level
      from.DetachFromGroups(null);

      IGroup pGroup = to as IGroup;
      if (null != pGroup)
      {
        Group newGroup = new Group(pGroup);
        newGroup.Name = from.Name;
        newGroup.Type = GroupType.Library;
        pGroup.Groups.Add(newGroup);
      }
      return true;
    }

    public INetwork AddNetwork(IComponentDescriptor componentDescriptor)
    {
      // Returns null without access or when the descriptor is not in the Network category; a name
      // used by any component throws.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }
      Network network = null;
      if (componentDescriptor.ComponentCategory == ComponentCategory.Network)
      {
        if (IsComponentNameUsed(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameInUse, componentDescriptor.Name);
        }
        network = new Network(this, componentDescriptor.Name);
        network.Name = componentDescriptor.Name;
        m_Networks.Add(network);
      }
      return network;
    }

    public bool DeleteNetwork(string name)
    {
      // Returns false without access or when no network has that name.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      if (null == m_Networks[name])
      {
        return false;
      }

      m_Networks.Remove(name);
      return true;
    }

    /// <summary>
    /// Create a new ToolInfo, add it to the list of devices and return null if the name is in use or the descriptor passed in is not valid.
    /// </summary>
    /// <param name="componentDescriptor"></param>
    /// <returns></returns>
    public ITool AddTool(IComponentDescriptor componentDescriptor)
    {
      // Returns null without access or when the descriptor is not a Tool; an empty or used name
      // throws.
      GEException.CheckForNullArgument(componentDescriptor, "componentDescriptor");
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }
      ITool newTool = null;
      if (componentDescriptor.ComponentCategory == ComponentCategory.Tool)
      {
        if (string.IsNullOrEmpty(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameNotSpecified);
        }
        if (this.IsComponentNameUsed(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameInUse, componentDescriptor.Name);
        }
        // if adding a tool the second time don't delete the folder from the disk at save
        newTool = CreateTool(componentDescriptor);
        if (null != newTool)
        {
          // The tool folder is "Tools\<ToolType>\<Name>", for example
          // "Tools\ToolConfiguration\Cfg1", and is removed from both delete lists so a save does
          // not remove the folder of a re-added tool.
          string toolFolder = Path.Combine("Tools", newTool.ToolType.ToString());
          toolFolder = Path.Combine(toolFolder, componentDescriptor.Name);
          m_CommittedDeleteFoldersList.Remove(toolFolder);
          m_DeleteFoldersList.Remove(toolFolder);
        }
        // The tool is added to the list with this system as owner.
        m_Tools.Add(newTool, this);
      }
      return newTool;
    }

    public ITool OpenTool(string toolName, IErrorContext errorContext)
    {
      // Looks up the tool by exact name, builds an empty tool of that type, and loads it from the
      // tool's own WorkingDirectory and FileName.
      IToolInfo info = null;
      foreach (IToolInfo tool in m_Tools)
      {
        if (tool.Name == toolName)
        {
          info = tool;
          break;
        }
      }
      if (null == info)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.ToolDoesNotExist, toolName);
      }
      ITool tempTool = this.CreateTool(info.ToolType, info.Name);
      tempTool.ErrorContext = errorContext;
      string filename = tempTool.WorkingDirectory;
      filename = Path.Combine(filename, tempTool.FileName);
      if (!File.Exists(filename))
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.FileDoesNotExist, filename);
      }

      // Unlike devices and libraries, tools are read without disabling protection and without a
      // version check wrapper.
      tempTool = (ITool)XmlDocReaderEx.ReadFile(filename, null, tempTool, null);
      ((ISystemComponentInternal)tempTool).PostLoad();
      return tempTool;
    }

    public bool DeleteTool(string name)
    {
      // Queues the tool's "Tools\<ToolType>\<Name>" folder for deletion, removes the record, and
      // detaches Tool placeholders with that name.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      foreach (IToolInfo tool in m_Tools)
      {
        if (tool.Name == name)
        {
          string toolFolder = Path.Combine("Tools", tool.ToolType.ToString());
          toolFolder = Path.Combine(toolFolder, name);
          m_CommittedDeleteFoldersList.Remove(toolFolder);
          m_DeleteFoldersList.Add(toolFolder);

          m_Tools.Remove(name);

          ArrayList groups = this.GetGroupList();
          foreach (Group group in groups)
          {
            if (group.Type == GroupType.Tool && group.Name == name)
            {
              group.Detach();
            }
          }
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="componentDescriptor"></param>
    /// <returns></returns>
    public ILibraryContainer AddLibrary(IComponentDescriptor componentDescriptor)
    {
      // Returns null without access or when the descriptor is not a Library; an empty or used name
      // throws.
      GEException.CheckForNullArgument(componentDescriptor, "componentDescriptor");
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }
      ILibraryContainer libContainer = null;
      if (componentDescriptor.ComponentCategory == ComponentCategory.Library)
      {
        // check if the name already exist
        if (String.IsNullOrEmpty(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameNotSpecified);
        }
        if (this.IsComponentNameUsed(componentDescriptor.Name))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.NameInUse, componentDescriptor.Name);
        }
        // in case the library name was used before, undelete the folder
        m_DeleteFoldersList.Remove(componentDescriptor.Name);
        m_CommittedDeleteFoldersList.Remove(componentDescriptor.Name);

        // add the new library to the list
        libContainer = CreateLibraryContainer(componentDescriptor.Name);
        ((Protection)libContainer.Protection).ClearPasswords();
        // The library gets the descriptor's name, library type and version after its passwords are
        // cleared.
        libContainer.Name = componentDescriptor.Name;
        libContainer.LibraryType = componentDescriptor.LibraryType;
        ((IVersionedComponent)libContainer).ProductVersion = componentDescriptor.Version;

        m_Libraries.Add(libContainer);
      }
      return libContainer;
    }

    public ILibraryContainer OpenLibrary(string libraryName, IErrorContext errorContext)
    {
      // Looks up the library by exact name and loads it from
      // <WorkingDirectory>\<libraryName>\<FileName>.
      ILibraryContainer tempLibCont = null;
      string tempName = null;
      foreach (ILibContainerInfo info in m_Libraries)
      {
        if (info.Name == libraryName)
        {
          tempName = info.Name;
          break;
        }
      }
      if (null == tempName)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.LibraryDoesNotExist, libraryName);
      }

      tempLibCont = this.CreateLibraryContainer(tempName);
      tempLibCont.ErrorContext = errorContext;
      //load the library from the file
      string filename = WorkingDirectory;
      filename = Path.Combine(filename, Path.Combine(libraryName, tempLibCont.FileName));
      if (!File.Exists(filename))
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.FileDoesNotExist, filename);
      }

      Protection protection = tempLibCont.Protection as Protection;
      // Protection is off only for the read and is turned back on in the finally block, on success
      // or failure.
      protection.Enabled = false; // disable protection

      try
      {
        XmlDocReaderEx reader = new XmlDocReaderEx();
        reader.MaxVersion = XmlDocWriterEx.ConfigToolVersion;
        tempLibCont = (ILibraryContainer)reader.ReadAndParseFile(filename, null, tempLibCont);
        reader = null;

        if (object.ReferenceEquals(tempLibCont, null))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.ErrorReadingFromFile, filename);
        }

        // Verify the passwords
        if (!tempLibCont.Protection.PasswordsValid)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.ProtectionCorruptPasswords);
        }

        ((ISystemComponentInternal)tempLibCont).PostLoad();
      }
      catch (GEException ex)
      {
        try
        {
          if (tempLibCont != null)
            tempLibCont.Dispose();
        }
        catch
        {
        }
        // A file saved by a newer tool is reported with the library's name; other errors are
        // rethrown after disposing the partial container.
        if (ex.ExceptionBaseText == GEExceptionResources.XmlDocVersionGreaterThanMax)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.LibrarySavedWithNewerTool, ex, libraryName);
        }
        else
          throw;
      }
      catch
      {
        try
        {
          if (tempLibCont != null)
            tempLibCont.Dispose();
        }
        catch
        {
        }
        throw;
      }
      finally
      {
        protection.Enabled = true;
      }

      return tempLibCont;
    }

    /// <summary>
    /// Internal function to create an library container when one is needed to add a library
    /// </summary>    
    protected ILibraryContainer CreateLibraryContainer(string libName)
    {
      // Library containers always come from ControllerDeviceConfig.dll, built with (this,
      // libName); a missing type or failed constructor throws.
      ILibraryContainer libContainer = null;
      string strTypeName = "QuataTro.Config.Device.LibraryContainer";
      string assemblyName = "ControllerDeviceConfig";
      string fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
      Assembly assembly = Assembly.LoadFrom(fileName);

      Type type = assembly.GetType(strTypeName);
      if (null == type)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.NoClassForDeviceType, "LibraryContainer");
      }

      Exception innerEx = null;
      try
      {
        Object[] LibParameters = { this, libName };
        libContainer = (ILibraryContainer)Activator.CreateInstance(type, LibParameters);
      }
      catch (Exception e)
      {
        innerEx = e;
        GeTrace.WriteLineIf(GeTrace.TraceError, "GeException = " + e);
      }
      if (null == libContainer)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.CannotCreateObject, innerEx, type);
      }

      return libContainer;
    }

    /// <summary>
    /// Internal function to create a tool when one is needed either to add a tool or open an existing tool.  This version is called
    /// when adding a tool from the palette and thus it receives the descriptor used in adding it.
    /// </summary>
    /// <param name="componentDescriptor"></param>
    /// <returns></returns>
    protected ITool CreateTool(IComponentDescriptor componentDescriptor)
    {
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return null;
      }

      // Without access returns null; otherwise the class name is QuataTro.Config.Tool.<Type>,
      // except that ToolConfiguration and ToolboxStation both map to ToolConfig.
      IToolInternal iTool = null;
      string strTypeName = "QuataTro.Config.Tool." + componentDescriptor.ComponentType.ToString();
      switch (componentDescriptor.ComponentType)
      {
        case ComponentType.ToolConfiguration:
        case ComponentType.ToolboxStation:
          strTypeName = "QuataTro.Config.Tool.ToolConfig";
          break;
        default:
          break;
      }
      string assemblyName = componentDescriptor.ComponentType.ToString() + "Config";
      string fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");

      // <Type>Config.dll is tried first, then ToolsConfigurations.dll.
      if (false == File.Exists(fileName))
      {
        assemblyName = "ToolsConfigurations";
        fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
      }
      Assembly assembly = Assembly.LoadFrom(fileName);

      Type type = assembly.GetType(strTypeName);

      // load type from currently loaded assembly
      if (null == type)
      {
        // A type missing from that assembly is looked up by name in the entry assembly.
        type = ObjectCreator.CreateType(strTypeName, System.Reflection.Assembly.GetEntryAssembly().FullName, false);
      }

      if (null == type)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.NoClassForDeviceType, componentDescriptor.ComponentType.ToString());
      }
      Exception innerEx = null;
      // try the constructor with "IDeviceManager param for backwards compatibility, use ISystem" next
      try
      {
        Object[] ToolParameters = { this, componentDescriptor.Name };
        iTool = (IToolInternal)Activator.CreateInstance(type, ToolParameters);
        iTool.ToolType = componentDescriptor.ComponentType;
      }
      catch (Exception e)
      {
        innerEx = e;
        GeTrace.WriteLineIf(GeTrace.TraceError, "GeException = " + e);
      }
      if (null == iTool)
      {
        try
        {
          Object[] ToolParameters = { this, componentDescriptor.Name };
          iTool = (IToolInternal)Activator.CreateInstance(type, ToolParameters);
          iTool.TheSystem = this;
          iTool.Name = componentDescriptor.Name;
        }
        catch (TargetInvocationException e)
        {
          innerEx = e.InnerException;
        }
        catch (Exception e)
        {
          innerEx = e;
        }
      }
      if (null == iTool)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.CannotCreateObject, innerEx, type);
      }

      return iTool;
    }

    /// <summary>
    /// Internal function to create a tool when one is needed either to add a tool or open an existing tool.  This version is called
    /// with the tool type and name.
    /// </summary>
    /// <param name="toolType"></param>
    /// <param name="toolName"></param>
    /// <returns></returns>
    protected ITool CreateTool(ComponentType toolType, string toolName)
    {
      // Same resolution as the descriptor version, without the access check; the tool type is
      // stored on the new tool.
      IToolInternal iTool = null;
      string strTypeName = "QuataTro.Config.Tool." + toolType.ToString();
      switch (toolType)
      {
        case ComponentType.ToolConfiguration:
        case ComponentType.ToolboxStation:
          strTypeName = "QuataTro.Config.Tool.ToolConfig";
          break;
        default:
          break;
      }
      string assemblyName = toolType.ToString() + "Config";
      string fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");

      if (false == File.Exists(fileName))
      {
        assemblyName = "ToolsConfigurations";
        fileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), assemblyName + ".dll");
      }
      Assembly assembly = Assembly.LoadFrom(fileName);

      Type type = assembly.GetType(strTypeName);

      // load type from currently loaded assembly
      if (null == type)
      {
        type = ObjectCreator.CreateType(strTypeName, System.Reflection.Assembly.GetEntryAssembly().FullName, false);
      }

      if (null == type)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.NoClassForToolType, toolType.ToString());
      }
      Exception innerEx = null;
      // try the constructor with "IDeviceManager param for backwards compatibility, use ISystem" next
      try
      {
        Object[] ToolParameters = { this, toolName };
        iTool = (IToolInternal)Activator.CreateInstance(type, ToolParameters);
        iTool.ToolType = toolType;
      }
      catch (Exception e)
      {
        innerEx = e;
        GeTrace.WriteLineIf(GeTrace.TraceError, "GeException = " + e);
      }
      if (null == iTool)
      {
        try
        {
          Object[] ToolParameters = { this, toolName };
          iTool = (IToolInternal)Activator.CreateInstance(type, ToolParameters);
          iTool.TheSystem = this;
          iTool.Name = toolName;
        }
        catch (TargetInvocationException e)
        {
          innerEx = e.InnerException;
        }
        catch (Exception e)
        {
          innerEx = e;
        }
      }
      if (null == iTool)
      {
        throw new GEException(QuataTro.Automation.ExceptionResources.CannotCreateObject, innerEx, type);
      }

      return iTool;
    }

    /// <summary>
    /// delete the library from the list of libraries
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool DeleteLibrary(string name)
    {
      // Removes the record, queues the library folder for deletion, and detaches Library
      // placeholders with that name; false when no such library exists or access is refused.
      if (!CanAccess(AccessRight.xImplementation, true))
      {
        return false;
      }

      if (!m_Libraries.Remove(name))
      {
        return false;
      }

      // add the library to the delete list and delete all references in Groups
      m_DeleteFoldersList.Add(name);
      ArrayList groups = this.GetGroupList();
      foreach (Group group in groups)
      {
        if (group.Type == GroupType.Library && group.Name == name)
        {
          group.Detach();
        }
      }
      return true;
    }

    public bool IsComponentNameUsed(string name, bool includeSystem)
    {
      // Names are compared without regard to case across the system name (when includeSystem is
      // set), devices, networks, tools and libraries, so "pump1" collides with a device called
      // "PUMP1".
      if (includeSystem)
      {
        if (0 == string.Compare(name, this.Name, true))
        {
          return true;
        }
      }

      foreach (IDeviceInfo dev in m_Devices)
      {
        if (0 == string.Compare(name, dev.Name, true))
        {
          return true;
        }
      }

      foreach (INetwork network in this.m_Networks)
      {
        if (0 == string.Compare(name, network.Name, true))
        {
          return true;
        }
      }

      foreach (IToolInfo tool in m_Tools)
      {
        if (0 == string.Compare(name, tool.Name, true))
        {
          return true;
        }
      }

      foreach (ILibContainerInfo lib in m_Libraries)
      {
        if (0 == string.Compare(name, lib.Name, true))
        {
          return true;
        }
      }

      return false;
    }

    public bool IsComponentNameUsed(string name)
    {
      // The system name is included in this overload.
      return this.IsComponentNameUsed(name, true);
    }

    /// <summary>
    /// Update folder names in delete and committed lists after successfully renaming a folder
    /// </summary>
    /// <param name="oldName"></param>
    /// <param name="newName"></param>
    public void RenameFolder(string oldName, string newName)
    {
      // Both names are dropped from both lists so neither the old nor the new folder is deleted by
      // a later save.
      m_DeleteFoldersList.Remove(oldName);
      m_DeleteFoldersList.Remove(newName);
      m_CommittedDeleteFoldersList.Remove(oldName);
      m_CommittedDeleteFoldersList.Remove(newName);
    }

    /// <summary>
    /// Commits the delete folders.
    /// </summary>
    public void CommitDeleteFolders()
    {
      // Moves every pending name to the committed list; Names is null when nothing is pending.
      string[] names = m_DeleteFoldersList.Names;
      if (null == names)
      {
        return; // none
      }
      foreach (string name in names)
      {
        m_CommittedDeleteFoldersList.Add(name);
        m_DeleteFoldersList.Remove(name);
      }
    }

    /// <summary>
    /// Gets the committed delete folders.
    /// </summary>
    /// <value></value>
    public string[] CommittedDeleteFolders
    {
      get
      {
        // Returns null when there is nothing committed, not an empty array.
        if (null == m_CommittedDeleteFoldersList)
        {
          return null;
        }
        return m_CommittedDeleteFoldersList.Names;
      }

    }

    /// <summary>
    /// Purges the committed delete folders.
    /// </summary>
    public void PurgeCommittedDeleteFolders()
    {
      // Deletes each committed folder under WorkingDirectory that still exists, including
      // read-only content; the list itself is not cleared here.
      string[] names = m_CommittedDeleteFoldersList.Names;
      if (null == names)
      {
        return; // none
      }
      string folderName;
      foreach (string name in names)
      {
        folderName = Path.Combine(WorkingDirectory, name);
        if (Directory.Exists(folderName))
        {
          // OK to delete since this folder is same as before but without content
          FileUtils.DeleteReadonlyDirectory(folderName);
        }
      }
    }

    /// <summary>
    /// Purges the delete folder.
    /// </summary>
    /// <param name="name"></param>
    public void PurgeDeleteFolder(string name)
    {
      // Deletes the folder on disk right away and drops the name from both lists, so a new
      // component reusing the name starts with an empty folder.
      string folderName = Path.Combine(WorkingDirectory, name);
      if (Directory.Exists(folderName))
      {
        // OK to delete
        FileUtils.DeleteReadonlyDirectory(folderName);
      }
      m_DeleteFoldersList.Remove(name);
      m_CommittedDeleteFoldersList.Remove(name);
    }

    /// <summary>
    /// Get all the groups within this graph
    /// </summary>
    /// <returns></returns>
    public ArrayList GetGroupList()
    {
      // Each top-level group is added, followed by whatever its own GetGroupList returns.
      ArrayList groupList = new ArrayList();
      foreach (Group group in Groups)
      {
        groupList.Add(group);
        groupList.AddRange(group.GetGroupList());
      }

      return groupList;
    }

    public override string LocatorID
    {
      get
      {
        // A system named "Plant1" has the ID "System:Plant1".
        return "System:" + this.Name;
      }
    }

    public override Locator Location
    {
      get
      {
        return new Locator(this.LocatorID);
      }
    }

    public override ILocatable Find(Locator loc, int index)
    {
      // Walks the locator segments from index: Group segments search top-level groups first and
      // then the current group's subgroups, while device, tool and library segments search the
      // flat lists wherever they appear.
      int segmentCount = 0;
      ILocatable node = null;
      while (index < loc.Count)
      {
        string type = loc.IDTypeName(index);
        string name = loc.IDInstanceName(index);
        if (type == "Group")
        {
          // The first segment handled picks among top-level groups; later Group segments only
          // descend when the current node is a Group.
          if (0 == segmentCount)
          {
            foreach (Group group in this.Groups)
            // a group
            {
              // if this group is a match find it
              if (name == group.Name)
              {
                node = group;
                break;
              }
            }
          }
          else
          {
            if (node is Group)
            {
              // a group
              foreach (Group group in ((Group)node).Groups)
              {
                // if this group is a match find it
                if (name == group.Name)
                {
                  node = group;
                  break;
                }
              }
            }
          }
        }
        else if (type == "DeviceInfo")
        {
          foreach (DeviceInfo device in Devices)
          {
            // if this device is a match find it
            if (name == device.Name)
            {
              node = device;
              break;
            }
          }
        }
        else if (type == "ToolInfo")
        {
          foreach (ToolInfo tool in Tools)
          {
            // if this tool is a match find it
            if (name == tool.Name)
            {
              node = tool;
              break;
            }
          }
        }
        else if (type == "LibContainerInfo")
        {
          foreach (LibContainerInfo con in this.Libraries)
          {
            // if this library is a match find it
            if (name == con.Name)
            {
              node = con;
              break;
            }
          }
        }

        // if no node was found than break
        if (null == node)
        {
          // The walk only stops early while no node has matched yet; after a match, a segment that
          // finds nothing leaves the previous node in place.
          break;
        }

        ++index;
        ++segmentCount;
      }

      return node;
    }

    public override bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      // Every sub-list is searched even after a hit because |= does not short-circuit; the result
      // is true if any of them found something.
      bool bStatus = false;

      bStatus |= m_AlarmClasses.Search(searchText, howTo, options, results);
      bStatus |= m_HmiResources.Search(searchText, howTo, options, results);
      bStatus |= m_FormatSpecificationSets.Search(searchText, howTo, options, results);
      bStatus |= m_PlantAreas.Search(searchText, howTo, options, results);
      bStatus |= m_SoundListContainer.Search(searchText, howTo, options, results);
      bStatus |= m_UsersAndRoles.Search(searchText, howTo, options, results);
      bStatus |= m_DiagnosticTranslations.Search(searchText, howTo, options, results);
      return bStatus;
    }

    public override bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options,
      SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      // The system itself holds no replaceable text, so nothing changes and no undo record is
      // produced.
      undoRecord = null;
      changeEffect = ChangeEffectLevel.NoEffect;
      return false;
    }

    /// <summary>
    /// Gets or sets the system diagram.
    /// </summary>
    /// <value>The system diagram.</value>
    public IDiagramData SystemDiagram
    {
      get
      {
        return this.m_DiagramData;
      }

      set
      {
        this.m_DiagramData = value;
      }
    }

    public override ISystem TheSystem
    {
      get
      {
        // A system is its own owning system; setting it throws.
        return this;
      }

      set
      {
        throw new GEFatalException("Cannot set the this pointer");
      }
    }

    public override bool CanCopy
    {
      get
      {
        // Copying a whole system is not supported, so both the flag and Copy throw.
        throw new InvalidOperationException();
      }
    }

    public override ILocatable Copy(string newName)
    {
      throw new InvalidOperationException();
    }

    /// <summary>
    /// Gets the protection.
    /// </summary>
    /// <value>The protection.</value>
    public IProtection Protection
    {
      get
      {
        return m_Protection;
      }
    }

    /// <summary>
    /// Determines whether this instance can access the specified right.
    /// </summary>
    /// <param name="right">The right.</param>
    /// <param name="authorize">if set to <c>true</c> [authorize].</param>
    /// <returns>
    /// 	<c>true</c> if this instance can access the specified right; otherwise, <c>false</c>.
    /// </returns>
    public bool CanAccess(AccessRight right, bool authorize)
    {
      // Access decisions are delegated to the system's root protection.
      return m_Protection.CanAccess(right, authorize);
    }

    /// <summary>
    /// Updates the NTP and alarm server assignments.
    /// </summary>
    public void UpdateNtpAndAlarmServerAssignments()
    {
      // Time sources may be any Controller or LanIO; a primary not in that list is cleared, and an
      // empty primary becomes the first such device, so with devices C1 and L1 and primary "" the
      // primary becomes "C1".
      ArrayList residentDeviceList = new ArrayList();

      foreach (IDeviceInfo devInfo in this.m_Devices)
      {
        if ((devInfo.DeviceType == ComponentType.Controller) ||
          (devInfo.DeviceType == ComponentType.LanIO))
        {
          residentDeviceList.Add(devInfo.Name);
        }
      }

      // Handle NTP related issues ST 32130 & 32131
      if (residentDeviceList.Count == 0)
      {
        this.PrimaryTimeSource = "";
      }
      else if (this.PrimaryTimeSource == "")
      {
        this.PrimaryTimeSource = (string)residentDeviceList[0];
      }
      else
      {
        bool foundPrimary = false;
        for (int i = 0; i < residentDeviceList.Count; i++)
        {
          string devName = (string)residentDeviceList[i];
          if (this.PrimaryTimeSource == devName)
          {
            foundPrimary = true;
            break;
          }
        }
        if (!foundPrimary)
        {
          this.PrimaryTimeSource = "";
        }
      }

      // With exactly one time source there is no room for a secondary, so it is cleared.
      if (residentDeviceList.Count == 1)
      {
        this.SecondaryTimeSource = "";
      }

      // Handle alarm server redundancy related issues
      residentDeviceList = new ArrayList();

      foreach (IDeviceInfo devInfo in this.m_Devices)
      {
        if (devInfo.DeviceType == ComponentType.Controller)
        {
          residentDeviceList.Add(devInfo.Name);
        }
      }

      // Alarm servers and the master workstation must be controllers; with no controllers all
      // three are cleared and the method ends.
      if (residentDeviceList.Count == 0)
      {
        // Clear the alarm server assignments
        this.PrimaryAlarmServer = "";
        this.SecondaryAlarmServer = "";
        this.MasterWorkstation = "";
        return;
      }

      // Any assignment that names a device no longer in the controller list is cleared, leaving
      // valid ones untouched.
      if (!residentDeviceList.Contains(this.PrimaryAlarmServer))
      {
        this.PrimaryAlarmServer = "";
      }

      if (!residentDeviceList.Contains(this.SecondaryAlarmServer))
      {
        this.SecondaryAlarmServer = "";
      }

      if (!residentDeviceList.Contains(this.MasterWorkstation))
      {
        this.MasterWorkstation = "";
      }
    }

    /// <summary>
    /// Shared by all instances and built on first use; only clones of its entries are changed, so
    /// the shared defaults stay intact.
    /// </summary>
    private static PropertyModifiableInfoList m_PmiList = null;

    /// <summary>
    /// Gets the property modifiable info.
    /// </summary>
    /// <param name="propName">Name of the prop.</param>
    /// <param name="authorizeModify">if set to <c>true</c> [authorize modify].</param>
    /// <returns></returns>
    public virtual PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
    {
      if (m_PmiList == null)
      {
        m_PmiList = new PropertyModifiableInfoList();
        m_PmiList.Add(new PropertyModifiableInfo("Name", Modifiable.ReadOnly));
        m_PmiList.Add(new PropertyModifiableInfo("WorkingDirectory", Modifiable.ReadOnly));

        PropertyModifiableInfo info = new PropertyModifiableInfo("Protection", Modifiable.ReadOnly, new QuataTro.Util.ProtectionConverter());
        info.UseType = typeof(Protection);

        info.NoUndoRecord = true;
        info.VisibleInMultipleSelect = false;
        m_PmiList.Add(info);

        m_PmiList.Add(new PropertyModifiableInfo("TssConfigOption", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("DisableTssBroadcasts", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("PrimaryTimeSource", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SecondaryTimeSource", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SiteTimeSource1", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SiteTimeSource2", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("TssClientConfigurationOption", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SdbEnable", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SdbHostName", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SdbHostPath", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerEnable", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerHostName", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerPath", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerPort", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerTimeout", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerUseIeProxy", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("EgdCfgServerLocalCacheDirectory", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("CustomerName", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("Site", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("PrimaryLanguage", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("AlternateLanguage", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("MasterWorkstation", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("MasterWorkstationPath", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("PrimaryAlarmServer", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("SecondaryAlarmServer", Modifiable.ReadWrite));
        m_PmiList.Add(new PropertyModifiableInfo("LastUsedMarkVProducerId", Modifiable.Modifiable, ChangeEffectLevel.SaveAs));
      }

      // Unknown property names return null.
      QuataTro.Automation.PropertyModifiableInfo pmInfo = m_PmiList[propName];
      if (pmInfo == null)
      {
        return null;
      }
      // ReadWrite entries become Modifiable only for callers with the entry's access right; others
      // keep ReadWrite.
      if (pmInfo.Modifiable == Modifiable.ReadWrite)
      {
        // look at who has write access
        if (CanAccess(pmInfo.Access, authorizeModify))
        {
          // make a clone since we must not modify the original object
          pmInfo = pmInfo.Clone();
          pmInfo.Modifiable = Modifiable.Modifiable;
        }
      }

      // This decision replaces the access-based one above: broadcasts are read-only under
      // MasterClock, which already forces them on, and modifiable otherwise.
      if (propName == "DisableTssBroadcasts")
      {
        // make a clone since we must not modify the original object
        pmInfo = pmInfo.Clone();

        if (this.TssClientConfigurationOption == TssClientConfigurationOptions.MasterClock)
        {
          pmInfo.Modifiable = Modifiable.ReadOnly;
        }
        else
        {
          pmInfo.Modifiable = Modifiable.Modifiable;
        }
      }

      // The SDB host and path are hidden while SDB is disabled.
      if ((propName == "SdbHostName") || (propName == "SdbHostPath"))
      {
        if (!this.SdbEnable)
        {
          // make a clone since we must not modify the original object
          pmInfo = pmInfo.Clone();
          pmInfo.Visible = false;   // set visibility to false
        }
      }

      // Server connection details are hidden while the server is disabled.
      if ((propName == "EgdCfgServerHostName") || (propName == "EgdCfgServerPath") || (propName == "EgdCfgServerPort")
        || (propName == "EgdCfgServerTimeout") || (propName == "EgdCfgServerUseIeProxy")
        || (propName == "EgdCfgServerLocalCacheDirectory"))
      {
        if (!this.EgdCfgServerEnable)
        {
          // make a clone since we must not modify the original object
          pmInfo = pmInfo.Clone();
          pmInfo.Visible = false;   // set visibility to false
        }
      }

      // Site time sources are shown only for the Selective option.
      if ((propName == "SiteTimeSource1") || (propName == "SiteTimeSource2"))
      {
        if (this.TssConfigOption != TssConfigOptions.Selective)
        {
          // make a clone since we must not modify the original object
          pmInfo = pmInfo.Clone();
          pmInfo.Visible = false;   // set visibility to false
        }
      }

      // Both time sources offer a fixed list of Controller and LanIO names with an empty choice.
      if ((propName == "PrimaryTimeSource") || (propName == "SecondaryTimeSource"))
      {
        // This is the list of controllers and lanio devices, each of which can provide
        // time over the network.
        System.Collections.ArrayList timeSources;

        // make a clone since we must not modify the original object
        pmInfo = pmInfo.Clone();

        timeSources = new System.Collections.ArrayList();

        foreach (IDeviceInfo devInfo in this.m_Devices)
        {
          if ((devInfo.DeviceType == ComponentType.Controller) ||
            (devInfo.DeviceType == ComponentType.LanIO))
          {
            timeSources.Add(devInfo.Name);
          }
        }

        // The secondary list gets an extra empty entry first, so with two devices its count
        // becomes 3 and it is shown, while with one device the count is 2 and it is hidden.
        if (propName == "SecondaryTimeSource")
        {
          // Alow there to be no secondary
          timeSources.Add("");
        }

        // If there are fewer than three time sources, it doesn't make sense to provide a secondary.
        // Otherwise offer the time sources, including the option of not setting one.
        if ((timeSources.Count < 3) && (propName == "SecondaryTimeSource"))
        {
          // Make the SecondaryTimeSource visibility false.
          pmInfo.Visible = false;
        }
        else
        {
          pmInfo.Visible = true;
          string[] allowableTimeSources = new string[timeSources.Count + 1];
          int index = 0;
          foreach (string timeSource in timeSources)
          {
            allowableTimeSources.SetValue(timeSource, index++);
          }
          // Allow an empty entry
          allowableTimeSources[timeSources.Count] = "";
          pmInfo.CustomTypeConverter = new QuataTro.Util.StringSelectConverter(allowableTimeSources, false);
        }
      }

      // The alarm server choices are the controllers plus an empty entry; with no controllers the
      // clone is returned without a choice list.
      if ((propName == "PrimaryAlarmServer") || (propName == "SecondaryAlarmServer"))
      {
        // make a clone since we must not modify the original object
        pmInfo = pmInfo.Clone();

        // This is the list of controllers
        System.Collections.ArrayList alarmServers = new System.Collections.ArrayList();

        foreach (IDeviceInfo devInfo in this.m_Devices)
        {
          if (devInfo.DeviceType == ComponentType.Controller)
          {
            alarmServers.Add(devInfo.Name);
          }
        }
        if (alarmServers.Count != 0)
        {
          pmInfo.Visible = true;
          string[] allowableAlarmServers = new string[alarmServers.Count + 1];
          int index = 0;
          foreach (string alarmServer in alarmServers)
          {
            allowableAlarmServers.SetValue(alarmServer, index++);
          }
          // Allow an entry for no secondary
          allowableAlarmServers[alarmServers.Count] = "";
          pmInfo.CustomTypeConverter = new QuataTro.Util.StringSelectConverter(allowableAlarmServers, false);
        }
      }

      // The master workstation is always shown, chosen from the controllers plus an empty entry.
      if (propName == "MasterWorkstation")
      {
        // Master Workstation needs to be one of the controllers.
        System.Collections.ArrayList controllers = new System.Collections.ArrayList();
        // make a clone since we must not modify the original object
        pmInfo = pmInfo.Clone();
        foreach (IDeviceInfo devInfo in this.m_Devices)
        {
          if (devInfo.DeviceType == ComponentType.Controller)
          {
            controllers.Add(devInfo.Name);
          }
        }
        pmInfo.Visible = true;
        string[] allowableWorkstations = new string[controllers.Count + 1];
        int index = 0;
        foreach (string controller in controllers)
        {
          allowableWorkstations.SetValue(controller, index++);
        }
        allowableWorkstations[controllers.Count] = "";
        pmInfo.CustomTypeConverter = new QuataTro.Util.StringSelectConverter(allowableWorkstations, false);
      }

      // The language choices depend on the SDB enable flag.
      if ((propName == "PrimaryLanguage") || (propName == "AlternateLanguage"))
      {
        pmInfo = pmInfo.Clone();
        // The language choices depend on whether SDB is enabled and whether this is the alternate
        // language.
        pmInfo.CustomTypeConverter = new QuataTro.Util.LanguageSelectConvertor(this.SdbEnable, propName == "AlternateLanguage");
      }

      return pmInfo;
    }

    /// <summary>
    /// Whether or no this device type implements the EGD protocol.
    /// </summary>
    /// <param name="deviceType"></param>
    /// <returns></returns>
    public bool IsEgdDeviceType(ComponentType deviceType)
    {
      // The device types treated as using the EGD protocol are listed here; any other type gives
      // false.
      return (deviceType == ComponentType.WorkstationPd ||
        deviceType == ComponentType.WorkstationSdg ||
        deviceType == ComponentType.WorkstationEgd ||
        deviceType == ComponentType.WorkstationAgent ||
        deviceType == ComponentType.Controller ||
        deviceType == ComponentType.GuiStationPd ||
        deviceType == ComponentType.G3DIOPackEGD ||
        deviceType == ComponentType.G3DGenericProtocolEGD ||
        deviceType == ComponentType.SimplexPanelMarkVIe
        );
    }

    public IDevice OpenDevice(string deviceName, IErrorContext errorContext, object refer)
    {
      // Shares one loaded device per name: the first caller loads it and later callers get the
      // same object, with each holder recorded so ReleaseComponent can dispose it after the last
      // release.
      GEException.CheckForNullOrEmptyArgument(deviceName, "deviceName");
      GEException.CheckForNullArgument(refer, "refer");
      IDevice device;
      ArrayList referenceList;
      // For an already loaded device, a non-null errorContext replaces the one it had, so the
      // latest caller's context receives its messages.
      if (m_NameToReferencedComponent.Contains(deviceName))
      {
        device = m_NameToReferencedComponent[deviceName] as IDevice;
        if (null != errorContext)
        {
          device.ErrorContext = errorContext;
        }
        referenceList = m_ComponentToRefers[device] as ArrayList;
      }
      else
      {
        // Loading failures throw here, before anything is added to either map.
        device = this.OpenDevice(deviceName, errorContext);
        m_NameToReferencedComponent.Add(deviceName, device);
        referenceList = new ArrayList();
        m_ComponentToRefers.Add(device, referenceList);
      }
      if (null != referenceList)
      {
        referenceList.Add(refer);
      }
      return device;
    }

    public bool ReleaseComponent(ISystemComponent component, object refer)
    {
      // Returns false when the component was not opened through a holder overload or the holder is
      // unknown; the same holder added twice needs two releases.
      ArrayList referenceList = m_ComponentToRefers[component] as ArrayList;
      if (null == referenceList)
      {
        return false;
      }
      if (referenceList.Contains(refer))
      {
        referenceList.Remove(refer);
        // The last release removes both map entries and disposes the component, so holders must
        // not use it afterwards.
        if (0 == referenceList.Count)
        {
          m_ComponentToRefers.Remove(component);
          m_NameToReferencedComponent.Remove(component.Name);
          component.Dispose();
        }
        return true;
      }
      return false;
    }

    public bool IsComponentCurrentlyLoaded(string compName)
    {
      // True only for components opened through the holder overloads and not yet fully released;
      // the name check ignores case.
      return m_NameToReferencedComponent.Contains(compName);
    }

    public ILibraryContainer OpenLibrary(string libraryName, IErrorContext errorContext, object refer)
    {
      // Same sharing and holder tracking as the device overload, for libraries.
      GEException.CheckForNullOrEmptyArgument(libraryName, "libraryName");
      GEException.CheckForNullArgument(refer, "refer");
      ILibraryContainer libContainer;
      ArrayList referenceList;
      if (m_NameToReferencedComponent.Contains(libraryName))
      {
        libContainer = m_NameToReferencedComponent[libraryName] as ILibraryContainer;
        if (null != errorContext)
        {
          libContainer.ErrorContext = errorContext;
        }
        referenceList = m_ComponentToRefers[libContainer] as ArrayList;
      }
      else
      {
        libContainer = this.OpenLibrary(libraryName, errorContext);
        m_NameToReferencedComponent.Add(libraryName, libContainer);
        referenceList = new ArrayList();
        m_ComponentToRefers.Add(libContainer, referenceList);
      }
      if (null != referenceList)
      {
        referenceList.Add(refer);
      }
      return libContainer;
    }

    public ITool OpenTool(string toolName, IErrorContext errorContext, object refer)
    {
      // Same sharing and holder tracking as the device overload, for tools.
      GEException.CheckForNullOrEmptyArgument(toolName, "toolName");
      GEException.CheckForNullArgument(refer, "refer");
      ITool tool;
      ArrayList referenceList;
      if (m_NameToReferencedComponent.Contains(toolName))
      {
        tool = m_NameToReferencedComponent[toolName] as ITool;
        if (null != errorContext)
        {
          tool.ErrorContext = errorContext;
        }
        referenceList = m_ComponentToRefers[tool] as ArrayList;
      }
      else
      {
        tool = this.OpenTool(toolName, errorContext);
        m_NameToReferencedComponent.Add(toolName, tool);
        referenceList = new ArrayList();
        m_ComponentToRefers.Add(tool, referenceList);
      }
      if (null != referenceList)
      {
        referenceList.Add(refer);
      }
      return tool;
    }

    public override string ProductVersion
    {
      get
      {
        // A system has no product version of its own; the getter returns null and the setter
        // ignores the value.
        return null;
      }
      set
      {
      }
    }

    #region ISystemInternal Members

    /// <summary>
    /// Use only to load just the attributes of a device in minimal mode.  PostLoad
    /// is not called.  All references are still relative.  This function does not
    /// support documents with file format pre-1.70.39.
    /// </summary>
    /// <param name="deviceName">The name of the device to load.</param>
    /// <param name="errorContext">The reference to the error context.</param>
    /// <returns></returns>
    IDevice ISystemInternal.LoadDeviceAttributes(string deviceName,
      IErrorContext errorContext)
    {
      // Builds the device and reads only the root element's attributes, without PostLoad; the
      // timer is disposed in the outer finally on every path.
      CodeTimer ct = new CodeTimer("ISystemInternal.LoadDeviceAttributes");
      try
      {
        IDeviceInfo info = null;
        IDevice device = null;

        // Which device?
        foreach (IDeviceInfo dev in m_Devices)
        {
          if (dev.Name == deviceName)
          {
            info = dev;
            break;
          }
        }

        // Unknown device.
        if (null == info)
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.DeviceDoesNotExist, deviceName);
        }

        // Create the unconfigured device.
        device = this.CreateDevice(info.DeviceType, info.Name);
        device.ErrorContext = errorContext;

        // The device file path.
        string filename = WorkingDirectory;
        filename = Path.Combine(filename, Path.Combine(
          deviceName, device.FileName));

        // Check for errors.
        if (!File.Exists(filename))
        {
          throw new GEException(QuataTro.Automation.ExceptionResources.FileDoesNotExist, filename);
        }

        // What we should find in the document.
        FieldInfo elementNameField = device.GetType().GetField("XmlElementName");
        string elemType = elementNameField.GetValue(device) as string;

        // Cache the protection.
        Protection protection = device.Protection as Protection;

        try
        {

          // Open the device document file for reading (rd-only).
          XmlTextReaderEx2 reader = XmlTextReaderEx2.Create(filename);

          // Read the first element.
          string firstElem = reader.FirstChild();

          // Validate the first element in the document.
          if (firstElem != elemType)
          {
            // A wrong root element is reported through the reader and the method returns null
            // instead of throwing.
            reader.ReportIncorrectClassType(firstElem, elemType, this.GetType());
            return null;
          }

          // Read the attributes of the device into memory.
          device.ImportXmlAttributes(reader);
          // Only attributes are imported; the reader is closed right after, so child elements are
          // never read.
          reader.Close();

        }
        catch (GEException ex)
        {
          if (null != device)
          {
            device.Dispose();
          }
          if (ex.ExceptionBaseText == GEExceptionResources.XmlDocVersionGreaterThanMax)
          {
            throw new GEException(QuataTro.Automation.ExceptionResources.DeviceSavedWithNewerTool, ex, deviceName);
          }
          else
            throw;
        }
        finally
        {
          // Protection is re-enabled on every exit from the read.
          protection.Enabled = true;
        }

        // Validate the device.
        if (string.Compare(device.Name, deviceName, true) != 0)
        {
          // The name of the device inside of the file does not match
          // what we wanted to open. Somebody modified the file in
          // the filesystem
          throw new GEException(QuataTro.Automation.ExceptionResources.MismatchingDeviceName, device.Name, deviceName);
        }

        // Success.
        return device;

      }

      finally
      {
        if (null != ct)
        {
          ct.Dispose();
        }
      }
    }
    #endregion ISystemInternal Members

    public void ResetReadOnlyAttribute(bool reset)
    {
      // Passing true clears the read-only flag, and false sets it.
      this.m_ReadOnly = !reset;
    }

    #region Protection/Authorization

    public ILogonSecurity UsersAndRoles
    {
      get
      {
        return m_UsersAndRoles;
      }
    }

    /// <summary>
    /// Gets the logon client.   The logon client manages authentication and authorization for both 
    /// editing and operating.
    /// </summary>
    public ILogonSecurityClient LogonClient
    {
      get
      {
        return m_LogonClient;
      }
    }
    #endregion
  }
}
