/*
 * Xunit tests of the logon security reached through a fresh TestSystem's UsersAndRoles. They cover
 * name uniqueness and renaming of roles and users, the dependency between privileges, the logon
 * timeout range, and HMI resources kept both as a list and as a comma string. Further tests check
 * that Validate reports a user's missing role, that a save and reopen gives back equal data, and
 * what the logon client is told. The interfaces are cast to LogonSecurity, LogonSecurityUserList
 * and LogonSecurityHmiResourceList where a test needs an indexer, Find, Validate, Save or
 * FileName.
 */
using System.IO;
using System.Linq;
using QuataTro.Automation;
using QuataTro.Util;
using Xunit;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// The users and roles of a system.
  /// </summary>
  public class UsersAndRolesTests
  {
    [Fact]
    public void RolesAndUsersAreAddedRenamedAndRemoved()
    {
      using (TestSystem t = new TestSystem())
      {
        ILogonSecurity security = t.System.UsersAndRoles;
        ILogonSecurityRole role = security.Roles.Add("Operators");
        ILogonSecurityUser user = security.Users.Add("alice");
        // Name checks ignore case, so "OPERATORS" clashes with "Operators", and "Alice" with
        // "alice".
        Assert.Equal(ExceptionResources.NameInUse, Assert.Throws<GEException>(() => security.Roles.Add("OPERATORS")).ExceptionBaseText);
        Assert.Throws<GEException>(() => security.Users.Add("Alice"));

        role.Name = "Supervisors";
        user.Name = "bob";
        // A rename re-keys the entry: the old name finds nothing, and lookups by the new name
        // match in any case.
        Assert.Null(security.Roles["Operators"]);
        Assert.Same(role, security.Roles["supervisors"]);
        Assert.Same(user, ((LogonSecurityUserList)security.Users)["BOB"]);
        // Find, given the user's Location and the index of its last element, returns the same user
        // object.
        Assert.Same(user, ((LogonSecurity)security).Find(user.Location, user.Location.Count - 1));

        // A rename to a name another role or user has is refused and keeps the old entry.
        security.Roles.Add("Guests");
        security.Users.Add("carol");
        // A rename clash is caught even when the case differs, and the refused entry stays
        // reachable under its earlier name.
        Assert.Equal(ExceptionResources.NameInUse, Assert.Throws<GEException>(() => role.Name = "guests").ExceptionBaseText);
        Assert.Equal(ExceptionResources.NameInUse, Assert.Throws<GEException>(() => user.Name = "Carol").ExceptionBaseText);
        Assert.Same(role, security.Roles["Supervisors"]);
        Assert.Same(user, ((LogonSecurityUserList)security.Users)["bob"]);

        // Entries can be removed either by name or by the object itself.
        security.Roles.Remove("Guests");
        security.Users.Remove("carol");
        security.Roles.Remove("Supervisors");
        security.Users.Remove(user);
        Assert.Empty(security.Roles);
        Assert.Empty(security.Users);
      }
    }

    [Fact]
    public void ForceNeedsModify()
    {
      using (TestSystem t = new TestSystem())
      {
        ILogonSecurityRole role = t.System.UsersAndRoles.Roles.Add("Operators");
        // Force cannot be set while Modify is off, and turning Modify off afterwards clears Force
        // again.
        GEException refused = Assert.Throws<GEException>(() => role.LiveDataForcePrivilege = true);
        Assert.Equal(ExceptionResources.PropertyNotModifiable, refused.ExceptionBaseText);

        role.LiveDataModifyPrivilege = true;
        role.LiveDataForcePrivilege = true;
        role.LiveDataModifyPrivilege = false;
        Assert.False(role.LiveDataForcePrivilege);
      }
    }

    [Fact]
    public void LogonTimeoutIsKeptWithinItsRange()
    {
      using (TestSystem t = new TestSystem())
      {
        ILogonSecurity security = t.System.UsersAndRoles;
        // 35791 is the largest accepted value; 35792 and -1 are both refused and leave 35791 in
        // place.
        security.UserLogupTimoutInterval = 35791;
        Assert.Throws<GEException>(() => security.UserLogupTimoutInterval = 35792);
        Assert.Throws<GEException>(() => security.UserLogupTimoutInterval = -1);
        Assert.Equal(35791, security.UserLogupTimoutInterval);
      }
    }

    [Fact]
    public void HmiResourcesAreAListAndACommaList()
    {
      using (TestSystem t = new TestSystem())
      {
        ILogonSecurityUser user = t.System.UsersAndRoles.Users.Add("alice");
        // The spaces after the commas are trimmed, so the list holds "Boiler" and "Turbine".
        user.HmiResourceCommaSepList = "Boiler, Turbine";
        Assert.Equal(new[] { "Boiler", "Turbine" }, user.HmiResources.ToArray());

        user.HmiResources.Add("Fuel");
        // Removing "boiler" takes out "Boiler", so matching ignores case; the comma string is
        // rebuilt in list order with no spaces.
        user.HmiResources.Remove("boiler");
        Assert.Equal("Turbine,Fuel", user.HmiResourceCommaSepList);

        // A listed name gives the system's resource of that name.
        Directory.CreateDirectory(t.Folder);
        File.WriteAllText(t.PathOf("HmiResources.xml"), "<HmiResources><HmiResource Name=\"Turbine\" /></HmiResources>");
        t.System.HmiResources.Open();
        // Once the system's resources are opened, the user's list gives the resource that goes by
        // the listed name.
        Assert.Equal("Turbine", ((LogonSecurityHmiResourceList)user.HmiResources)["Turbine"].Name);
      }
    }

    [Fact]
    public void ValidateReportsAUserWhoseRoleIsMissing()
    {
      using (TestSystem t = new TestSystem())
      {
        LogonSecurity security = (LogonSecurity)t.System.UsersAndRoles;
        security.Roles.Add("Operators");
        security.Users.Add("alice").RoleName = "Operators";
        // Bob names a role that does not exist, while Alice's role does, so exactly one error is
        // expected.
        security.Users.Add("bob").RoleName = "Ghosts";

        IErrorContext errors = new ErrorContext();
        // Validate returns false and adds one report to the context it is given, and that report
        // names the user at fault.
        Assert.False(security.Validate(ref errors));
        Assert.Equal(1, errors.Errors);
        Assert.Contains("bob", ((ErrorContext)errors).Reports[0].Message);
      }
    }

    [Fact]
    public void UsersAndRolesComeBackWithTheSystemWithoutPlainNames()
    {
      using (TestSystem t = new TestSystem())
      {
        LogonSecurity security = (LogonSecurity)t.System.UsersAndRoles;
        ILogonSecurityRole role = security.Roles.Add("Operators");
        role.LiveDataModifyPrivilege = true;
        role.TagOutPrivilege = true;
        ILogonSecurityUser user = security.Users.Add("alice");
        user.RoleName = "Operators";
        user.HmiResourceCommaSepList = "Boiler,Turbine";
        t.System.UsersAndRoles.UserLogupTimoutInterval = 42;
        // The users and roles are saved as well as the system, and then the file written under
        // LogonSecurity.FileName is checked for the user and role names.
        security.Save();
        t.System.Save();

        string file = File.ReadAllText(t.PathOf(LogonSecurity.FileName));
        Assert.DoesNotContain("alice", file);
        Assert.DoesNotContain("Operators", file);

        // Open gives a second SystemConfig over the same folder, and its own Open must succeed
        // before the reloaded data can be read.
        QuataTro.Config.SystemConfig.SystemConfig again = t.Open();
        Assert.True(again.Open());
        ILogonSecurity read = again.UsersAndRoles;
        Assert.Equal(42, read.UserLogupTimoutInterval);
        ILogonSecurityRole readRole = read.Roles["Operators"];
        Assert.True(readRole.LiveDataModifyPrivilege && readRole.TagOutPrivilege && !readRole.AlarmAckResetPrivilege);
        ILogonSecurityUser readUser = ((LogonSecurityUserList)read.Users)["alice"];
        // The reloaded user's Role is the very role object that was reloaded, so the link is
        // rebuilt by role name.
        Assert.Same(readRole, readUser.Role);
        Assert.Equal("Boiler,Turbine", readUser.HmiResourceCommaSepList);
        // TestSystem disposes only its own System, so this second instance is disposed here.
        again.Dispose();
      }
    }

    [Fact]
    public void LogonClientIsToldWhetherUsersExist()
    {
      using (TestSystem t = new TestSystem())
      {
        // The client asks for the system's name, and its callback returns false until a user
        // exists.
        LogonSecurityClient client = (LogonSecurityClient)t.System.LogonClient;
        Assert.Equal("Plant1", client.DesiredSystemName);
        Assert.False(client.UsersAndRolesCallBack());
        t.System.UsersAndRoles.Users.Add("alice");
        Assert.True(client.UsersAndRolesCallBack());
      }
    }
  }
}
