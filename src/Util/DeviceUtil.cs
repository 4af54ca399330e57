using System;

namespace QuataTro.Util
{
  /// <summary>
  /// DeviceUtil
  /// </summary>
  public static class DeviceUtil
  {
    public static bool MarkVIeVersionIsSupportedFilter(string version)
    {
      throw new NotImplementedException("TODO");
    }
  }
}
