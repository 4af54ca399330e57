using QuataTro.Automation;

namespace QuataTro.Config
{
  /// <summary>
  /// The protection of a whole system.
  /// </summary>
  public class RootProtection : Protection
  {
    private readonly ISystem m_System;

    public RootProtection(ISystem system)
    {
      m_System = system;
    }

    /// <summary>
    /// The system protected.
    /// </summary>
    public ISystem System
    {
      get { return m_System; }
    }
  }
}
