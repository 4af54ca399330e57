// Stand-in for the user list of the run-time form of users and roles.
using System.Collections.Generic;

namespace QuataTro.Util
{
  /// <summary>
  /// The users in their run-time form (stand-in).
  /// </summary>
  public class LogonSecurityPcodeUserList : List<LogonSecurityPcodeUser>
  {
    public LogonSecurityPcodeUser Add(string userName)
    {
      LogonSecurityPcodeUser user = new LogonSecurityPcodeUser(userName);
      Add(user);
      return user;
    }
  }
}
