// Stand-in for the EGD configuration library's enumeration value (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A named value of a format specification's enumeration.
  /// </summary>
  public class EgdSymbolEnumerationValue
  {
    private EgdGeEnumInfo m_GeEnumInfo = new EgdGeEnumInfo();

    public EgdSymbolEnumerationValue(string name, int value, string description)
    {
      Name = name;
      Value = value;
      Description = description;
    }

    public string Name { get; set; }

    public int Value { get; set; }

    public string Description { get; set; }

    public EgdGeEnumInfo GeEnumInfo
    {
      get { return m_GeEnumInfo; }
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("Enumeration");
      EgdXml.Attr(writer, "Name", Name);
      EgdXml.Attr(writer, "Value", Value);
      EgdXml.Attr(writer, "Description", Description);
      EgdXml.Attr(writer, "DescriptionAlt", m_GeEnumInfo.DescriptionAlt);
      writer.WriteEndElement();
    }

    internal static EgdSymbolEnumerationValue ReadXml(XmlElement element)
    {
      EgdSymbolEnumerationValue value = new EgdSymbolEnumerationValue(EgdXml.Str(element, "Name"),
        EgdXml.Int(element, "Value"), EgdXml.Str(element, "Description"));
      value.GeEnumInfo.DescriptionAlt = EgdXml.Str(element, "DescriptionAlt");
      return value;
    }
  }
}
