// Stand-in for a role in the run-time form of users and roles.
namespace QuataTro.Util
{
  /// <summary>
  /// A role and its privileges (stand-in).
  /// </summary>
  public class LogonSecurityPcodeRole
  {
    private string m_Name;

    public LogonSecurityPcodeRole(string name)
    {
      m_Name = name;
    }

    public string Name
    {
      get { return m_Name; }
    }

    public bool AlarmAckResetPrivilege { get; set; }

    public bool LiveDataModifyPrivilege { get; set; }

    public bool LaunchToolboxSTPrivilege { get; set; }

    public bool LiveDataForcePrivilege { get; set; }

    public bool TagOutPrivilege { get; set; }
  }
}
