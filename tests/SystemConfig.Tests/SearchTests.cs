/*
 * Exercises locators, text search and replace on one SystemConfig per test, held in m_Test and
 * disposed through IDisposable after each test. Find is checked for a group nested in a group and
 * for a device, a tool and a library. Search is checked across the alarm class, HMI resource,
 * format set, plant area, sound, user and diagnostic translation lists, whose file-backed lists
 * are written and opened first. Replace is checked on search results, renaming a user and a role
 * in their lists and returning an undo record of the property change.
 */
using System;
using System.IO;
using System.Linq;
using QuataTro.Automation;
using QuataTro.Config.SystemConfig;
using QuataTro.Util;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// Locating, searching and replacing in the system.
  /// </summary>
  public class SearchTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new class instance for every test, so each test gets its own TestSystem.
    /// </summary>
    private TestSystem m_Test = new TestSystem();

    public void Dispose()
    {
      m_Test.Dispose();
      // The search test points QUATATRO_INSTALL_DIR at its own folder; clearing it keeps that
      // value from reaching other tests in the same process.
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", null);
    }

    private void Write(string file, string xml)
    {
      File.WriteAllText(m_Test.PathOf(file), xml);
    }

    [Fact]
    public void FindReachesAGroupInsideAGroupADeviceAToolAndALibrary()
    {
      QuataTro.Config.SystemConfig.SystemConfig sys = m_Test.System;
      IGroup pumps = ((Group)sys.AddGroup("Area")).AddGroup("Pumps");
      sys.AddDevice(sys.GetComponentDescriptor("C1", ComponentType.Controller));
      // The device is added at system level and then moved into Pumps, which gives it the nested
      // location asserted below.
      sys.MoveDevice(sys.Devices["C1"], pumps);
      sys.AddTool(sys.GetComponentDescriptor("T1", ComponentType.ToolboxStation));
      LibraryComponentDescriptor library = (LibraryComponentDescriptor)sys.GetComponentDescriptor("L1", ComponentType.SymbolLibrary);
      library.LibraryType = ComponentType.SymbolLibrary;
      sys.AddLibrary(library);
      ILocatable device = (ILocatable)sys.Devices["C1"];

      Assert.Equal("System:Plant1/Group:Area/Group:Pumps/DeviceInfo:C1", device.Location.ToString());
      foreach (ILocatable item in new[] { pumps, device, (ILocatable)sys.Tools["T1"], (ILocatable)sys.Libraries["L1"] })
      {
        // Each object's own Location resolves back to the very same instance.
        Assert.Same(item, sys.Find(item.Location, 1));
      }
      // Pumps exists only under Area, so a path that skips Area finds nothing: the lookup follows
      // each step rather than matching the last name.
      Assert.Null(sys.Find(new Locator("System:Plant1").Add("Group:Pumps"), 1));
    }

    [Fact]
    public void SearchFindsATextAcrossTheSystemsLists()
    {
      Directory.CreateDirectory(m_Test.Folder);
      // Yields a background and a foreground colour attribute set to 0 for each of the four
      // states, eight attributes in all, e.g. AckBackgroundColor='0' AckForegroundColor='0'.
      string colours = string.Concat(new[] { "Ack", "Alarm", "Normal", "Blink" }.Select(state => " " + state + "BackgroundColor='0' " + state + "ForegroundColor='0'"));
      Write("AlarmClasses.xml", "<AlarmClasses><AlarmClass Name='PumpTrip' BlinkEnabled='false' Priority='1'" + colours + "/></AlarmClasses>");
      Write("HmiResources.xml", "<HmiResources><HmiResource Name='Hmi1' Description='pump panel'/></HmiResources>");
      Write("FormatSpecifications.xml", "<FormatSpecifications><FormatSpecificationSet Name='PumpUnits'/></FormatSpecifications>");
      Write("PlantAreas.xml", "<PlantAreas><PlantArea Name='Area1' DescriptionAlt='Pumpenhaus'/></PlantAreas>");
      Write("SoundDefinitions.xml", "<SoundDefinitions><SoundDefinition Name='PumpHorn'/></SoundDefinitions>");
      // The lists are opened only after their files are written, so they load the entries above.
      m_Test.System.AlarmClasses.Open();
      m_Test.System.HmiResources.Open();
      m_Test.System.FormatSpecificationSets.Open();
      m_Test.System.PlantAreas.Open();
      m_Test.System.SoundListContainer.Open();
      m_Test.System.UsersAndRoles.Users.Add("pumpman");
      // fireman holds no pump text and must not appear in the results.
      m_Test.System.UsersAndRoles.Users.Add("fireman");
      Environment.SetEnvironmentVariable("QUATATRO_INSTALL_DIR", m_Test.PathOf("install"));
      Directory.CreateDirectory(m_Test.PathOf("install"));
      // The same CSV is placed in the install folder and imported; message 10 contains Pump and
      // message 11 does not.
      Write("install/" + DiagnosticAlarmsHelper.DiagnosticsFileName, "Type,MessageId,English\nVPRO,10,Pump {0} tripped\nVPRO,11,Fire");
      Write("in.csv", "Type,MessageId,English\nVPRO,10,Pump {0} tripped\nVPRO,11,Fire");
      ((DiagnosticTranslationsList)m_Test.System.DiagnosticTranslations).Import(m_Test.PathOf("in.csv"), new ErrorContext());
      SearchResults results = new SearchResults();

      // Contains without MatchCase ignores case here: PumpTrip, Pumpenhaus and pumpman all match
      // pump, and Hmi1 and Area1 are found through their descriptions, not their names.
      Assert.True(m_Test.System.Search("pump", HowToSearch.Contains, SearchOptions.None, results));

      // The expected IDs are compared in order, one per list.
      Assert.Equal(new[]
      {
        "AlarmClass:PumpTrip", "HmiResource:Hmi1", "FormatSpecificationSet:PumpUnits", "PlantArea:Area1",
        "SoundDefinition:PumpHorn", "LogonSecurityUser:pumpman", "DiagnosticTranslationPerMessageId:10",
      }, results.Cast<ILocatable>().Select(found => found.LocatorID));
    }

    [Fact]
    public void ReplaceRenamesAFoundUserAndRoleInTheirLists()
    {
      ILogonSecurity users = m_Test.System.UsersAndRoles;
      users.Roles.Add("PumpCrew");
      users.Users.Add("pumpman");
      SearchResults results = new SearchResults();
      m_Test.System.Search("pump", HowToSearch.Contains, SearchOptions.None, results);
      ILocatable role = (ILocatable)users.Roles["PumpCrew"];
      // The role's own search appends to the same results; the asserts below treat results[0] as
      // the user and results[1] as the role.
      role.Search("pump", HowToSearch.Contains, SearchOptions.None, results);
      IUndoRecord undo;
      ChangeEffectLevel effect;

      // Contains replaces only the matched part of the name, so pumpman becomes fanman and the
      // undo record holds that single Name change.
      Assert.True(results[0].Replace("pump", "fan", HowToSearch.Contains, SearchOptions.None, results, out undo, out effect));
      UndoRecord_PropertyChange.ChangedValue change = ((UndoRecord_PropertyChange)undo).Changes.Single();
      Assert.Equal(new object[] { "Name", "pumpman", "fanman" }, new[] { change.PropertyName, change.OldValue, change.NewValue });
      Assert.Equal(new[] { "fanman" }, users.Users.Cast<ILogonSecurityUser>().Select(user => user.Name));

      // WholeWord fails on PumpCrew because Pump runs straight into more letters; Contains with
      // MatchCase then turns it into FanCrew.
      Assert.False(results[1].Replace("Pump", "Fan", HowToSearch.WholeWord, SearchOptions.None, results, out undo, out effect));
      Assert.True(results[1].Replace("Pump", "Fan", HowToSearch.Contains, SearchOptions.MatchCase, results, out undo, out effect));
      change = ((UndoRecord_PropertyChange)undo).Changes.Single();
      Assert.Equal(new object[] { "PumpCrew", "FanCrew" }, new[] { change.OldValue, change.NewValue });
      // The roles list is keyed by the new name afterwards: the old name gives null and the new
      // one the same object.
      Assert.Null(users.Roles["PumpCrew"]);
      Assert.Same(role, users.Roles["FanCrew"]);
    }
  }
}
