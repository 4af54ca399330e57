// Stand-in for a user in the run-time form of users and roles.
using System.Collections.Generic;

namespace QuataTro.Util
{
  /// <summary>
  /// A user, the role's name and the HMI resources the user may use (stand-in).
  /// </summary>
  public class LogonSecurityPcodeUser
  {
    private string m_Name;
    private List<string> m_HmiResources = new List<string>();

    public LogonSecurityPcodeUser(string name)
    {
      m_Name = name;
    }

    public string Name
    {
      get { return m_Name; }
    }

    public string RoleName { get; set; }

    public ICollection<string> HmiResources
    {
      get { return m_HmiResources; }
    }
  }
}
