// Stand-in for the EGD configuration library's server settings client (temporary, main's copy
// until the EGD stand-in lands): the settings are kept in a file of this machine's user instead
// of the Windows registry.
using System;
using System.IO;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The EGD configuration server's settings (stand-in).
  /// </summary>
  public class EgdHttpClient
  {
    private string m_ServerIpAddress = "localhost";
    private string m_ServerBasePath = "";
    private int m_ServerPort;
    private int m_Timeout;
    private bool m_UseProxy;
    private string m_UserAgent;
    private string m_LastErrorMsg;

    public static string SettingsFileName
    {
      get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QuataTro"), "EgdCfgServer.xml"); }
    }

    public string ServerIpAddress
    {
      get { return m_ServerIpAddress; }
      set
      {
        m_LastErrorMsg = null;
        if (string.IsNullOrEmpty(value) || Uri.CheckHostName(value) == UriHostNameType.Unknown)
        {
          m_LastErrorMsg = "\"" + value + "\" is neither a host name nor an IP address.";
          return;
        }
        m_ServerIpAddress = value;
      }
    }

    public string ServerBasePath
    {
      get { return m_ServerBasePath; }
      set { m_ServerBasePath = value; }
    }

    public int ServerPort
    {
      get { return m_ServerPort; }
      set { m_ServerPort = value; }
    }

    public int Timeout
    {
      get { return m_Timeout; }
      set { m_Timeout = value; }
    }

    public bool UseProxy
    {
      get { return m_UseProxy; }
      set { m_UseProxy = value; }
    }

    public string UserAgent
    {
      get { return m_UserAgent; }
      set { m_UserAgent = value; }
    }

    public bool IsError()
    {
      return m_LastErrorMsg != null;
    }

    public string LastErrorMsg
    {
      get { return m_LastErrorMsg; }
    }

    public void LoadFromRegistry()
    {
      if (!File.Exists(SettingsFileName))
      {
        return;
      }
      XmlDocument document = new XmlDocument();
      document.Load(SettingsFileName);
      XmlElement settings = document.DocumentElement;
      m_ServerIpAddress = settings.GetAttribute("HostName");
      m_ServerBasePath = settings.GetAttribute("BasePath");
      m_ServerPort = XmlConvert.ToInt32(settings.GetAttribute("Port"));
      m_Timeout = XmlConvert.ToInt32(settings.GetAttribute("Timeout"));
      m_UseProxy = XmlConvert.ToBoolean(settings.GetAttribute("UseProxy"));
    }

    public void SaveToRegistry()
    {
      XmlDocument document = new XmlDocument();
      XmlElement settings = (XmlElement)document.AppendChild(document.CreateElement("EgdCfgServer"));
      settings.SetAttribute("HostName", m_ServerIpAddress);
      settings.SetAttribute("BasePath", m_ServerBasePath ?? "");
      settings.SetAttribute("Port", XmlConvert.ToString(m_ServerPort));
      settings.SetAttribute("Timeout", XmlConvert.ToString(m_Timeout));
      settings.SetAttribute("UseProxy", XmlConvert.ToString(m_UseProxy));
      Directory.CreateDirectory(Path.GetDirectoryName(SettingsFileName));
      document.Save(SettingsFileName);
    }
  }
}
