/*
 * Builds a system in the folder given on the command line: a name, customer and site, one role
 * allowed to acknowledge alarms and one user in that role. It saves all of this, then opens a
 * second instance with only the same name and folder and prints what was read back, including the
 * config files. It returns 2 on bad usage, 1 when the system cannot be opened, and 0 otherwise.
 */
using System;
using System.IO;
using QuataTro.Automation;
using QuataTro.Config;

namespace NewSystem
{
  /// <summary>
  /// Creates a system in the folder named on the command line, saves it, opens it again and
  /// prints what came back.
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      // Exactly one argument is required; any other count gives exit code 2, kept apart from the 1
      // used when opening fails.
      if (args.Length != 1)
      {
        Console.Error.WriteLine("usage: NewSystem.exe <folder>");
        return 2;
      }
      // A relative path becomes absolute against the current directory, so both instances below
      // use the same folder.
      string folder = Path.GetFullPath(args[0]);

      using (QuataTro.Config.SystemConfig.SystemConfig system = new QuataTro.Config.SystemConfig.SystemConfig())
      {
        system.Name = "Plant1";
        system.WorkingDirectory = folder;
        system.CustomerName = "Acme Power";
        system.Site = "North Station";
        ILogonSecurityRole role = system.UsersAndRoles.Roles.Add("Operators");
        role.AlarmAckResetPrivilege = true;
        ILogonSecurityUser user = system.UsersAndRoles.Users.Add("alice");
        user.RoleName = "Operators";
        ((LogonSecurity)system.UsersAndRoles).Save();
        system.Save();
      }

      // This fresh instance gets only Name and WorkingDirectory; every other value printed below
      // comes from Open.
      using (QuataTro.Config.SystemConfig.SystemConfig system = new QuataTro.Config.SystemConfig.SystemConfig())
      {
        system.Name = "Plant1";
        system.WorkingDirectory = folder;
        if (!system.Open())
        {
          Console.Error.WriteLine("Cannot open the system in " + folder);
          return 1;
        }
        Console.WriteLine("System:   " + system.Name);
        Console.WriteLine("Customer: " + system.CustomerName);
        Console.WriteLine("Site:     " + system.Site);
        foreach (ILogonSecurityRole role in system.UsersAndRoles.Roles)
        {
          Console.WriteLine("Role:     " + role.Name + (role.AlarmAckResetPrivilege ? " (acknowledges alarms)" : ""));
        }
        foreach (ILogonSecurityUser user in system.UsersAndRoles.Users)
        {
          Console.WriteLine("User:     " + user.Name + " as " + user.RoleName);
        }
        Console.WriteLine("Files:    " + string.Join(", ", system.ConfigFiles));
      }
      return 0;
    }
  }
}
