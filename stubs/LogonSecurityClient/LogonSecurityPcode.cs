// Stand-in for the run-time form of users and roles that the sign-in service reads, as the EGD
// master symbol table carries it.
namespace QuataTro.Util
{
  /// <summary>
  /// The users and roles of a system in their run-time form (stand-in).
  /// </summary>
  public class LogonSecurityPcode
  {
    private LogonSecurityPcodeUserList m_Users = new LogonSecurityPcodeUserList();
    private LogonSecurityPcodeRoleList m_Roles = new LogonSecurityPcodeRoleList();
    private int m_UserLogupTimoutInterval;
    private string m_SystemName;

    public LogonSecurityPcodeUserList Users
    {
      get { return m_Users; }
    }

    public LogonSecurityPcodeRoleList Roles
    {
      get { return m_Roles; }
    }

    public int UserLogupTimoutInterval
    {
      get { return m_UserLogupTimoutInterval; }
      set { m_UserLogupTimoutInterval = value; }
    }

    public string SystemName
    {
      get { return m_SystemName; }
      set { m_SystemName = value; }
    }
  }
}
