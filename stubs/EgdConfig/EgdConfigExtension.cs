// Stand-in for the EGD configuration library's configuration extension (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Data a tool adds to a document, named by its namespace and name and kept as XML text.
  /// </summary>
  public class EgdConfigExtension : IEgdConfigExtension
  {
    private string m_XmlNamespace;
    private string m_Name;

    public EgdConfigExtension(string xmlNamespace, string name)
    {
      m_XmlNamespace = xmlNamespace;
      m_Name = name;
    }

    public string InnerXml { get; set; }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("ConfigExtension");
      EgdXml.Attr(writer, "Namespace", m_XmlNamespace);
      EgdXml.Attr(writer, "Name", m_Name);
      if (InnerXml != null)
      {
        writer.WriteString(InnerXml);
      }
      writer.WriteEndElement();
    }

    internal static EgdConfigExtension ReadXml(XmlElement element)
    {
      EgdConfigExtension extension = new EgdConfigExtension(EgdXml.Str(element, "Namespace"), EgdXml.Str(element, "Name"));
      extension.InnerXml = element.InnerText;
      return extension;
    }
  }
}
