using System;

namespace QuataTro.Util
{
  /// <summary>
  /// Marks a class that is kept as its own XML document file.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class XmlFileAbleAttribute : Attribute
  {
  }
}
