using System.Diagnostics;

namespace QuataTro.Util
{
  /// <summary>
  /// The library's trace output, switched by the "GeTrace" trace switch of the application's
  /// configuration.
  /// </summary>
  public static class GeTrace
  {
    private static TraceSwitch m_Switch = new TraceSwitch("GeTrace", "Configuration tool trace", "Warning");

    public static bool TraceError
    {
      get { return m_Switch.TraceError; }
    }

    public static bool TraceWarning
    {
      get { return m_Switch.TraceWarning; }
    }

    public static void WriteLine(string message)
    {
      Trace.WriteLine(message, "GeTrace");
    }

    public static void WriteLineIf(bool condition, string message)
    {
      if (condition)
      {
        WriteLine(message);
      }
    }
  }
}
