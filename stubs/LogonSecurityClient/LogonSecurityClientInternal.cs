// Stand-in for the internal part of the sign-in service's client: the callback type it uses.
namespace QuataTro.Util
{
  /// <summary>
  /// Types the sign-in service's client shares with the library (stand-in).
  /// </summary>
  public class LogonSecurityClientInternal
  {
    /// <summary>
    /// Tells whether the system defines users and roles.
    /// </summary>
    public delegate bool UsersAndRolesObjectHandler();
  }
}
