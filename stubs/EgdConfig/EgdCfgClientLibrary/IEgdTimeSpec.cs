// Stand-in for the EGD configuration client library's time stamp (EgdCfgClientLibrary).

namespace EgdCfgClientLibrary
{
  /// <summary>
  /// A configuration time: seconds and nanoseconds since 1970-01-01 UTC.
  /// </summary>
  public interface IEgdTimeSpec
  {
    uint Seconds { get; }

    uint Nanoseconds { get; }

    void SetToCurrentTime();

    /// <summary>
    /// Copies another time; null sets it to zero.
    /// </summary>
    void SetTime(IEgdTimeSpec time);
  }
}
