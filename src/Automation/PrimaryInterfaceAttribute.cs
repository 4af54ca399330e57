using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// Names the interface through which callers use a class.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class PrimaryInterfaceAttribute : Attribute
  {
    private readonly Type m_PrimaryInterface;

    public PrimaryInterfaceAttribute(Type primaryInterface)
    {
      m_PrimaryInterface = primaryInterface;
    }

    /// <summary>
    /// The interface callers use.
    /// </summary>
    public Type PrimaryInterface
    {
      get { return m_PrimaryInterface; }
    }
  }
}
