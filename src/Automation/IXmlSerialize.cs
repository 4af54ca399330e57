namespace QuataTro.Automation
{
  /// <summary>
  /// An object that the XML document framework reads and writes: its attributes go on its own
  /// element, its parts as child elements.
  /// </summary>
  public interface IXmlSerialize
  {
    /// <summary>
    /// Reads the attributes of the element the reader stands on.
    /// </summary>
    void ImportXmlAttributes(IXmlTextReaderEx reader);

    /// <summary>
    /// Reads one child element; returns false when the element is not one of this object's.
    /// </summary>
    bool ImportXmlElement(IXmlTextReaderEx reader);

    /// <summary>
    /// Writes the attributes of this object's element.
    /// </summary>
    void ExportXmlAttributes(IXmlTextWriterEx writer);

    /// <summary>
    /// Writes the child elements of this object's element.
    /// </summary>
    void ExportXmlElements(IXmlTextWriterEx writer);
  }
}
