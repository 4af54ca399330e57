using System;
using System.IO;

namespace QuataTro.Util
{
  /// <summary>
  /// InstallInfo
  /// </summary>
  public static class InstallInfo
  {
    /// <summary>
    /// VersionIsSupportedCallbackDelegate
    /// </summary>
    public delegate bool VersionIsSupportedCallbackDelegate(string version);

    private static string s_InstallDirectory;

    /// <summary>
    /// The folder the tool's products are installed in: the one set here, else the one the
    /// environment variable QUATATRO_INSTALL_DIR names, else the folder of this library.
    /// </summary>
    public static string InstallDirectory
    {
      get
      {
        if (!string.IsNullOrEmpty(s_InstallDirectory))
        {
          return s_InstallDirectory;
        }
        string fromEnvironment = Environment.GetEnvironmentVariable("QUATATRO_INSTALL_DIR");
        return string.IsNullOrEmpty(fromEnvironment)
          ? Path.GetDirectoryName(typeof(InstallInfo).Assembly.Location)
          : fromEnvironment;
      }
      set { s_InstallDirectory = value; }
    }

    public static string[] Versions(string componentType)
    {
      throw new NotImplementedException("TODO");
    }

    public static string[] Versions(string componentType, string unknown, InstallInfo.VersionIsSupportedCallbackDelegate isSupported)
    {
      throw new NotImplementedException("TODO");
    }

    public static string[] SubTypeVersions(string componentType, string subType)
    {
      throw new NotImplementedException("TODO");
    }

    public static string EX2100STDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string LS2100Directory 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string PowerConversionDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string EX2100eDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string LS2100eDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
    }

    public static string MarkStatDirectory 
    {
      get { throw new NotImplementedException("TODO"); }
    }
  }
}
