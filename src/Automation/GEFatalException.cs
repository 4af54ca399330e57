using System;

namespace QuataTro.Automation
{
  /// <summary>
  /// An error after which the tool cannot go on.
  /// </summary>
  [Serializable]
  public class GEFatalException : Exception
  {
    public GEFatalException(string message)
      : base(message)
    {
    }
  }
}
