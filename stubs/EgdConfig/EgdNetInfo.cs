// Stand-in for the EGD configuration library's network entry of the system info (GeIndsysNetworkCoe.EgdConfig).
using System;
using System.Xml;
using QuataTro.Automation;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// One network of the system.
  /// </summary>
  public class EgdNetInfo
  {
    public string Name { get; set; }

    public NetworkScope Scope { get; set; }

    public string Description { get; set; }

    public string GatewayIPAddress { get; set; }

    public string SubnetMask { get; set; }

    public string Media { get; set; }

    public string Transport { get; set; }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("Network");
      EgdXml.Attr(writer, "Name", Name);
      EgdXml.Attr(writer, "Scope", Scope.ToString());
      EgdXml.Attr(writer, "Description", Description);
      EgdXml.Attr(writer, "GatewayIPAddress", GatewayIPAddress);
      EgdXml.Attr(writer, "SubnetMask", SubnetMask);
      EgdXml.Attr(writer, "Media", Media);
      EgdXml.Attr(writer, "Transport", Transport);
      writer.WriteEndElement();
    }

    internal static EgdNetInfo ReadXml(XmlElement element)
    {
      EgdNetInfo network = new EgdNetInfo();
      network.Name = EgdXml.Str(element, "Name");
      network.Scope = (NetworkScope)Enum.Parse(typeof(NetworkScope), element.GetAttribute("Scope"));
      network.Description = EgdXml.Str(element, "Description");
      network.GatewayIPAddress = EgdXml.Str(element, "GatewayIPAddress");
      network.SubnetMask = EgdXml.Str(element, "SubnetMask");
      network.Media = EgdXml.Str(element, "Media");
      network.Transport = EgdXml.Str(element, "Transport");
      return network;
    }
  }
}
