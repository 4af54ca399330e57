/*
 * Xunit tests of the system-wide settings of a SystemConfig, each run on a fresh TestSystem whose
 * folder and language settings are torn down at the end of the using block. Refused values are
 * checked through the GEException that is thrown and its ExceptionBaseText, which names the rule
 * that was broken. GetPropertyModifiableInfo is used to show how one setting hides, shows or locks
 * another, and what its choice lists offer. The nested Workspace records what the system reports
 * through SetModified, so a test can tell whether an edit was noticed.
 */
using System.Globalization;
using QuataTro.Automation;
using QuataTro.DocumentView;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// The system's settings and their rules.
  /// </summary>
  public class SystemSettingsTests
  {
    /// <summary>
    /// Keeps only the last flag passed to SetModified, so a test has to reset Modified by hand
    /// between two checks.
    /// </summary>
    private class Workspace : IWorkspace
    {
      public bool Modified;

      public void SetModified(bool modified)
      {
        Modified = modified;
      }
    }

    [Fact]
    public void AnIllegalSystemNameIsRefused()
    {
      using (TestSystem t = new TestSystem())
      {
        // The colon makes the name invalid: the refusal text names the offending character, and
        // the name stays at the TestSystem default of "Plant1".
        GEException refused = Assert.Throws<GEException>(() => t.System.Name = "Plant:1");
        Assert.Equal(ExceptionResources.InvalidSystemName, refused.ExceptionBaseText);
        Assert.Contains(":", refused.Message);
        Assert.Equal("Plant1", t.System.Name);
      }
    }

    [Fact]
    public void LanguagesMustBeNeutralAndKnownToTheSdb()
    {
      using (TestSystem t = new TestSystem())
      {
        // Cultures with a region are refused for both languages, while the neutral "fr" is
        // accepted.
        Assert.Throws<GEException>(() => t.System.PrimaryLanguage = new CultureInfo("de-DE"));
        Assert.Throws<GEException>(() => t.System.AlternateLanguage = new CultureInfo("fr-FR"));
        t.System.AlternateLanguage = new CultureInfo("fr");

        // The check runs in both directions: with SDB on, "sv" is refused as an alternate
        // language, and with "sv" set, SDB cannot be turned on.
        t.System.SdbEnable = true;
        GEException refused = Assert.Throws<GEException>(() => t.System.AlternateLanguage = new CultureInfo("sv"));
        Assert.Equal(ExceptionResources.AlternateLanguageNotCompatibleWithSdb, refused.ExceptionBaseText);
        t.System.SdbEnable = false;
        t.System.AlternateLanguage = new CultureInfo("sv");
        Assert.Throws<GEException>(() => t.System.SdbEnable = true);
        t.System.AlternateLanguage = null;
      }
    }

    [Fact]
    public void EgdPortAndTimeoutMayNotBeNegative()
    {
      using (TestSystem t = new TestSystem())
      {
        // -1 is refused, but 0 is accepted for the port, so the lower bound of zero is inclusive.
        Assert.Equal(ExceptionResources.ValueNotLessThan, Assert.Throws<GEException>(() => t.System.EgdCfgServerPort = -1).ExceptionBaseText);
        Assert.Throws<GEException>(() => t.System.EgdCfgServerTimeout = -1);
        t.System.EgdCfgServerPort = 0;
        // A host name holding a space and "!" is refused as an invalid server address.
        Assert.Equal(ExceptionResources.EgdCfgServerInvalidServerAddress, Assert.Throws<GEException>(() => t.System.EgdCfgServerHostName = "no host!").ExceptionBaseText);
      }
    }

    [Fact]
    public void MasterClockTurnsBroadcastsOnAndKeepsThemOn()
    {
      using (TestSystem t = new TestSystem())
      {
        // Broadcasts are disabled first, to show that choosing MasterClock overrides a true value
        // rather than merely defaulting it.
        t.System.DisableTssBroadcasts = true;
        t.System.TssClientConfigurationOption = TssClientConfigurationOptions.MasterClock;
        Assert.False(t.System.DisableTssBroadcasts);
        Assert.Equal(Modifiable.ReadOnly, t.System.GetPropertyModifiableInfo("DisableTssBroadcasts", true).Modifiable);
        Assert.Throws<GEException>(() => t.System.DisableTssBroadcasts = true);
      }
    }

    [Fact]
    public void ProducerIdsCountUp()
    {
      using (TestSystem t = new TestSystem())
      {
        // Each call adds one to the last used id and stores the result: 5 gives 6, then 7, and
        // LastUsed ends at 7.
        t.System.LastUsedMarkVProducerId = 5;
        Assert.Equal(6u, t.System.GetNextAvailableMarkVProducerId());
        Assert.Equal(7u, t.System.GetNextAvailableMarkVProducerId());
        Assert.Equal(7u, t.System.LastUsedMarkVProducerId);
      }
    }

    [Fact]
    public void PropertyInfoFollowsTheSettings()
    {
      using (TestSystem t = new TestSystem())
      {
        // SdbHostName stays hidden until SdbEnable is set, and EgdCfgServerHostName follows
        // EgdCfgServerEnable in the same way.
        Assert.False(t.System.GetPropertyModifiableInfo("SdbHostName", true).Visible);
        t.System.SdbEnable = true;
        Assert.True(t.System.GetPropertyModifiableInfo("SdbHostName", true).Visible);

        t.System.EgdCfgServerEnable = false;
        Assert.False(t.System.GetPropertyModifiableInfo("EgdCfgServerHostName", true).Visible);
        t.System.EgdCfgServerEnable = true;
        Assert.True(t.System.GetPropertyModifiableInfo("EgdCfgServerHostName", true).Visible);

        Assert.Equal(Modifiable.Modifiable, t.System.GetPropertyModifiableInfo("CustomerName", true).Modifiable);
        Assert.Equal(Modifiable.ReadOnly, t.System.GetPropertyModifiableInfo("Name", true).Modifiable);
        // In a new system with no devices added, the only workstation choice is the empty string.
        Assert.Equal(new[] { "" }, t.System.GetPropertyModifiableInfo("MasterWorkstation", true).CustomTypeConverter.GetStandardValues());
      }
    }

    [Fact]
    public void ChoiceListsOfferTheSystemsParts()
    {
      using (TestSystem t = new TestSystem())
      {
        QuataTro.Config.SystemConfig.SystemConfig s = t.System;
        // With only a controller, SecondaryTimeSource is hidden; adding the LanIO device makes it
        // visible.
        s.AddDevice(s.GetComponentDescriptor("C1", ComponentType.Controller));
        Assert.False(s.GetPropertyModifiableInfo("SecondaryTimeSource", true).Visible);
        s.AddDevice(s.GetComponentDescriptor("L1", ComponentType.LanIO));
        // Both devices are offered as time sources, followed by an empty choice, while only the
        // controller is offered as an alarm server.
        Assert.Equal(new[] { "C1", "L1", "" }, s.GetPropertyModifiableInfo("PrimaryTimeSource", true).CustomTypeConverter.GetStandardValues());
        Assert.True(s.GetPropertyModifiableInfo("SecondaryTimeSource", true).Visible);
        Assert.Equal(new[] { "C1", "" }, s.GetPropertyModifiableInfo("PrimaryAlarmServer", true).CustomTypeConverter.GetStandardValues());

        s.UsersAndRoles.Roles.Add("Operators");
        s.UsersAndRoles.Roles.Add("Admins");
        ILogonSecurityUser user = s.UsersAndRoles.Users.Add("alice");
        // Roles are offered sorted by name, so "Admins" comes before "Operators" even though it
        // was added later.
        Assert.Equal(new[] { "Admins", "Operators" }, user.GetPropertyModifiableInfo("RoleName", true).CustomTypeConverter.GetStandardValues());

        QuataTro.Config.SystemConfig.Group group = (QuataTro.Config.SystemConfig.Group)s.AddGroup("Boilers");
        // A group's Name is Never modifiable, whereas the system's Name is ReadOnly, so the two
        // use different Modifiable values.
        Assert.Equal(Modifiable.Never, group.GetPropertyModifiableInfo("Name", true).Modifiable);
        Assert.Equal(Modifiable.Yes, group.GetPropertyModifiableInfo("Description", true).Modifiable);
      }
    }

    [Fact]
    public void AChangeMarksTheSystemModified()
    {
      using (TestSystem t = new TestSystem())
      {
        Workspace workspace = new Workspace();
        // The workspace has to be attached before the edits for SetModified to reach it.
        t.System.Workspace = workspace;
        t.System.CustomerName = "Acme";
        Assert.True(workspace.Modified);

        // With the flag cleared, the next assertion shows that a change to a role nested under
        // UsersAndRoles is also reported through the system's workspace.
        workspace.Modified = false;
        t.System.UsersAndRoles.Roles.Add("Operators").AlarmAckResetPrivilege = true;
        Assert.True(workspace.Modified);
      }
    }
  }
}
