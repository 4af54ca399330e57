// Stand-in for the EGD configuration library's format specification set (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A described group of format specifications, in the order added.
  /// </summary>
  public class EgdFormatSpecificationSet : IEgdFormatSpecificationSet
  {
    private List<EgdFormatSpecification> m_Specifications = new List<EgdFormatSpecification>();

    public EgdFormatSpecificationSet(string description)
    {
      Description = description;
    }

    public string Description { get; set; }

    public IEgdFormatSpecification Add(string name, string measurementSystem, string unitsDisplayString, double engineeringMin, double engineeringMax, int precision)
    {
      EgdFormatSpecification spec = new EgdFormatSpecification(name, measurementSystem, unitsDisplayString, engineeringMin, engineeringMax, precision);
      m_Specifications.Add(spec);
      return spec;
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("FormatSpecificationSet");
      EgdXml.Attr(writer, "Description", Description);
      foreach (EgdFormatSpecification spec in m_Specifications)
      {
        spec.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal static EgdFormatSpecificationSet ReadXml(XmlElement element)
    {
      EgdFormatSpecificationSet set = new EgdFormatSpecificationSet(EgdXml.Str(element, "Description"));
      foreach (XmlElement child in EgdXml.Children(element, "FormatSpecification"))
      {
        set.m_Specifications.Add(EgdFormatSpecification.ReadXml(child));
      }
      return set;
    }
  }
}
