// Stand-in for the EGD configuration library's HMI resource (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// An HMI resource of the master symbol table.
  /// </summary>
  public class EgdHmiResource
  {
    private string m_Name;

    public EgdHmiResource(string name)
    {
      m_Name = name;
    }

    public string Description { get; set; }

    public string DescriptionAlt { get; set; }

    public bool IsIntrinsic { get; set; }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("HmiResource");
      EgdXml.Attr(writer, "Name", m_Name);
      EgdXml.Attr(writer, "Description", Description);
      EgdXml.Attr(writer, "DescriptionAlt", DescriptionAlt);
      EgdXml.Attr(writer, "IsIntrinsic", IsIntrinsic);
      writer.WriteEndElement();
    }

    internal static EgdHmiResource ReadXml(XmlElement element)
    {
      EgdHmiResource resource = new EgdHmiResource(EgdXml.Str(element, "Name"));
      resource.Description = EgdXml.Str(element, "Description");
      resource.DescriptionAlt = EgdXml.Str(element, "DescriptionAlt");
      resource.IsIntrinsic = EgdXml.Bool(element, "IsIntrinsic");
      return resource;
    }
  }
}
