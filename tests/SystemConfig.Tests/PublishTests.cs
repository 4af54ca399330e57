/*
 * Checks what a save publishes: a master symbol table written into the system folder and copied
 * under the EGD configuration server root, plus how validating the EGD server settings passes them
 * to the client. WriteSymbolFiles seeds the six list files the table draws from. The test then
 * saves once to create the .tcw, reopens it, adds customer, network, role and user, and saves
 * again with and without an error context. The table is checked by substring, present for each
 * expected name and absent for the bad enumeration.
 */
using System.IO;
using QuataTro.Automation;
using QuataTro.Util;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// The master symbol table published on save, and the EGD server settings.
  /// </summary>
  public class PublishTests
  {
    private static void WriteSymbolFiles(TestSystem t)
    {
      Directory.CreateDirectory(t.Folder);
      // The alarm class names SoundReference Horn, the sound defined below, and fills every
      // colour, blink and priority attribute.
      File.WriteAllText(t.PathOf("AlarmClasses.xml"), "<AlarmClasses><AlarmClass Name=\"Trip\" AckBackgroundColor=\"1\" AckForegroundColor=\"2\""
        + " AlarmBackgroundColor=\"3\" AlarmForegroundColor=\"4\" NormalBackgroundColor=\"5\" NormalForegroundColor=\"6\" BlinkBackgroundColor=\"7\""
        + " BlinkForegroundColor=\"8\" BlinkEnabled=\"true\" Priority=\"9\" SoundReference=\"Horn\" /></AlarmClasses>");
      File.WriteAllText(t.PathOf("HmiResources.xml"), "<HmiResources><HmiResource Name=\"Boiler\" /></HmiResources>");
      // Enumeration Open has a numeric value and Stuck has x; the test expects only Open to reach
      // the table and Stuck to be reported as an error.
      File.WriteAllText(t.PathOf("FormatSpecifications.xml"), "<FormatSpecifications SdbMeasurementSystem1=\"SI\">"
        + "<FormatSpecificationSet Name=\"Main\" Description=\"Main set\"><FormatSpecification Name=\"Valve\" MeasurementSystem=\"SI\" Units=\"\""
        + " EngineeringMin=\"0\" EngineeringMax=\"1\" Precision=\"0\"><Enumeration Name=\"Open\" Value=\"1\" /><Enumeration Name=\"Stuck\" Value=\"x\" />"
        + "</FormatSpecification></FormatSpecificationSet></FormatSpecifications>");
      File.WriteAllText(t.PathOf("PlantAreas.xml"), "<PlantAreas><PlantArea Name=\"Turbine Hall\" /></PlantAreas>");
      File.WriteAllText(t.PathOf("SoundDefinitions.xml"), "<SoundDefinitions><SoundDefinition Name=\"Horn\" WaveFile=\"horn.wav\" /></SoundDefinitions>");
      File.WriteAllText(t.PathOf("AlarmStateDefinitions.xml"), "<AlarmStateDefinitions><AlarmStateDefinition Name=\"Shelved\" /></AlarmStateDefinitions>");
    }

    [Fact]
    public void SaveWritesTheMasterSymbolTable()
    {
      using (TestSystem t = new TestSystem())
      {
        WriteSymbolFiles(t);
        // The server root folder is created up front; the copy under EgdCfgServer/0 is checked at
        // the end.
        Directory.CreateDirectory(TestSystem.Variable("EGDCFG_SERVER_ROOT"));
        // Saving the fresh system writes Plant1.tcw, which the SystemConfig from t.Open() then
        // reads.
        t.System.Save();
        QuataTro.Config.SystemConfig.SystemConfig s = t.Open();
        Assert.True(s.Open());
        s.CustomerName = "Acme";
        ((QuataTro.Config.SystemConfig.NetworkList)s.Networks).Add(new QuataTro.Config.SystemConfig.Network(s, "PDH"));
        s.UsersAndRoles.Roles.Add("Operators");
        // The role is added first so the user's RoleName names a role already in the list.
        s.UsersAndRoles.Users.Add("alice").RoleName = "Operators";
        s.EgdCfgServerEnable = true;
        // With no error context the invalid enumeration value is left out silently.
        s.Save();
        ErrorContext errors = new ErrorContext();
        s.ErrorContext = errors;
        // The second save reports the bad enumeration as an Error into errors.
        s.Save();

        string table = File.ReadAllText(t.PathOf("MasterSymbolTable.xml"));
        foreach (string expected in new[] { "Acme", "PDH", "Trip", "Boiler", "Valve", "Open", "Turbine Hall", "horn.wav", "Shelved", "alice", "Operators" })
        {
          Assert.Contains(expected, table);
        }
        Assert.DoesNotContain("Stuck", table);
        Assert.Contains(errors.Reports, r => r.Type == ErrorType.Error && r.Message == QuataTro.Config.SystemConfig.SystemConfigResources.InvalidEnumerationValue);
        Assert.True(File.Exists(Path.Combine(TestSystem.Variable("EGDCFG_SERVER_ROOT"), "EgdCfgServer", "0", "MasterSymbolTable.xml")));
        // With the copy in the server root, the repository status no longer flags the table as
        // absent.
        Assert.False(s.RepositoryStatus.MasterSymboltableAbsentFromEgdCfgServer);
        s.Dispose();
      }
    }

    [Fact]
    public void ServerSettingsAreKeptOnSave()
    {
      using (TestSystem t = new TestSystem())
      {
        t.System.EgdCfgServerTimeout = t.System.EgdCfgServerTimeout + 1;
        // For the same changed timeout the call gives false when passed true and true when passed
        // false; after the false call the client's server object holds the system's timeout and
        // port.
        Assert.False(t.System.ValidateEgdServerConfg(true));
        Assert.True(t.System.ValidateEgdServerConfg(false));
        Assert.Equal(t.System.EgdCfgServerTimeout, t.System.EgdCfgClient.Server.Timeout);
        Assert.Equal(t.System.EgdCfgServerPort, t.System.EgdCfgClient.Server.ServerPort);
      }
    }
  }
}
