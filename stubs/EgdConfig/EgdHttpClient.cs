// Stand-in for the EGD configuration library's server connection settings (GeIndsysNetworkCoe.EgdConfig).
//
// The settings the real client keeps in the Windows registry are kept in an XML file of this
// machine's user: the file the environment variable EGDCFG_SETTINGS_FILE names, else
// <ApplicationData>/EgdConfig/EgdCfgServerSettings.xml (Environment.SpecialFolder.ApplicationData).
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Where the EGD configuration server is and how to talk to it. A bad server address is refused
  /// and kept as the last error.
  /// </summary>
  public class EgdHttpClient : HasLastConfigErrorBase
  {
    public const string SettingsFileVariable = "EGDCFG_SETTINGS_FILE";

    private string m_ServerIpAddress = "localhost";

    public EgdHttpClient()
    {
      ServerBasePath = "/EgdCfgServer";
      Timeout = 30;
    }

    /// <summary>
    /// The server's host name or IP address; empty for none. A value that is neither is refused:
    /// the address stays as it was and IsError tells why.
    /// </summary>
    public string ServerIpAddress
    {
      get { return m_ServerIpAddress; }
      set
      {
        ClearLastError();
        IPAddress address;
        if (!string.IsNullOrEmpty(value) && !IPAddress.TryParse(value, out address)
            && Uri.CheckHostName(value) != UriHostNameType.Dns)
        {
          SetLastError(ConfigStatusCode.eCfgServGeneralError, string.Format(EgdConfigResources.ServerAddressInvalid, value));
          return;
        }
        m_ServerIpAddress = value;
      }
    }

    /// <summary>
    /// The server's base path, the repository's folder below the server's root.
    /// </summary>
    public string ServerBasePath { get; set; }

    /// <summary>
    /// The server's port; 0 for the default.
    /// </summary>
    public int ServerPort { get; set; }

    /// <summary>
    /// How long to wait for the server, in seconds.
    /// </summary>
    public int Timeout { get; set; }

    public bool UseProxy { get; set; }

    public string UserAgent { get; set; }

    /// <summary>
    /// The settings file: the one EGDCFG_SETTINGS_FILE names, else EgdConfig/EgdCfgServerSettings.xml
    /// in the user's application data.
    /// </summary>
    public static string SettingsFilePath
    {
      get
      {
        string path = Environment.GetEnvironmentVariable(SettingsFileVariable);
        if (string.IsNullOrEmpty(path))
        {
          path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EgdConfig"),
                              "EgdCfgServerSettings.xml");
        }
        return path;
      }
    }

    /// <summary>
    /// Reads the server settings from the settings file; without a file the settings stay as they
    /// are.
    /// </summary>
    public void LoadFromRegistry()
    {
      ClearLastError();
      string path = SettingsFilePath;
      if (!File.Exists(path))
      {
        return;
      }
      try
      {
        XmlDocument xml = new XmlDocument();
        xml.Load(path);
        XmlElement root = xml.DocumentElement;
        if (root.HasAttribute("ServerIpAddress"))
        {
          m_ServerIpAddress = root.GetAttribute("ServerIpAddress");
        }
        if (root.HasAttribute("ServerBasePath"))
        {
          ServerBasePath = root.GetAttribute("ServerBasePath");
        }
        if (root.HasAttribute("ServerPort"))
        {
          ServerPort = EgdXml.Int(root, "ServerPort");
        }
        if (root.HasAttribute("Timeout"))
        {
          Timeout = EgdXml.Int(root, "Timeout");
        }
        if (root.HasAttribute("UseProxy"))
        {
          UseProxy = EgdXml.Bool(root, "UseProxy");
        }
      }
      catch (Exception ex)
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, string.Format(EgdConfigResources.SettingsReadError, path, ex.Message));
      }
    }

    /// <summary>
    /// Writes the server settings to the settings file, making its folder when missing.
    /// </summary>
    public void SaveToRegistry()
    {
      ClearLastError();
      string path = SettingsFilePath;
      try
      {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
        using (XmlWriter writer = EgdXml.CreateWriter(path))
        {
          writer.WriteStartElement("EgdCfgServerSettings");
          EgdXml.Attr(writer, "ServerIpAddress", m_ServerIpAddress);
          EgdXml.Attr(writer, "ServerBasePath", ServerBasePath);
          EgdXml.Attr(writer, "ServerPort", ServerPort);
          EgdXml.Attr(writer, "Timeout", Timeout);
          EgdXml.Attr(writer, "UseProxy", UseProxy);
          writer.WriteEndElement();
        }
      }
      catch (Exception ex)
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, string.Format(EgdConfigResources.SettingsWriteError, path, ex.Message));
      }
    }
  }
}
