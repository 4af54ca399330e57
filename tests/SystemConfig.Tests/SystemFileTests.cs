/*
 * Round-trips a system through its .tcw: one SystemConfig sets customer, site, language, SDB, EGD,
 * master workstation and alarm server values, builds a nested group, a network and a role, and
 * saves. A second SystemConfig for the same folder opens the file and the values are read back.
 * The second test shows Open refusing a file whose DocVersion is above what the reader accepts.
 */
using System.Globalization;
using System.IO;
using QuataTro.Automation;
using QuataTro.Util;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// A system saved and opened again.
  /// </summary>
  public class SystemFileTests
  {
    [Fact]
    public void ASavedSystemComesBackWithItsSettingsAndFiles()
    {
      using (TestSystem t = new TestSystem())
      {
        QuataTro.Config.SystemConfig.SystemConfig s = t.System;
        s.CustomerName = "Acme";
        s.Site = "North";
        s.PrimaryLanguage = new CultureInfo("de");
        s.AlternateLanguage = new CultureInfo("fr");
        s.SdbEnable = true;
        s.SdbHostName = "sdbhost";
        s.TssConfigOption = TssConfigOptions.Selective;
        s.SiteTimeSource1 = "ntp1";
        s.EgdCfgServerEnable = false;
        s.EgdCfgServerHostName = "egdhost";
        s.EgdCfgServerPort = 8080;
        s.MasterWorkstation = "WS1";
        s.MasterWorkstationPath = @"D:\Master";
        s.PrimaryAlarmServer = "C1";
        s.SecondaryAlarmServer = "C2";
        s.LastUsedMarkVProducerId = 17;
        ((QuataTro.Config.SystemConfig.Group)s.AddGroup("Boilers")).AddGroup("Feed");
        s.AddNetwork(s.GetComponentDescriptor("PDH", ComponentType.Network));
        s.UsersAndRoles.Roles.Add("Operators");
        ((LogonSecurity)s.UsersAndRoles).Save();
        // HmiResources.xml is written before Save so the reopened system finds Boiler among its
        // HMI resources.
        File.WriteAllText(t.PathOf("HmiResources.xml"),
          "<HmiResources><HmiResource Name=\"Boiler\" Description=\"Boiler screens\" /></HmiResources>");
        s.Save();

        // The static Symbol languages are cleared so the reopened system starts with none set from
        // the first one.
        QuataTro.Config.Symbols.Symbol.PrimaryLanguage = null;
        QuataTro.Config.Symbols.Symbol.AlternateLanguage = null;
        QuataTro.Config.SystemConfig.SystemConfig r = t.Open();
        Assert.True(r.Open());
        // A second Open on an already opened system returns false.
        Assert.False(r.Open());
        Assert.Equal("Acme", r.CustomerName);
        Assert.Equal("North", r.Site);
        Assert.Equal("de", r.PrimaryLanguage.Name);
        Assert.Equal("fr", r.AlternateLanguage.Name);
        Assert.True(r.SdbEnable);
        Assert.Equal("sdbhost", r.SdbHostName);
        Assert.Equal(TssConfigOptions.Selective, r.TssConfigOption);
        Assert.Equal("ntp1", r.SiteTimeSource1);
        Assert.Equal("egdhost", r.EgdCfgServerHostName);
        Assert.Equal(8080, r.EgdCfgServerPort);
        Assert.Equal("WS1", r.MasterWorkstation);
        Assert.Equal(@"D:\Master", r.MasterWorkstationPath);
        Assert.Equal("C2", r.SecondaryAlarmServer);
        // LastUsedMarkVProducerId is unsigned, hence 17u.
        Assert.Equal(17u, r.LastUsedMarkVProducerId);
        // Groups are found by a backslash path that starts with the system name.
        Assert.NotNull(r.FindGroup(@"Plant1\Boilers\Feed"));
        // A network added through AddNetwork comes back with Plant scope.
        Assert.Equal(NetworkScope.Plant, ((QuataTro.Config.SystemConfig.NetworkList)r.Networks)["PDH"].Scope);
        Assert.NotNull(r.UsersAndRoles.Roles["Operators"]);
        Assert.True(r.HmiResources.Contains("Boiler"));
        Assert.Contains("Plant1.tcw", r.ConfigFiles);
        Assert.Contains(LogonSecurity.FileName, r.ConfigFiles);
        r.Dispose();
      }
    }

    [Fact]
    public void AFileOfANewerToolIsRefused()
    {
      using (TestSystem t = new TestSystem())
      {
        Directory.CreateDirectory(t.Folder);
        // DocVersion 99.0 is above the version the reader accepts, while the other tests write
        // 1.0.
        File.WriteAllText(t.PathOf("Plant1.tcw"), "<SystemConfig DocVersion=\"99.0\"><System name=\"Plant1\"><Protection /></System></SystemConfig>");
        GEException refused = Assert.Throws<GEException>(() => t.System.Open());
        Assert.Equal(ExceptionResources.SystemSavedWithNewerTool, refused.ExceptionBaseText);
        // The outer exception carries the newer-tool message and wraps the XML version check's own
        // exception.
        Assert.Equal(GEExceptionResources.XmlDocVersionGreaterThanMax, ((GEException)refused.InnerException).ExceptionBaseText);
      }
    }
  }
}
