using System.Text.RegularExpressions;

namespace QuataTro.Util
{
  /// <summary>
  /// Helpers about devices shared by the device kinds.
  /// </summary>
  public static class DeviceUtil
  {
    /// <summary>
    /// True for a version of the form Vnn.nn.nnX (a suffix after it allowed, case ignored), the
    /// form the installed controller versions take; any other entry is not offered.
    /// </summary>
    public static bool MarkVIeVersionIsSupportedFilter(string version)
    {
      return version != null && version.Length >= 10 &&
        Regex.IsMatch(version.Substring(0, 10).ToUpperInvariant(), @"^V\d{2}\.\d{2}\.\d{2}[A-Z]$");
    }
  }
}
