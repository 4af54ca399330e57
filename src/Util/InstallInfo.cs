using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace QuataTro.Util
{
  /// <summary>
  /// Where the tool's products are installed and which versions of each component type are there,
  /// as the install's versioninstalled.xml lists them.
  /// </summary>
  public static class InstallInfo
  {
    /// <summary>
    /// Tells whether an installed version may be offered.
    /// </summary>
    public delegate bool VersionIsSupportedCallbackDelegate(string version);

    /// <summary>
    /// The file of the install folder that lists the installed versions: a root element holding
    /// Component elements (attribute type, optional subType), each holding Version elements
    /// (attribute name).
    /// </summary>
    public const string VersionsFileName = "versioninstalled.xml";

    /// <summary>
    /// The folder the tool's products are installed in: the one the environment variable
    /// QUATATRO_INSTALL_DIR names, else the folder of this library.
    /// </summary>
    public static string InstallDirectory
    {
      get
      {
        string fromEnvironment = Environment.GetEnvironmentVariable("QUATATRO_INSTALL_DIR");
        return string.IsNullOrEmpty(fromEnvironment)
          ? Path.GetDirectoryName(typeof(InstallInfo).Assembly.Location)
          : fromEnvironment;
      }
    }

    /// <summary>
    /// The installed versions of the component type, whatever their sub-type.
    /// </summary>
    public static string[] Versions(string componentType)
    {
      return Versions(componentType, "", null);
    }

    /// <summary>
    /// The installed versions of the component type and sub-type ("" for every sub-type) that
    /// isSupported, when given, accepts; each version once, in the order the file lists them.
    /// </summary>
    public static string[] Versions(string componentType, string subType, InstallInfo.VersionIsSupportedCallbackDelegate isSupported)
    {
      List<string> versions = new List<string>();
      string fileName = Path.Combine(InstallDirectory, VersionsFileName);
      if (!File.Exists(fileName))
      {
        return versions.ToArray();
      }
      XmlDocument document = new XmlDocument();
      document.Load(fileName);
      foreach (XmlElement component in document.DocumentElement.SelectNodes("Component"))
      {
        if (component.GetAttribute("type") != componentType ||
          (!string.IsNullOrEmpty(subType) && component.GetAttribute("subType") != subType))
        {
          continue;
        }
        foreach (XmlElement version in component.SelectNodes("Version"))
        {
          string name = version.GetAttribute("name");
          if (name.Length > 0 && !versions.Contains(name) && (isSupported == null || isSupported(name)))
          {
            versions.Add(name);
          }
        }
      }
      return versions.ToArray();
    }

    /// <summary>
    /// The installed versions of one sub-type of the component type.
    /// </summary>
    public static string[] SubTypeVersions(string componentType, string subType)
    {
      return Versions(componentType, subType, null);
    }

    /// <summary>
    /// The folder of the EX2100ST products, one folder a product type.
    /// </summary>
    public static string EX2100STDirectory
    {
      get { return Path.Combine(InstallDirectory, "EX2100ST"); }
    }

    /// <summary>
    /// The folder of the LS2100 products.
    /// </summary>
    public static string LS2100Directory
    {
      get { return Path.Combine(InstallDirectory, "LS2100"); }
    }

    /// <summary>
    /// The folder of the power conversion products.
    /// </summary>
    public static string PowerConversionDirectory
    {
      get { return Path.Combine(InstallDirectory, "PowerConversion"); }
    }

    /// <summary>
    /// The folder of the EX2100e products.
    /// </summary>
    public static string EX2100eDirectory
    {
      get { return Path.Combine(InstallDirectory, "EX2100e"); }
    }

    /// <summary>
    /// The folder of the LS2100e products.
    /// </summary>
    public static string LS2100eDirectory
    {
      get { return Path.Combine(InstallDirectory, "LS2100e"); }
    }

    /// <summary>
    /// The folder of the MarkStat products.
    /// </summary>
    public static string MarkStatDirectory
    {
      get { return Path.Combine(InstallDirectory, "MarkStat"); }
    }
  }
}
