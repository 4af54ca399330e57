/*
 * Covers how a system moves HMI screen files and sound files between its local folders and the
 * master workstation's folder, and how it finds a component's plant-network address. AddMaster
 * adds network PDH and workstation WS1, gives WS1 the ThisMachine address in a GUI device
 * document, and then names it master with a path in the test folder. So "master" copies are
 * ordinary folders: OnMaster builds paths there and Local builds paths beside them. Write creates
 * a file with or without the read-only attribute. The constructor makes m_Errors the system's
 * error context, and tests assert on its counts and report texts.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using EgdCfgClientLibrary;
using GeIndsysNetworkCoe.EgdConfig;
using QuataTro.Automation;
using QuataTro.Config.Device;
using QuataTro.Config.SystemConfig;
using QuataTro.Util;
using QuataTro.WorkstationST;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// HMI screens, the system screen list and sound files kept with the master workstation
  /// and the plant-network address of a component. The master workstation WS1 is
  /// this machine (127.0.0.1 on the plant network PDH) with its master path in the test folder.
  /// </summary>
  public sealed class HmiScreenTests : IDisposable
  {
    /// <summary>
    /// WS1 gets this address, so the master counts as this machine and its files are reached
    /// through MasterWorkstationPath.
    /// </summary>
    private const string ThisMachine = "127.0.0.1";
    // A documentation address (TEST-NET-1), never one of this machine's.
    private const string OtherMachine = "192.0.2.1";

    private TestSystem m_Test = new TestSystem();
    private ErrorContext m_Errors = new ErrorContext();
    /// <summary>
    /// m_Plant is kept so a test can change the network's scope afterwards.
    /// </summary>
    private INetwork m_Plant;
    /// <summary>
    /// Each workstation added with an address takes the next producer id, starting at 1, so no two
    /// GUI device documents share an id.
    /// </summary>
    private uint m_ProducerId;

    public HmiScreenTests()
    {
      // Every report the system makes in a test lands in m_Errors from here on.
      Sys.ErrorContext = m_Errors;
    }

    public void Dispose()
    {
      m_Test.Dispose();
    }

    #region helpers

    private SystemConfig.SystemConfig Sys
    {
      get { return m_Test.System; }
    }

    private HmiSysScreenList Screens
    {
      get { return (HmiSysScreenList)Sys.HmiSysScreens; }
    }

    /// <summary>
    /// A workstation added to the system; with an address, its GUI device document in the
    /// repository gives it that address on the network named.
    /// </summary>
    private IDevice AddWorkstation(string name, string network = null, string address = null)
    {
      IDevice workstation = Sys.AddDevice(Sys.GetComponentDescriptor(name, ComponentType.Workstation));
      // Without an address, no GUI device document is written, and the plant-IP lookup has no
      // configuration to read.
      if (address != null)
      {
        EgdGuiDevice gui = new EgdGuiDevice();
        gui.Name = name;
        gui.ProducerId = ++m_ProducerId;
        gui.IPAddresses.Add(network, address);
        Sys.RepositoryReaderWriter.PutObject(gui, EgdConfigDocType.eGuiDevice, name, true);
      }
      return workstation;
    }

    private void AddMaster()
    {
      m_Plant = Sys.AddNetwork(Sys.GetComponentDescriptor("PDH", ComponentType.Network));
      AddWorkstation("WS1", "PDH", ThisMachine);
      Sys.MasterWorkstation = "WS1";
      // The master's path lies inside the test folder, so publishing and copying stay on this
      // machine.
      Sys.MasterWorkstationPath = m_Test.PathOf("Master");
    }

    private string Local(string folder, string file)
    {
      return m_Test.PathOf(folder, file);
    }

    private string OnMaster(string folder, string file)
    {
      return m_Test.PathOf("Master", folder, file);
    }

    private static void Write(string path, string text, bool readOnly = false)
    {
      Directory.CreateDirectory(Path.GetDirectoryName(path));
      File.WriteAllText(path, text);
      // Attributes are set after writing, either to ReadOnly or back to Normal.
      File.SetAttributes(path, readOnly ? FileAttributes.ReadOnly : FileAttributes.Normal);
    }

    private static bool IsReadOnly(string path)
    {
      // ReadOnly is one flag among the file attributes, so it is tested by mask.
      return (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
    }

    private void AddScreens(params string[] names)
    {
      foreach (string name in names)
      {
        Sys.HmiSysScreens.Add(name);
      }
    }

    /// <summary>
    /// The sound definitions, each "name|type|wave file", written to SoundDefinitions.xml and read.
    /// </summary>
    private void Sounds(params string[] sounds)
    {
      // Each "name|type|wave file" entry is split on '|' into the three SoundDefinition
      // attributes. Reopening the sound list then reads the new file.
      Write(m_Test.PathOf("SoundDefinitions.xml"), "<SoundDefinitions>" + string.Concat(sounds.Select(s => s.Split('|')).Select(s =>
        "<SoundDefinition Name=\"" + s[0] + "\" SoundType=\"" + s[1] + "\" WaveFile=\"" + s[2] + "\" />")) + "</SoundDefinitions>");
      Sys.SoundListContainer.Open();
    }

    private bool Reported(ErrorType type, string message)
    {
      // Both the report type and the full message must match exactly.
      return m_Errors.Reports.Any(r => r.Type == type && r.Message == message);
    }

    private static void AssertRefused(string resourceText, Action action)
    {
      GEException ex = Assert.Throws<GEException>(action);
      // The base text of the exception is compared, not its whole message.
      Assert.Equal(resourceText, ex.ExceptionBaseText);
    }

    #endregion

    [Fact]
    public void GetComponentPlantIPGivesTheAddressOnThePlantNetwork()
    {
      AddMaster();
      AddWorkstation("WS2");
      AddWorkstation("WS3", "IONet", "127.0.0.3");

      // The lookup needs a name, a GUI device document, and an address on a network of plant
      // scope. Each case below lacks one of these and is refused with its own text.
      Assert.Equal(ThisMachine, Sys.GetComponentPlantIP("WS1"));
      AssertRefused(ExceptionResources.MasterWorkstationNoDefinition, () => Sys.GetComponentPlantIP(""));
      AssertRefused(ExceptionResources.ErrorGetIPAddrNoConfig, () => Sys.GetComponentPlantIP("WS2"));
      AssertRefused(ExceptionResources.ErrorGetIPAddrNoPdh, () => Sys.GetComponentPlantIP("WS3"));
      ((Network)m_Plant).Scope = NetworkScope.Unit;
      // Once PDH's scope is Unit, it no longer counts as the plant network.
      AssertRefused(ExceptionResources.ErrorGetIPAddrNoPlantNet, () => Sys.GetComponentPlantIP("WS1"));
    }

    [Fact]
    public void PublishHmiScreenFilesWritesTheScreensToTheMaster()
    {
      AddMaster();
      AddScreens("A.scr", "B.scr", "C.scr");
      Write(Local("HmiScreens", "A.scr"), "a");
      Write(Local("HmiScreens", "B.scr"), "b", true);
      Write(OnMaster("HmiScreens", "B.scr"), "old", true);

      // A null name publishes every listed screen except those in the collection, so B's read-only
      // master copy stays unchanged and C, with no local file, is reported.
      Sys.PublishHmiScreenFiles(null, new StringCollection { "B.scr" });
      Assert.Equal("a", File.ReadAllText(OnMaster("HmiScreens", "A.scr")));
      Assert.Equal("old", File.ReadAllText(OnMaster("HmiScreens", "B.scr")));
      Assert.True(Reported(ErrorType.Error, string.Format(SystemConfigResources.HmiScreenNoFile, "C.scr")));

      // Publishing B by name replaces its read-only master copy; the one error is still the one
      // from C.
      Sys.PublishHmiScreenFiles("B.scr", null);
      Assert.Equal("b", File.ReadAllText(OnMaster("HmiScreens", "B.scr")));
      Assert.Equal(1, m_Errors.Errors);
    }

    [Fact]
    public void WithoutAMasterWorkstationNothingMovesAndThatIsReported()
    {
      AddScreens("A.scr");
      Sounds("Horn|File|horn.wav");

      // Without a master workstation, these four calls give four warnings between them and move no
      // file.
      Sys.PublishHmiScreenFiles(null, null);
      Sys.DeleteHmiScreenFile("A.scr");
      Sys.CopyHmiScreenFilesFromMaster2Local(null);
      Sys.CopySoundFilesFromMaster2Local();
      Assert.Equal(4, m_Errors.Warnings);

      // Publishing sounds reports errors for both the missing master and the missing path.
      Sys.PublishSoundDefinitions();
      Assert.True(Reported(ErrorType.Error, SystemConfigResources.MasterWorkstationNotDefined));
      Assert.True(Reported(ErrorType.Error, SystemConfigResources.MasterWorkstationPathNotDefined));
      // No local screens folder is created by any of the calls.
      Assert.False(Directory.Exists(m_Test.PathOf("HmiScreens")));
    }

    [Fact]
    public void DeleteHmiScreenFileDeletesTheMastersCopy()
    {
      AddMaster();
      Write(OnMaster("HmiScreens", "A.scr"), "a", true);

      // The master's copy is deleted though it is read-only, with no error.
      Sys.DeleteHmiScreenFile("A.scr");
      Assert.False(File.Exists(OnMaster("HmiScreens", "A.scr")));
      Assert.Equal(0, m_Errors.Errors);

      // A screen the master does not have is reported by name.
      Sys.DeleteHmiScreenFile("A.scr");
      Assert.Contains("A.scr", m_Errors.Reports.Single(r => r.Type == ErrorType.Error).Message);
    }

    [Fact]
    public void CopyHmiScreenFilesFromMaster2LocalBringsTheScreensDownReadOnly()
    {
      AddMaster();
      AddScreens("A.scr", "B.scr");
      Write(OnMaster("HmiScreens", "A.scr"), "a");
      Write(OnMaster("HmiScreens", "B.scr"), "b");
      Write(Local("HmiScreens", "B.scr"), "old");

      // A new local copy arrives read-only, while an existing writable local copy is overwritten
      // and stays writable.
      Sys.CopyHmiScreenFilesFromMaster2Local(null);
      Assert.Equal("a", File.ReadAllText(Local("HmiScreens", "A.scr")));
      Assert.True(IsReadOnly(Local("HmiScreens", "A.scr")));
      // A local copy that was writable stays writable.
      Assert.Equal("b", File.ReadAllText(Local("HmiScreens", "B.scr")));
      Assert.False(IsReadOnly(Local("HmiScreens", "B.scr")));

      Write(OnMaster("HmiScreens", "A.scr"), "a2");
      // Copying a single screen by name replaces its read-only local copy and keeps it read-only.
      Sys.CopyHmiScreenFilesFromMaster2Local("A.scr");
      Assert.Equal("a2", File.ReadAllText(Local("HmiScreens", "A.scr")));
      Assert.True(IsReadOnly(Local("HmiScreens", "A.scr")));
      Assert.Equal(0, m_Errors.Errors + m_Errors.Warnings);
    }

    [Fact]
    public void HmiScreenSynchLocal2ListUndoesTheScreenChangesSinceTheLastSave()
    {
      AddMaster();
      Write(m_Test.PathOf("Import", "A.scr"), "a");
      ((HmiSysScreen)Sys.HmiSysScreens.Add("A.scr")).SourceFile = m_Test.PathOf("Import", "A.scr");
      // The save records A, with its source file, as the state the sync later returns to.
      Screens.Save();

      Sys.HmiSysScreens.Remove("A.scr");
      AddScreens("B.scr");
      Write(Local("HmiScreens", "B.scr"), "b", true);
      Sys.PublishHmiScreenFiles("B.scr", null);
      Assert.True(File.Exists(OnMaster("HmiScreens", "B.scr")));

      // The sync removes B both locally and on the master, and brings A back from its source file,
      // read-only locally and also on the master.
      Sys.HmiScreenSynchLocal2List();
      Assert.False(File.Exists(Local("HmiScreens", "B.scr")));
      Assert.False(File.Exists(OnMaster("HmiScreens", "B.scr")));
      Assert.Equal("a", File.ReadAllText(Local("HmiScreens", "A.scr")));
      Assert.True(IsReadOnly(Local("HmiScreens", "A.scr")));
      Assert.Equal("a", File.ReadAllText(OnMaster("HmiScreens", "A.scr")));
    }

    [Fact]
    public void MasterFileExistsTellsEmptyAndReadOnlyMasterFiles()
    {
      AddMaster();
      Write(OnMaster("SoundFiles", "empty.wav"), "", true);
      Write(OnMaster("SoundFiles", "horn.wav"), "horn", true);
      bool readOnly;

      // An empty master file counts 0 and reports it as not read-only, though it was written
      // read-only. A non-empty file counts 1 and reports its attribute.
      Assert.Equal(0, Sys.MasterFileExists("empty.wav", "SoundFiles", out readOnly));
      Assert.False(readOnly);
      Assert.Equal(1, Sys.MasterFileExists("horn.wav", "SoundFiles", out readOnly));
      Assert.True(readOnly);

      // A master that cannot be reached is refused, with or without an error context.
      AddWorkstation("WS9", "PDH", OtherMachine);
      Sys.MasterWorkstation = "WS9";
      // With WS9 as master, its address is not this machine's, so the check throws whether or not
      // an error context is set.
      Sys.ErrorContext = null;
      AssertRefused(ExceptionResources.ErrorCheckMasterFile, () => Sys.MasterFileExists("horn.wav", "SoundFiles", out readOnly));
    }

    [Fact]
    public void WorkstationFileDataFillsTheSizesDatesAndStatusOfEachScreensWorkstations()
    {
      AddMaster();
      AddWorkstation("WS2");
      Sys.HmiSysScreens.AdjustWorkstationsWithHMIsList("WS1", true);
      Sys.HmiSysScreens.AdjustWorkstationsWithHMIsList("WS2", true);
      AddScreens("A.scr", "B.scr", "C.scr");
      Write(Local("HmiScreens", "A.scr"), "aaa");
      Write(Local("HmiScreens", "B.scr"), "bb");
      // A and B reach the master; C, with no local file, gives the one error counted later.
      Sys.PublishHmiScreenFiles(null, null);
      // WS1 keeps its screens in the folder of its address under the user's settings.
      string ws1Screens = Path.Combine(TestSystem.Variable("QUATATRO_SETTINGS_DIR"), "WorkstationScreens", ThisMachine);
      Write(Path.Combine(ws1Screens, "C.scr"), "c");

      IDictionary downloads = new ListDictionary();
      downloads.Add(ThisMachine, new StringCollection { OnMaster("HmiScreens", "A.scr") });
      downloads.Add(OtherMachine, new StringCollection { OnMaster("HmiScreens", "B.scr") });
      // Files are grouped by target address. The result holds one entry for the two addresses
      // asked, and this machine's file lands in WS1's folder.
      Assert.Single(Sys.DownloadHmiScreenFiles(downloads));
      Assert.Equal("aaa", File.ReadAllText(Path.Combine(ws1Screens, "A.scr")));

      // C has no local file to publish; WS2 has no address and is skipped with a warning.
      Sys.UpdateHmiSysScreenData();
      Assert.Equal(1, m_Errors.Warnings);
      Assert.Equal(1, m_Errors.Errors);
      // Three is the byte length of "aaa".
      Assert.Equal(3, Screens["A.scr"].Size_Master);
      Assert.Equal(File.GetLastWriteTime(OnMaster("HmiScreens", "A.scr")), Screens["A.scr"].Date_Master);
      // For WS1, A is on the master and downloaded, B is only on the master, and C is only in
      // WS1's folder. WS2 has no address, so its status stays Unknown.
      Assert.Equal(HmiScreenFileStatus.LocalReady, Screens.GetDeviceScreen("A.scr", "WS1").StatusCode);
      Assert.Equal(HmiScreenFileStatus.MasterThereNoLocal, Screens.GetDeviceScreen("B.scr", "WS1").StatusCode);
      Assert.Equal(HmiScreenFileStatus.LocalThereNoMaster, Screens.GetDeviceScreen("C.scr", "WS1").StatusCode);
      Assert.Equal(HmiScreenFileStatus.Unknown, Screens.GetDeviceScreen("A.scr", "WS2").StatusCode);
      IHmiScrnFile a = Screens.GetDeviceScreenList("WS1", false)["A.scr"];
      Assert.Equal("Up to Date", a.Status);
      Assert.Equal(3, a.SizeLocal);

      string error;
      // The data reads sizes and dates from the folder given: C holds one byte, and B, absent
      // there, dates as DateTime.MinValue.
      IHmiScreenFileStatusListCmmdData data = Sys.GetWorkstationFileData(ThisMachine, ws1Screens, Sys.HmiSysScreens, out error);
      Assert.Equal(1, data.FileSize("C.scr"));
      Assert.Equal(DateTime.MinValue, data.FileDate("B.scr"));
      // For an address that is not this machine, no data comes back and the error text names the
      // address.
      Assert.Null(Sys.GetWorkstationFileData(OtherMachine, ws1Screens, Sys.HmiSysScreens, out error));
      Assert.Contains(OtherMachine, error);
    }

    [Fact]
    public void ScreensAreKeptInHmiScreenFilesWithTheChangesSinceTheLastSave()
    {
      AddScreens("A.scr", "B.scr");
      ((HmiSysScreen)Screens["A.scr"]).SourceFile = @"C:\Import\A.scr";
      // A second screen with the same name is refused.
      Assert.Throws<ArgumentException>(() => Sys.HmiSysScreens.Add("A.scr"));
      Assert.True(Screens.ScreensAddedSinceSave);
      // Saving clears the added and deleted flags.
      Screens.Save();
      Assert.False(Screens.ScreensAddedSinceSave);

      // A second system on the same folder reads the saved list with each screen's source file.
      HmiSysScreenList reopened = (HmiSysScreenList)m_Test.Open().HmiSysScreens;
      reopened.Open();
      Assert.Equal(2, reopened.Count);
      Assert.Equal(@"C:\Import\A.scr", reopened.Find("A.scr").SourceFile);
      Assert.False(reopened.ScreensAddedSinceSave || reopened.ScreensDeletedSinceSave);

      reopened.Remove("A.scr");
      reopened.Add("C.scr");
      Assert.True(reopened.ScreensAddedSinceSave && reopened.ScreensDeletedSinceSave);
      Assert.Equal(new[] { "C.scr" }, reopened.GetListAddedScreens().Cast<string>());
      // The deleted list maps each removed screen to its source file.
      Assert.Equal(@"C:\Import\A.scr", reopened.GetListDeletedSceens()["A.scr"]);
      Assert.Null(reopened.Find("A.scr"));
    }

    [Fact]
    public void WorkstationsWhoseHmiIsEnabledShowEveryScreen()
    {
      // WS1 has an enabled HmiConfig, WS2 has one not enabled, and WS3 has none.
      AddWorkstation("WS1");
      AddWorkstation("WS2");
      AddWorkstation("WS3");
      XmlDocWriter.WriteToFile(new HmiConfig(null) { Enabled = true }, Local("WS1", "HmiConfig.xml"), XmlOptions.None);
      XmlDocWriter.WriteToFile(new HmiConfig(null), Local("WS2", "HmiConfig.xml"), XmlOptions.None);
      Sys.HmiSysScreens.AdjustWorkstationsWithHMIsList("WS1", true);
      AddScreens("A.scr", "B.scr");
      Screens.GetDeviceScreen("B.scr", "WS1").Use = false;
      Screens.Save();
      // The system is saved, so the reopened one reads the workstations from disk.
      Sys.Save();

      // Reopened, the workstations come from their HmiConfig.xml and B keeps WS1 unchecked.
      SystemConfig.SystemConfig system = m_Test.Open();
      Assert.True(system.Open());
      HmiSysScreenList screens = (HmiSysScreenList)system.HmiSysScreens;
      // Only WS1, whose HMI is enabled, is listed after the reopen.
      Assert.Equal(new[] { "WS1" }, screens.GetUniqueDeviceNames().Cast<string>());
      Assert.Equal(new[] { "WS1" }, screens.WorkstationsWithHMIs.Cast<string>());
      Assert.True(screens.GetDeviceScreen("A.scr", "WS1").Use);
      Assert.False(screens.GetDeviceScreen("B.scr", "WS1").Use);
      // With false, only the screens in use are listed; with true, every screen is.
      Assert.Single(screens.GetDeviceScreenList("WS1", false));
      Assert.Equal(2, screens.GetDeviceScreenList("WS1", true).Count);

      // Dropping WS1 removes its screen entries. Adding it back gives every screen to WS1 again, B
      // in use included.
      Assert.True(screens.AdjustWorkstationsWithHMIsList("WS1", false));
      Assert.Null(screens.GetDeviceScreen("A.scr", "WS1"));
      Assert.True(screens.AdjustWorkstationsWithHMIsList("WS1", true));
      Assert.True(screens.GetDeviceScreen("B.scr", "WS1").Use);
      // Deleting the device also removes it from the screen list.
      Assert.True(system.DeleteDevice("WS1"));
      Assert.Empty(screens.GetUniqueDeviceNames());
      system.Dispose();
    }

    [Fact]
    public void GetDeviceScreenListOfAWorkstationNamedLikeAScreenHoldsAllItsScreens()
    {
      AddScreens("Main", "Trend");
      Sys.HmiSysScreens.AdjustWorkstationsWithHMIsList("Main", true);
      // The workstation's list holds both screens, though one of them shares its name.
      Assert.Equal(2, Screens.GetDeviceScreenList("Main", false).Count);
    }

    [Fact]
    public void AWorkstationsScreenFileListTakesTheMasterScreenFiles()
    {
      IWorkstationDevice workstation = (IWorkstationDevice)AddWorkstation("WS1");
      Write(Local("HmiScreens", "A.scr"), "aaa");
      Write(Local("HmiScreens", "B.scr"), "b");
      HmiScrnFileList files = new HmiScrnFileList(workstation);

      // No master workstation is set, so the master files come from the local HmiScreens folder.
      Assert.True(files.GetMasterScreenFiles());
      Assert.Equal(2, files.Count);
      // The name is found without regard to case.
      IHmiScrnFile a = files["a.scr"];
      Assert.Equal(3, a.Size);
      Assert.Equal(File.GetLastWriteTime(Local("HmiScreens", "A.scr")), a.Date);
      // Setting MASTER_BUT_NO_LOCAL gives the status text shown and a needed download state of 2.
      a.SetFileStatusData(0, DateTime.MinValue, a.Size, a.Date, HmiScreenFileStatus.MASTER_BUT_NO_LOCAL, true);
      Assert.Equal("Master but no Local", a.Status);
      Assert.Equal(2, a.NeededDownloadState);

      HmiScrnFileList other = new HmiScrnFileList(workstation);
      other.Add("A.scr").Use = true;
      other.Add("B.scr");
      // The lists compare equal while only A is in use in the second list, and differ once B is in
      // use too.
      Assert.True(files.UsageEqualTo(other));
      other["B.scr"].Use = true;
      Assert.False(files.UsageEqualTo(other));

      // A search and replace renames the file.
      IUndoRecord undo;
      ChangeEffectLevel effect;
      // Replacing A by Z in a name that contains A renames the file and returns an undo record.
      // The file is still found at its own location.
      Assert.True(((ILocatable)a).Replace("A", "Z", HowToSearch.Contains, SearchOptions.None, null, out undo, out effect));
      Assert.Equal("Z.scr", a.Name);
      Assert.NotNull(undo);
      Assert.Same(a, ((ILocatable)a).Find(((ILocatable)a).Location, 2));
    }

    [Fact]
    public void PublishSoundDefinitionsUploadsTheFileSounds()
    {
      AddMaster();
      Write(m_Test.PathOf("Outside", "horn.wav"), "horn");
      Write(Local("SoundFiles", "bell.wav"), "bell");
      Write(OnMaster("SoundFiles", "bell.wav"), "old bell", true);
      // Horn is defined with a full path outside the folder, Bell by a local file name, Gone by a
      // file that exists nowhere, and Beep as a System sound.
      Sounds("Horn|File|" + m_Test.PathOf("Outside", "horn.wav"), "Bell|File|bell.wav", "Gone|File|gone.wav", "Beep|System|beep.wav");

      // Horn is first copied into the local sound folder and then onto the master. Bell's
      // read-only master copy is left as it was.
      Sys.PublishSoundDefinitions();
      Assert.Equal("horn", File.ReadAllText(Local("SoundFiles", "horn.wav")));
      Assert.Equal("horn", File.ReadAllText(OnMaster("SoundFiles", "horn.wav")));
      Assert.Equal("old bell", File.ReadAllText(OnMaster("SoundFiles", "bell.wav")));
      Assert.True(Reported(ErrorType.Error, string.Format(SystemConfigResources.EgdCfgServerPublishSoundNotFound, "gone.wav")));
      // The missing Gone file is the only error, and the System sound is not uploaded.
      Assert.Equal(1, m_Errors.Errors);
      Assert.False(File.Exists(OnMaster("SoundFiles", "beep.wav")));
    }

    [Fact]
    public void CopySoundFilesFromMaster2LocalBringsTheSoundsDown()
    {
      AddMaster();
      Write(OnMaster("SoundFiles", "horn.wav"), "horn");
      Write(OnMaster("SoundFiles", "bell.wav"), "bell");
      Write(Local("SoundFiles", "bell.wav"), "old bell", true);
      Sounds("Horn|File|horn.wav", "Bell|File|bell.wav", "Gone|File|gone.wav");

      // Horn arrives writable. Bell's read-only local copy is replaced with the master's text and
      // stays read-only. The missing Gone file is the one error.
      Sys.CopySoundFilesFromMaster2Local();
      Assert.Equal("horn", File.ReadAllText(Local("SoundFiles", "horn.wav")));
      Assert.False(IsReadOnly(Local("SoundFiles", "horn.wav")));
      Assert.Equal("bell", File.ReadAllText(Local("SoundFiles", "bell.wav")));
      Assert.True(IsReadOnly(Local("SoundFiles", "bell.wav")));
      Assert.Equal(1, m_Errors.Errors);
    }
  }
}
