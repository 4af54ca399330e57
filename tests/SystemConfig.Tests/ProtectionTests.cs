/*
 * Writes a Plant1 .tcw whose System element carries different Protection contents, opens it
 * through a fresh SystemConfig from the TestSystem, and checks which edits are let through. Before
 * each rewrite the previous SystemConfig is disposed, and after it t.Open() and system.Open() run
 * again so the new Protection element is the one read.
 */
using System;
using System.IO;
using QuataTro.Automation;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// The system's protection governs what may be changed.
  /// </summary>
  public class ProtectionTests
  {
    /// <summary>
    /// A .tcw of the system Plant1 whose System element holds the given inner XML.
    /// </summary>
    private static void WriteTcw(TestSystem t, string systemElementContent)
    {
      Directory.CreateDirectory(t.Folder);
      File.WriteAllText(t.PathOf("Plant1.tcw"),
        "<SystemConfig DocVersion=\"1.0\"><System name=\"Plant1\">" + systemElementContent + "</System></SystemConfig>");
    }

    private static string GuardOf(AccessRight right)
    {
      // The attribute is named after the enum value, e.g. Write="...", and holds a well-formed
      // base64 string of 32 bytes, unlike the non-base64 text that ATcwWithoutProtectionIsRefused
      // expects to be refused.
      return "<Protection " + right + "=\"" + Convert.ToBase64String(new byte[32]) + "\" />";
    }

    [Fact]
    public void WithPasswordsClearedEveryChangeIsAllowed()
    {
      using (TestSystem t = new TestSystem())
      {
        // An empty Protection element guards no right, so adding a group or role and setting a
        // property all succeed.
        WriteTcw(t, "<Protection />");
        QuataTro.Config.SystemConfig.SystemConfig system = t.Open();
        Assert.True(system.Open());
        Assert.NotNull(system.AddGroup("Boilers"));
        Assert.NotNull(system.UsersAndRoles.Roles.Add("Operators"));
        system.CustomerName = "Acme";
        system.Dispose();
      }
    }

    [Fact]
    public void AGuardedRightIsRefused()
    {
      using (TestSystem t = new TestSystem())
      {
        WriteTcw(t, GuardOf(AccessRight.xImplementation));
        QuataTro.Config.SystemConfig.SystemConfig system = t.Open();
        Assert.True(system.Open());
        Assert.False(system.CanAccess(AccessRight.xImplementation, true));
        // Guarding xImplementation blocks adding a group, which returns null rather than throwing,
        // while adding a role still works.
        Assert.Null(system.AddGroup("Boilers"));
        Assert.NotNull(system.UsersAndRoles.Roles.Add("Operators"));
        system.Dispose();

        WriteTcw(t, GuardOf(AccessRight.FullWrite));
        system = t.Open();
        system.Open();
        // A FullWrite guard is what blocks adding a role.
        Assert.Null(system.UsersAndRoles.Roles.Add("Operators"));
        system.Dispose();

        WriteTcw(t, GuardOf(AccessRight.Write));
        system = t.Open();
        system.Open();
        // Under a Write guard a property setter throws rather than ignoring the change.
        Assert.Equal(ExceptionResources.PropertyNotModifiable, Assert.Throws<GEException>(() => system.CustomerName = "Acme").ExceptionBaseText);
        system.Dispose();
      }
    }

    [Fact]
    public void ATcwWithoutProtectionIsRefused()
    {
      using (TestSystem t = new TestSystem())
      {
        WriteTcw(t, "");
        QuataTro.Config.SystemConfig.SystemConfig system = t.Open();
        // A System element with no Protection child at all is refused on Open, with the
        // corrupt-passwords message.
        Assert.Equal(ExceptionResources.ProtectionCorruptPasswords, Assert.Throws<GEException>(() => system.Open()).ExceptionBaseText);
        system.Dispose();

        WriteTcw(t, "<Protection Write=\"not a hash\" />");
        system = t.Open();
        // A Protection value that is not base64 also makes Open throw.
        Assert.Throws<GEException>(() => system.Open());
        system.Dispose();
      }
    }
  }
}
