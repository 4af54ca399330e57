using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// Names the interface through which callers use a class.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class PrimaryInterfaceAttribute : Attribute
  {
    /// <summary>
    /// Marks the class with the interface callers use; nothing reads the interface back, so it is
    /// not kept.
    /// </summary>
    public PrimaryInterfaceAttribute(Type primaryInterface)
    {
    }
  }
}
