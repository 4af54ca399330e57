// Stand-in for the EGD configuration library's HMI resource list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The HMI resources of a master symbol table, in the order added.
  /// </summary>
  public class EgdHmiResources : IEgdHmiResources
  {
    private List<EgdHmiResource> m_Resources = new List<EgdHmiResource>();

    public void Add(EgdHmiResource resource)
    {
      m_Resources.Add(resource);
    }

    /// <summary>
    /// Replaces the resources with those of the source.
    /// </summary>
    public void Copy(IEgdHmiResources source)
    {
      m_Resources.Clear();
      foreach (EgdHmiResource resource in source)
      {
        m_Resources.Add(resource);
      }
    }

    public IEnumerator GetEnumerator()
    {
      return m_Resources.GetEnumerator();
    }

    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement("HmiResources");
      foreach (EgdHmiResource resource in m_Resources)
      {
        resource.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    internal void ReadXml(XmlElement element)
    {
      m_Resources.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "HmiResource"))
      {
        m_Resources.Add(EgdHmiResource.ReadXml(child));
      }
    }
  }
}
