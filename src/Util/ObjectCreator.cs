using System;

namespace QuataTro.Util
{
  /// <summary>
  /// Finds types by name in a named assembly.
  /// </summary>
  public static class ObjectCreator
  {
    /// <summary>
    /// The type of that name in that assembly; null when there is none, unless throwOnError.
    /// </summary>
    public static Type CreateType(string typeName, string assemblyName, bool throwOnError)
    {
      return Type.GetType(typeName + ", " + assemblyName, throwOnError);
    }
  }
}
