// Stand-in for the EGD configuration library's system information (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using QuataTro.Automation;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The system's settings in the master symbol table: languages, customer and site, master
  /// workstation, alarm servers and networks.
  /// </summary>
  public class EgdGeSystemInfo
  {
    private List<EgdNetInfo> m_Networks = new List<EgdNetInfo>();

    public CultureInfo PrimaryLanguage { get; set; }

    public CultureInfo AlternateLangauge { get; set; }

    public string CustomerName { get; set; }

    public string SiteName { get; set; }

    public string MasterWorkstation { get; set; }

    public string MasterWorkstationPath { get; set; }

    public string PrimaryAlarmServer { get; set; }

    public string SecondaryAlarmServer { get; set; }

    public void AddNetInfo(string name, NetworkScope scope, string description, string gatewayIPAddress, string subnetMask, string media, string transport)
    {
      EgdNetInfo network = new EgdNetInfo();
      network.Name = name;
      network.Scope = scope;
      network.Description = description;
      network.GatewayIPAddress = gatewayIPAddress;
      network.SubnetMask = subnetMask;
      network.Media = media;
      network.Transport = transport;
      m_Networks.Add(network);
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("GeSystemInfo");
      EgdXml.Attr(writer, "PrimaryLanguage", PrimaryLanguage == null ? null : PrimaryLanguage.Name);
      EgdXml.Attr(writer, "AlternateLanguage", AlternateLangauge == null ? null : AlternateLangauge.Name);
      EgdXml.Attr(writer, "CustomerName", CustomerName);
      EgdXml.Attr(writer, "SiteName", SiteName);
      EgdXml.Attr(writer, "MasterWorkstation", MasterWorkstation);
      EgdXml.Attr(writer, "MasterWorkstationPath", MasterWorkstationPath);
      EgdXml.Attr(writer, "PrimaryAlarmServer", PrimaryAlarmServer);
      EgdXml.Attr(writer, "SecondaryAlarmServer", SecondaryAlarmServer);
      foreach (EgdNetInfo network in m_Networks)
      {
        network.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      string language = EgdXml.Str(element, "PrimaryLanguage");
      PrimaryLanguage = language == null ? null : new CultureInfo(language);
      language = EgdXml.Str(element, "AlternateLanguage");
      AlternateLangauge = language == null ? null : new CultureInfo(language);
      CustomerName = EgdXml.Str(element, "CustomerName");
      SiteName = EgdXml.Str(element, "SiteName");
      MasterWorkstation = EgdXml.Str(element, "MasterWorkstation");
      MasterWorkstationPath = EgdXml.Str(element, "MasterWorkstationPath");
      PrimaryAlarmServer = EgdXml.Str(element, "PrimaryAlarmServer");
      SecondaryAlarmServer = EgdXml.Str(element, "SecondaryAlarmServer");
      m_Networks.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "Network"))
      {
        m_Networks.Add(EgdNetInfo.ReadXml(child));
      }
    }
  }
}
