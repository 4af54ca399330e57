// Stand-in for the client of the tool's sign-in service, which is not rebuilt here. It keeps what
// the library hands it: the system name it should sign in to and the users-and-roles callback.
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// The sign-in service's client (stand-in).
  /// </summary>
  public class LogonSecurityClient : ILogonSecurityClient
  {
    private LogonSecurityClientInternal.UsersAndRolesObjectHandler m_UsersAndRolesCallBack;
    private string m_DesiredSystemName;

    /// <summary>
    /// The stand-in acts on none of the four options of the service's client.
    /// </summary>
    public LogonSecurityClient(bool option1, bool option2, bool option3, bool option4)
    {
    }

    /// <summary>
    /// Asked by the service whether the system defines users and roles.
    /// </summary>
    public LogonSecurityClientInternal.UsersAndRolesObjectHandler UsersAndRolesCallBack
    {
      get { return m_UsersAndRolesCallBack; }
      set { m_UsersAndRolesCallBack = value; }
    }

    public string DesiredSystemName
    {
      get { return m_DesiredSystemName; }
      set { m_DesiredSystemName = value; }
    }
  }
}
