using System;
using System.IO;
using QuataTro.Util;

namespace QuataTro.Config.Tests
{
  /// <summary>
  /// A system in a temporary folder of its own, deleted when the test is done.
  /// </summary>
  public sealed class TestSystem : IDisposable
  {
    private string m_Folder = Path.Combine(Path.GetTempPath(), "SystemConfigTests", Guid.NewGuid().ToString("N"));
    private QuataTro.Config.SystemConfig.SystemConfig m_System;

    /// <summary>
    /// The user's settings (toolbox values, diagram style, EGD server settings) and the EGD server
    /// stand-in's folder are kept in a folder of the test run, not in the user's own.
    /// </summary>
    static TestSystem()
    {
      string run = Path.Combine(Path.GetTempPath(), "SystemConfigTests", "settings-" + Guid.NewGuid().ToString("N"));
      Environment.SetEnvironmentVariable("QUATATRO_SETTINGS_DIR", run);
      Environment.SetEnvironmentVariable("EGDCFG_SETTINGS_FILE", Path.Combine(run, "EgdCfgServerSettings.xml"));
      Environment.SetEnvironmentVariable("EGDCFG_SERVER_ROOT", Path.Combine(run, "EgdServer"));
    }

    /// <summary>
    /// An environment variable as the test run sets it.
    /// </summary>
    public static string Variable(string name)
    {
      return Environment.GetEnvironmentVariable(name);
    }

    /// <summary>
    /// A new system, with the EGD server settings an earlier test saved forgotten.
    /// </summary>
    public TestSystem(string name = "Plant1")
    {
      File.Delete(Variable("EGDCFG_SETTINGS_FILE"));
      m_System = Open(name);
    }

    public string Folder
    {
      get { return m_Folder; }
    }

    public QuataTro.Config.SystemConfig.SystemConfig System
    {
      get { return m_System; }
    }

    /// <summary>
    /// Another SystemConfig over the same folder, not yet opened.
    /// </summary>
    public QuataTro.Config.SystemConfig.SystemConfig Open(string name = "Plant1")
    {
      QuataTro.Config.SystemConfig.SystemConfig system = new QuataTro.Config.SystemConfig.SystemConfig();
      system.Name = name;
      system.WorkingDirectory = Folder;
      return system;
    }

    public string PathOf(params string[] parts)
    {
      string path = Folder;
      foreach (string part in parts)
      {
        path = Path.Combine(path, part);
      }
      return path;
    }

    public void Dispose()
    {
      System.Dispose();
      QuataTro.Config.Symbols.Symbol.PrimaryLanguage = global::System.Globalization.CultureInfo.GetCultureInfo("en");
      QuataTro.Config.Symbols.Symbol.AlternateLanguage = null;
      FileUtils.DeleteReadonlyDirectory(Folder);
    }
  }
}
