using System;
using System.IO;
using QuataTro.Automation;
using QuataTro.Config;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuataTro.Config.Tests
{
  public class SmokeTests
  {
    [Fact]
    public void Builds()
    {
      string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
      var sys = new QuataTro.Config.SystemConfig.SystemConfig();
      sys.Name = "Plant1";
      sys.WorkingDirectory = dir;
      ILogonSecurityRole role = sys.UsersAndRoles.Roles.Add("Operators");
      role.LiveDataModifyPrivilege = true;
      ILogonSecurityUser user = sys.UsersAndRoles.Users.Add("alice");
      user.RoleName = "Operators";
      ((LogonSecurity)sys.UsersAndRoles).Save();
      Console.WriteLine(File.ReadAllText(Path.Combine(dir, "UsersAndRoles.xml")));
      var sys2 = new QuataTro.Config.SystemConfig.SystemConfig();
      sys2.Name = "Plant1";
      sys2.WorkingDirectory = dir;
      ((LogonSecurity)sys2.UsersAndRoles).Open();
      Assert.Equal(1, sys2.UsersAndRoles.Users.Count);
    }
  }
}
