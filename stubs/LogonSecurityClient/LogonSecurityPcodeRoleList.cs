// Stand-in for the role list of the run-time form of users and roles.
using System.Collections.Generic;

namespace QuataTro.Util
{
  /// <summary>
  /// The roles in their run-time form (stand-in).
  /// </summary>
  public class LogonSecurityPcodeRoleList : List<LogonSecurityPcodeRole>
  {
    public LogonSecurityPcodeRole Add(string roleName)
    {
      LogonSecurityPcodeRole role = new LogonSecurityPcodeRole(roleName);
      Add(role);
      return role;
    }
  }
}
