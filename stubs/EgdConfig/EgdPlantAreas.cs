// Stand-in for the EGD configuration library's plant area list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The plant areas of the system, by name.
  /// </summary>
  public class EgdPlantAreas
  {
    private List<string> m_Areas = new List<string>();

    /// <summary>
    /// Replaces the areas with the given ones; null leaves none.
    /// </summary>
    public void Create(string[] areas)
    {
      m_Areas.Clear();
      if (areas != null)
      {
        m_Areas.AddRange(areas);
      }
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("PlantAreas");
      foreach (string area in m_Areas)
      {
        writer.WriteStartElement("PlantArea");
        EgdXml.Attr(writer, "Name", area);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      m_Areas.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "PlantArea"))
      {
        m_Areas.Add(EgdXml.Str(child, "Name"));
      }
    }
  }
}
