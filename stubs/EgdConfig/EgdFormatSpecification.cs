// Stand-in for the EGD configuration library's format specification (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// How a value is shown: units, engineering range, precision and, for enumerations, its named
  /// values.
  /// </summary>
  public class EgdFormatSpecification : IEgdFormatSpecification
  {
    private List<EgdSymbolEnumerationValue> m_Enumerations = new List<EgdSymbolEnumerationValue>();

    public EgdFormatSpecification(string name, string measurementSystem, string unitsDisplayString, double engineeringMin, double engineeringMax, int precision)
    {
      Name = name;
      MeasurementSystem = measurementSystem;
      UnitsDisplayString = unitsDisplayString;
      EngineeringMin = engineeringMin;
      EngineeringMax = engineeringMax;
      Precision = precision;
    }

    public string Name { get; set; }

    public string MeasurementSystem { get; set; }

    public string UnitsDisplayString { get; set; }

    public double EngineeringMin { get; set; }

    public double EngineeringMax { get; set; }

    public int Precision { get; set; }

    public string Description { get; set; }

    public string DescriptionAlt { get; set; }

    public object AddEnumeration(string name, int value, string description)
    {
      EgdSymbolEnumerationValue enumeration = new EgdSymbolEnumerationValue(name, value, description);
      m_Enumerations.Add(enumeration);
      return enumeration;
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("FormatSpecification");
      EgdXml.Attr(writer, "Name", Name);
      EgdXml.Attr(writer, "MeasurementSystem", MeasurementSystem);
      EgdXml.Attr(writer, "UnitsDisplayString", UnitsDisplayString);
      EgdXml.Attr(writer, "EngineeringMin", EngineeringMin);
      EgdXml.Attr(writer, "EngineeringMax", EngineeringMax);
      EgdXml.Attr(writer, "Precision", Precision);
      EgdXml.Attr(writer, "Description", Description);
      EgdXml.Attr(writer, "DescriptionAlt", DescriptionAlt);
      foreach (EgdSymbolEnumerationValue enumeration in m_Enumerations)
      {
        enumeration.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal static EgdFormatSpecification ReadXml(XmlElement element)
    {
      EgdFormatSpecification spec = new EgdFormatSpecification(EgdXml.Str(element, "Name"),
        EgdXml.Str(element, "MeasurementSystem"), EgdXml.Str(element, "UnitsDisplayString"),
        EgdXml.Double(element, "EngineeringMin"), EgdXml.Double(element, "EngineeringMax"),
        EgdXml.Int(element, "Precision"));
      spec.Description = EgdXml.Str(element, "Description");
      spec.DescriptionAlt = EgdXml.Str(element, "DescriptionAlt");
      foreach (XmlElement child in EgdXml.Children(element, "Enumeration"))
      {
        spec.m_Enumerations.Add(EgdSymbolEnumerationValue.ReadXml(child));
      }
      return spec;
    }
  }
}
