/*
 * Exercises a system's EGD document repository, both on its own and against a configuration server
 * kept as folders on disk. The constructor captures the old values of the two environment
 * variables, points them into a fresh temporary folder, and only then builds the TestSystem, so
 * the system reads the new values. WithDevices saves the system, writes the given documents where
 * the repository keeps them, lists the devices in the .tcw, and reopens. Doc builds documents
 * whose configuration times differ by their seconds argument, which is what the put and compare
 * checks rest on. Dispose deletes the folder and restores the variables.
 */
using System;
using System.IO;
using System.Linq;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.Automation;
using QuataTro.Config.SystemConfig;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// The local EGD repository, through the system, with the configuration server
  /// stand-in (a folder named by EGDCFG_SERVER_ROOT) and its settings file (EGDCFG_SETTINGS_FILE).
  /// </summary>
  public sealed class EgdRepositoryTests : IDisposable
  {
    /// <summary>
    /// Field initializers run before the constructor changes these variables, so Dispose can put
    /// the earlier values back, null included.
    /// </summary>
    private string m_OldSettings = TestSystem.Variable(EgdHttpClient.SettingsFileVariable);
    private string m_OldRoot = TestSystem.Variable(EgdCfgClient.ServerRootVariable);
    /// <summary>
    /// The GUID makes each test instance's folder distinct, so leftovers of one test never reach
    /// another.
    /// </summary>
    private string m_Folder = Path.Combine(Path.GetTempPath(), "SystemConfigTests", Guid.NewGuid().ToString("N"));
    private string m_ServerRoot;
    private TestSystem m_Test;

    /// <summary>
    /// The settings file and the server's root folder are set before the system reads them.
    /// </summary>
    public EgdRepositoryTests()
    {
      m_ServerRoot = Path.Combine(m_Folder, "server");
      Directory.CreateDirectory(m_ServerRoot);
      // The settings file need not exist yet; the settings test creates it through Save.
      Environment.SetEnvironmentVariable(EgdHttpClient.SettingsFileVariable, Path.Combine(m_Folder, "EgdSettings.xml"));
      Environment.SetEnvironmentVariable(EgdCfgClient.ServerRootVariable, m_ServerRoot);
      m_Test = new TestSystem();
    }

    public void Dispose()
    {
      m_Test.Dispose();
      // The recursive delete removes the server folders and the settings file together.
      Directory.Delete(m_Folder, true);
      Environment.SetEnvironmentVariable(EgdHttpClient.SettingsFileVariable, m_OldSettings);
      Environment.SetEnvironmentVariable(EgdCfgClient.ServerRootVariable, m_OldRoot);
    }

    /// <summary>
    /// The test system saved with the devices listed in its .tcw and the documents in the devices'
    /// folders, opened again.
    /// </summary>
    private SystemConfig.SystemConfig WithDevices(bool serverEnabled, string[] devices, params EgdXmlDocument[] documents)
    {
      // The save writes the .tcw, which is edited below, and stores the server flag the reopened
      // system starts with.
      m_Test.System.EgdCfgServerEnable = serverEnabled;
      m_Test.System.Save();
      EgdDocumentAccessor accessor = new EgdDocumentAccessor(true);
      foreach (EgdXmlDocument document in documents)
      {
        // The path is asked of the current repository, so each file lands where the reopened
        // system will look for it.
        accessor.WriteToFile(document, Repository(m_Test.System).GetDocumentFilePath(document.DocType, document.Name));
      }
      string tcw = m_Test.PathOf("Plant1.tcw");
      // Each device becomes a WorkstationEgd DeviceInfo element, inserted just before the closing
      // System tag.
      string list = string.Concat(devices.Select(name => "<DeviceInfo name=\"" + name + "\" type=\"WorkstationEgd\" />"));
      File.WriteAllText(tcw, File.ReadAllText(tcw).Replace("</System>", list + "</System>"));
      return Reopen();
    }

    private SystemConfig.SystemConfig Reopen()
    {
      SystemConfig.SystemConfig system = m_Test.Open();
      // A failed open stops the test here, before any repository call.
      Assert.True(system.Open());
      return system;
    }

    private static EgdCfgRepositoryReaderWriter Repository(SystemConfig.SystemConfig system)
    {
      return (EgdCfgRepositoryReaderWriter)system.RepositoryReaderWriter;
    }

    private static T Doc<T>(string name, uint producerId, int second) where T : EgdXmlDocument, new()
    {
      T doc = new T();
      doc.Name = name;
      doc.ProducerId = producerId;
      // The configuration time is a fixed UTC instant plus the given seconds, so a larger second
      // means a later document.
      doc.ConfigTime.SetTime(new EgdTimeSpec(new DateTime(2024, 1, 1, 0, 0, second, DateTimeKind.Utc)));
      return doc;
    }

    [Fact]
    public void LocalRepositoryKeepsEachDevicesDocuments()
    {
      // With the server disabled, only the local repository is used.
      SystemConfig.SystemConfig system = WithDevices(false, new[] { "Ctrl1", "Ctrl2" });
      EgdCfgRepositoryReaderWriter repository = Repository(system);
      EgdGuiDevice gui = Doc<EgdGuiDevice>("Ctrl1", 11, 1);
      gui.IPAddresses.Add("PDH", "10.0.0.11");
      repository.PutObject(gui, EgdConfigDocType.eGuiDevice, "Ctrl1", true);
      repository.PutObject(Doc<EgdSymbolTable>("Ctrl1", 11, 2), EgdConfigDocType.eSymbolTable, "Ctrl1", true);
      repository.PutObject(Doc<EgdProducedData>("Ctrl2", 22, 3), EgdConfigDocType.eProducedData, "Ctrl2", true);
      // Putting without overwrite leaves the symbol table stored at second 2 in place.
      repository.PutObject(Doc<EgdSymbolTable>("Ctrl1", 11, 9), EgdConfigDocType.eSymbolTable, "Ctrl1", false);

      // Read back through a system opened afresh, so the summary is built from the files; the
      // symbol table put without overwrite left the first one.
      system.Dispose();
      system = Reopen();
      repository = Repository(system);
      IStandardEgdXmlDocument symbols = system.RepositoryReader.GetObject(EgdConfigDocType.eSymbolTable, "Ctrl1", true);
      Assert.Equal(11u, symbols.ProducerId);
      Assert.Equal(new EgdTimeSpec(new DateTime(2024, 1, 1, 0, 0, 2, DateTimeKind.Utc)).Seconds, symbols.ConfigTime.Seconds);
      // Documents can also be fetched by producer id, 11 here.
      IEgdGuiDevice guiBack = (IEgdGuiDevice)repository.GetObject(EgdConfigDocType.eGuiDevice, 11u, true);
      Assert.Equal("10.0.0.11", guiBack.IPAddresses.Cast<IEgdIPAddress>().Single().Address);
      // The summary is fetched under the key "0". It holds one node per device, and Ctrl1 has its
      // GUI device and its symbol table.
      IEgdConfigurationSummary summary = (IEgdConfigurationSummary)repository.GetObject(EgdConfigDocType.eConfigSummary, "0", true);
      Assert.Equal(2, summary.NodeSummaries.Count);
      Assert.Equal(2, summary.NodeSummaries["Ctrl1"].Documents.Count);

      // A put is needed only when the time differs from the stored one or the device lacks the
      // document, as Ctrl2 lacks a symbol table.
      Assert.False(repository.PutObjectRequired("Ctrl1", EgdConfigDocType.eSymbolTable, symbols.ConfigTime));
      Assert.True(repository.PutObjectRequired("Ctrl1", EgdConfigDocType.eSymbolTable, new EgdTimeSpec(DateTime.UtcNow)));
      Assert.True(repository.PutObjectRequired("Ctrl2", EgdConfigDocType.eSymbolTable, symbols.ConfigTime));

      // Deleting by producer id removes the file and also updates the summary object fetched
      // before, so that object is kept current rather than rebuilt.
      Assert.True(repository.DeleteDocument(EgdConfigDocType.eSymbolTable, 11u));
      Assert.False(File.Exists(m_Test.PathOf("Ctrl1", "SymbolTable.xml")));
      Assert.True(File.Exists(m_Test.PathOf("Ctrl1", "GuiDevice.xml")));
      Assert.False(summary.NodeSummaries["Ctrl1"].Documents.Contains(EgdConfigDocType.eSymbolTable));

      // After the rename, Unit2 holds Ctrl2's produced data with the same time, so no new put is
      // needed.
      IEgdTimeSpec producedTime = summary.NodeSummaries["Ctrl2"].Documents[EgdConfigDocType.eProducedData].CfgTime;
      repository.RenameDevice("Ctrl2", "Unit2");
      Assert.False(repository.PutObjectRequired("Unit2", EgdConfigDocType.eProducedData, producedTime));

      // Deleting the device removes its files and its summary node, and nothing is found under the
      // old name.
      Assert.True(system.RepositoryReaderWriter.DeleteDevice("Ctrl1"));
      Assert.False(File.Exists(m_Test.PathOf("Ctrl1", "GuiDevice.xml")));
      Assert.Null(summary.NodeSummaries["Ctrl1"]);
      Assert.Null(system.RepositoryReader.GetObject(EgdConfigDocType.eGuiDevice, "Ctrl1", true));
      // The path is computed even for a deleted device; a profile is kept as EGDProfile.xml.
      Assert.Equal(m_Test.PathOf("Ctrl1", "EGDProfile.xml"), repository.GetDocumentFilePath(EgdConfigDocType.eProfile, "Ctrl1"));
      system.Dispose();

      // A master symbol table that cannot be read is refused each time it is asked for.
      File.WriteAllText(m_Test.PathOf("MasterSymbolTable.xml"), "<MasterSymbolTable");
      // The master file written above is cut off before its first tag closes.
      system = Reopen();
      Assert.Null(Repository(system).GetObject(EgdConfigDocType.eMasterSymbolTable, 0u, true));
      Assert.Null(Repository(system).GetObject(EgdConfigDocType.eMasterSymbolTable, 0u, true));
      system.Dispose();
    }

    [Fact]
    public void EqualizeMakesTheServerHoldWhatTheLocalRepositoryHolds()
    {
      // With the server enabled, the status and comparison calls below reach the server folders.
      SystemConfig.SystemConfig system = WithDevices(true, new[] { "Ctrl1", "Ctrl2" });
      EgdCfgRepositoryReaderWriter repository = Repository(system);
      repository.PutObject(Doc<EgdSymbolTable>("Ctrl1", 11, 1), EgdConfigDocType.eSymbolTable, "Ctrl1", true);
      EgdProfile profile = Doc<EgdProfile>("Ctrl2", 22, 2);
      profile.Properties["EgdClass"] = "2";
      repository.PutObject(Doc<EgdProducedData>("Ctrl2", 22, 2), EgdConfigDocType.eProducedData, "Ctrl2", true);
      repository.PutObject(profile, EgdConfigDocType.eProfile, "Ctrl2", true);
      // The server holds a node the system lacks and an older symbol table of Ctrl1.
      EgdCfgClient client = (EgdCfgClient)system.EgdCfgClient;
      // The client stores on the server by producer id, 99 and 11, bypassing the local repository.
      client.PutObject(Doc<EgdSymbolTable>("Old", 99, 5), EgdConfigDocType.eSymbolTable, 99, true);
      client.PutObject(Doc<EgdSymbolTable>("Ctrl1", 11, 0), EgdConfigDocType.eSymbolTable, 11, true);
      // LastErrorMsg is the assertion message, so a failed put shows why.
      Assert.False(client.IsError(), client.LastErrorMsg);

      Assert.Equal(CfgRepositoryEquality.Different, system.RepositoryStatus.RepositoryEqualsCfgServer);
      EgdNodeDiff[] diffs;
      // There are three differences: node Old is on the server only, Ctrl1's symbol table is older
      // on the server, and Ctrl2 is local only, which shows as an empty server name.
      Assert.True(repository.CompareRepositories(out diffs, client));
      Assert.Equal(3, diffs.Length);
      Assert.False(diffs.Single(diff => diff.ServerDocName == "Old").HasAtLeastOneLocalDoc);
      Assert.Equal(string.Empty, diffs.Single(diff => diff.LocalDocName == "Ctrl2").ServerDocName);

      // Equalizing removes the server-only node 99; a reopened system then finds both sides the
      // same.
      Assert.True(repository.EqualizeEgdCfgServer(null));
      Assert.False(Directory.Exists(Path.Combine(m_ServerRoot, "EgdCfgServer", "99")));
      using (SystemConfig.SystemConfig reopened = Reopen())
      {
        Assert.Equal(CfgRepositoryEquality.Same, reopened.RepositoryStatus.RepositoryEqualsCfgServer);
      }

      // A node the server cannot store makes the equalization fail. A local node with no
      // documents left, which the server lacks, deletes nothing there.
      Directory.Delete(Path.Combine(m_ServerRoot, "EgdCfgServer", "11"), true);
      // Ctrl1 loses its last local document, and its server node is already gone.
      Assert.True(repository.DeleteDocument(EgdConfigDocType.eSymbolTable, "Ctrl1"));
      Directory.Delete(Path.Combine(m_ServerRoot, "EgdCfgServer", "22"), true);
      // A file named 22 takes the place of Ctrl2's server folder, so storing Ctrl2 fails.
      File.WriteAllText(Path.Combine(m_ServerRoot, "EgdCfgServer", "22"), "");
      Assert.False(repository.EqualizeEgdCfgServer(null));
      // The master symbol table is still written under node 0, though the equalization as a whole
      // fails.
      Assert.True(File.Exists(Path.Combine(m_ServerRoot, "EgdCfgServer", "0", "MasterSymbolTable.xml")));
      system.Dispose();
    }

    [Fact]
    public void PublishingPutsTheMasterSymbolTableAndAllDocumentsOnTheServer()
    {
      // Users and roles are added before WithDevices saves, so the master symbol table built from
      // the system carries them.
      m_Test.System.UsersAndRoles.Roles.Add("Operators");
      m_Test.System.UsersAndRoles.Users.Add("alice").RoleName = "Operators";
      SystemConfig.SystemConfig system = WithDevices(false, new[] { "Ctrl1" }, Doc<EgdGuiDevice>("Ctrl1", 11, 1));
      // The server is enabled only after the reopen, so the system starts without server traffic.
      system.EgdCfgServerEnable = true;
      EgdCfgRepositoryReaderWriter repository = Repository(system);
      EgdCfgClient client = (EgdCfgClient)system.EgdCfgClient;
      client.PutObject(Doc<EgdSymbolTable>("Old", 99, 5), EgdConfigDocType.eSymbolTable, 99, true);
      // The server holds only node 99 and no master symbol table yet.
      Assert.True(system.RepositoryStatus.MasterSymboltableAbsentFromEgdCfgServer);

      // Publishing with true stores the master symbol table as producer 0, with the user's role,
      // and drops node 99, which the system lacks.
      Assert.True(repository.PutAllDocumentsToCfgServer(null, true), repository.LastErrorMsg);
      EgdMasterSymbolTable master = (EgdMasterSymbolTable)client.GetObject(EgdConfigDocType.eMasterSymbolTable, 0);
      Assert.Equal("Operators", master.UsersAndRoles.Users.Single().RoleName);
      Assert.False(Directory.Exists(Path.Combine(m_ServerRoot, "EgdCfgServer", "99")));
      using (SystemConfig.SystemConfig reopened = Reopen())
      {
        // The flag is set again on the reopened system before its status is read.
        reopened.EgdCfgServerEnable = true;
        Assert.False(reopened.RepositoryStatus.MasterSymboltableAbsentFromEgdCfgServer);
        Assert.Equal(CfgRepositoryEquality.Same, reopened.RepositoryStatus.RepositoryEqualsCfgServer);
      }
      system.Dispose();
    }

    [Fact]
    public void UnreachableServerIsReportedAndRetriedWhenTheHandlerAsks()
    {
      // With the server root gone, every server call fails.
      Directory.Delete(m_ServerRoot);
      SystemConfig.SystemConfig system = WithDevices(false, new[] { "Ctrl1" }, Doc<EgdGuiDevice>("Ctrl1", 11, 1));
      system.EgdCfgServerEnable = true;
      EgdCfgRepositoryReaderWriter repository = Repository(system);
      int failures = 0;
      // The handler asks for a retry only after the first failure: failure 1 sets Retry to true
      // and failure 2 sets it to false, so exactly two attempts are made.
      repository.ConnectionToEgdCfgServerFailed += (sender, e) =>
      {
        failures++;
        e.Retry = failures < 2;
      };

      Assert.Null(repository.GetServerSummary(true));
      Assert.Equal(2, failures);
      // After the failed attempts, equality with the server is Unknown rather than Different.
      Assert.Equal(CfgRepositoryEquality.Unknown, system.RepositoryStatus.RepositoryEqualsCfgServer);
      Assert.False(repository.EqualizeEgdCfgServer(null));
      Assert.False(repository.PutAllDocumentsToCfgServer(null, true));
      system.Dispose();
    }

    [Fact]
    public void ServerSettingsAreKeptInTheUsersSettingsFile()
    {
      SystemConfig.SystemConfig system = m_Test.System;
      system.EgdCfgServerHostName = "cfghost";
      system.EgdCfgServerPort = 8080;
      // The validation is false until Save has written the host and port, and true after.
      Assert.False(system.ValidateEgdServerConfg(true));
      system.Save();
      Assert.True(system.ValidateEgdServerConfg(true));
      // A new SystemConfig built with no arguments reads the host and port back from the settings
      // file.
      using (SystemConfig.SystemConfig other = new SystemConfig.SystemConfig())
      {
        Assert.Equal("cfghost", other.EgdCfgServerHostName);
        Assert.Equal(8080, other.EgdCfgServerPort);
      }
    }
  }
}
