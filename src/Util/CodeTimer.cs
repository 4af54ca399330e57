using System;
using System.Diagnostics;

namespace QuataTro.Util
{
  /// <summary>
  /// Times a piece of code from its creation to its Dispose and traces the time taken.
  /// </summary>
  public class CodeTimer : IDisposable
  {
    private string m_Name;
    private Stopwatch m_Watch = Stopwatch.StartNew();

    public CodeTimer(string name)
    {
      m_Name = name;
    }

    public void Dispose()
    {
      m_Watch.Stop();
      GeTrace.WriteLine(m_Name + ": " + m_Watch.ElapsedMilliseconds + " ms");
    }
  }
}
