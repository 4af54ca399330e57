using System;
using System.IO;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Settings of this machine's user, kept as an XML document named after the settings' class in
  /// the user's settings folder.
  /// </summary>
  public class SettingsObject
  {
    /// <summary>
    /// The folder of this machine's user where the tool keeps its settings: the one the
    /// environment variable QUATATRO_SETTINGS_DIR names, else QuataTro in the user's application
    /// data.
    /// </summary>
    public static string SettingsFolder
    {
      get
      {
        string fromEnvironment = Environment.GetEnvironmentVariable("QUATATRO_SETTINGS_DIR");
        return string.IsNullOrEmpty(fromEnvironment)
          ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuataTro")
          : fromEnvironment;
      }
    }

    /// <summary>
    /// The file these settings are kept in.
    /// </summary>
    public string SettingsFileName
    {
      get { return Path.Combine(SettingsFolder, GetType().Name + ".xml"); }
    }

    /// <summary>
    /// Reads the settings kept last; nothing changes when none are kept yet.
    /// </summary>
    public void Load()
    {
      XmlDocReader.ReadFile(SettingsFileName, null, this);
    }

    /// <summary>
    /// Keeps the settings.
    /// </summary>
    public void Save()
    {
      Directory.CreateDirectory(SettingsFolder);
      XmlDocWriter.WriteToFile((IXmlSerialize)this, SettingsFileName, XmlOptions.None);
    }
  }
}
