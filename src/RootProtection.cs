using QuataTro.Automation;

namespace QuataTro.Config
{
  /// <summary>
  /// The protection of a whole system.
  /// </summary>
  public class RootProtection : Protection
  {
    /// <summary>
    /// SystemConfig passes the system it protects; nothing reads it back, so it is not kept.
    /// </summary>
    public RootProtection(ISystem system)
    {
    }
  }
}
