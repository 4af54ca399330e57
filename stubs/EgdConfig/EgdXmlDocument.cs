// Stand-in for the EGD configuration library's document base (GeIndsysNetworkCoe.EgdConfig).
using System;
using System.Globalization;
using System.Xml;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// An EGD configuration document. It is kept as an XML file whose root element, named after the
  /// class, carries the header (producer id, node name, config time) and holds the content.
  /// </summary>
  public abstract class EgdXmlDocument : IStandardEgdXmlDocument
  {
    private EgdTimeSpec m_ConfigTime = new EgdTimeSpec();

    public uint ProducerId { get; set; }

    /// <summary>
    /// Name of the node (device, or the system for its master symbol table); the server's summary
    /// names its nodes after it.
    /// </summary>
    public string Name { get; set; }

    public IEgdTimeSpec ConfigTime
    {
      get { return m_ConfigTime; }
    }

    public abstract EgdConfigDocType DocType { get; }

    internal string ElementName
    {
      get { return GetType().Name; }
    }

    /// <summary>
    /// An empty document of the type; null for the summaries, which are not kept as files.
    /// </summary>
    internal static EgdXmlDocument Create(EgdConfigDocType docType)
    {
      switch (docType)
      {
        case EgdConfigDocType.eSymbolTable:
          return new EgdSymbolTable();
        case EgdConfigDocType.eProducedData:
          return new EgdProducedData();
        case EgdConfigDocType.eConsumedData:
          return new EgdConsumedData();
        case EgdConfigDocType.eProfile:
          return new EgdProfile();
        case EgdConfigDocType.eGuiDevice:
          return new EgdGuiDevice();
        case EgdConfigDocType.eGeSymbolTable:
          return new GeSymbolTable();
        case EgdConfigDocType.eMasterSymbolTable:
          return new EgdMasterSymbolTable();
        default:
          return null;
      }
    }

    /// <summary>
    /// Writes the document's root element with its header and content.
    /// </summary>
    internal void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement(ElementName);
      EgdXml.Attr(writer, "producerId", ProducerId);
      EgdXml.Attr(writer, "name", Name);
      EgdXml.Attr(writer, "configSeconds", m_ConfigTime.Seconds);
      EgdXml.Attr(writer, "configNanoseconds", m_ConfigTime.Nanoseconds);
      WriteContent(writer);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Reads the header from the root element's attributes; the producer id and both parts of the
    /// config time must be there.
    /// </summary>
    internal void ReadHeader(Func<string, string> attribute)
    {
      ProducerId = ParseRequired(attribute, "producerId");
      Name = attribute("name");
      m_ConfigTime.SetTime(new EgdTimeSpec(ParseRequired(attribute, "configSeconds"),
                                           ParseRequired(attribute, "configNanoseconds")));
    }

    /// <summary>
    /// Writes the content elements inside the root element.
    /// </summary>
    internal virtual void WriteContent(XmlWriter writer)
    {
    }

    /// <summary>
    /// Reads the content from the root element, replacing what the document held.
    /// </summary>
    internal virtual void ReadContent(XmlElement root)
    {
    }

    private static uint ParseRequired(Func<string, string> attribute, string name)
    {
      string text = attribute(name);
      if (text == null)
      {
        throw new FormatException(string.Format(EgdConfigResources.DocumentHeaderIncomplete, name));
      }
      return uint.Parse(text, NumberStyles.None, CultureInfo.InvariantCulture);
    }
  }
}
