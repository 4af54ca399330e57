// Stand-in for the EGD configuration library's time stamp (GeIndsysNetworkCoe.EgdConfig).
using System;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A configuration time kept as seconds and nanoseconds since 1970-01-01 UTC, to the 100 ns of
  /// a DateTime.
  /// </summary>
  public class EgdTimeSpec : IEgdTimeSpec
  {
    private static DateTime m_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private uint m_Seconds;
    private uint m_Nanoseconds;

    /// <summary>
    /// Time zero.
    /// </summary>
    public EgdTimeSpec()
    {
    }

    public EgdTimeSpec(uint seconds, uint nanoseconds)
    {
      m_Seconds = seconds;
      m_Nanoseconds = nanoseconds;
    }

    /// <summary>
    /// A local time is turned into UTC; an unspecified one counts as UTC. Times before 1970, such
    /// as DateTime.MinValue for a missing file, give time zero.
    /// </summary>
    public EgdTimeSpec(DateTime time)
    {
      Set(time);
    }

    /// <summary>
    /// A copy of the time; null gives time zero.
    /// </summary>
    public EgdTimeSpec(IEgdTimeSpec time)
    {
      SetTime(time);
    }

    public uint Seconds
    {
      get { return m_Seconds; }
    }

    public uint Nanoseconds
    {
      get { return m_Nanoseconds; }
    }

    public void SetToCurrentTime()
    {
      Set(DateTime.UtcNow);
    }

    public void SetTime(IEgdTimeSpec time)
    {
      m_Seconds = time == null ? 0 : time.Seconds;
      m_Nanoseconds = time == null ? 0 : time.Nanoseconds;
    }

    /// <summary>
    /// True when both times are given and equal to the nanosecond.
    /// </summary>
    internal static bool AreEqual(IEgdTimeSpec a, IEgdTimeSpec b)
    {
      return a != null && b != null && a.Seconds == b.Seconds && a.Nanoseconds == b.Nanoseconds;
    }

    private void Set(DateTime time)
    {
      DateTime utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
      long ticks = Math.Max(0, utc.Ticks - m_Epoch.Ticks);
      m_Seconds = (uint)(ticks / TimeSpan.TicksPerSecond);
      m_Nanoseconds = (uint)(ticks % TimeSpan.TicksPerSecond * 100);
    }
  }
}
