// Stand-in for the EGD configuration library's configuration extension list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The configuration extensions of a document, in the order added.
  /// </summary>
  public class EgdConfigExtensionCollection : IEnumerable
  {
    private List<EgdConfigExtension> m_Extensions = new List<EgdConfigExtension>();

    /// <summary>
    /// Adds an empty extension; its InnerXml is then set.
    /// </summary>
    public IEgdConfigExtension Add(string xmlNamespace, string name)
    {
      EgdConfigExtension extension = new EgdConfigExtension(xmlNamespace, name);
      m_Extensions.Add(extension);
      return extension;
    }

    public IEnumerator GetEnumerator()
    {
      return m_Extensions.GetEnumerator();
    }

    internal void Clear()
    {
      m_Extensions.Clear();
    }

    internal void Add(EgdConfigExtension extension)
    {
      m_Extensions.Add(extension);
    }

    internal void WriteXml(XmlWriter writer)
    {
      foreach (EgdConfigExtension extension in m_Extensions)
      {
        extension.WriteXml(writer);
      }
    }

    internal void ReadXml(XmlElement element)
    {
      m_Extensions.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "ConfigExtension"))
      {
        m_Extensions.Add(EgdConfigExtension.ReadXml(child));
      }
    }
  }
}
