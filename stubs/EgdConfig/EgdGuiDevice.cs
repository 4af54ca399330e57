// Stand-in for the EGD configuration library's GUI device document (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// How a device shows itself to the tools: its IP address on each network.
  /// </summary>
  public class EgdGuiDevice : EgdXmlDocument, IEgdGuiDevice
  {
    private EgdIPAddressCollection m_IPAddresses = new EgdIPAddressCollection();

    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eGuiDevice; }
    }

    public IEgdIPAddressCollection IPAddresses
    {
      get { return m_IPAddresses; }
    }

    internal override void WriteContent(XmlWriter writer)
    {
      foreach (IEgdIPAddress address in m_IPAddresses)
      {
        writer.WriteStartElement("IPAddress");
        EgdXml.Attr(writer, "network", address.NetworkName);
        EgdXml.Attr(writer, "address", address.Address);
        writer.WriteEndElement();
      }
    }

    internal override void ReadContent(XmlElement root)
    {
      m_IPAddresses.Clear();
      foreach (XmlElement element in EgdXml.Children(root, "IPAddress"))
      {
        m_IPAddresses.Add(EgdXml.Str(element, "network"), EgdXml.Str(element, "address"));
      }
    }
  }
}
