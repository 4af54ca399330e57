using System.IO;
using System.Xml;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Reads an object from the XML document it was written to by XmlDocWriter.
  /// </summary>
  public static class XmlDocReader
  {
    /// <summary>
    /// Reads the file into the object and returns it; null when the file is missing or its root
    /// element is not the object's.
    /// </summary>
    public static object ReadFile(string fileName, IErrorContext errorContext, object xmlSerializable)
    {
      if (!File.Exists(fileName))
      {
        return null;
      }
      XmlDocument document = new XmlDocument();
      document.Load(fileName);
      return Read(new XmlTextReaderEx2(document, errorContext), (IXmlSerialize)xmlSerializable);
    }

    /// <summary>
    /// Reads a document held in a string into the object.
    /// </summary>
    public static void ReadString(string xml, IErrorContext errorContext, IXmlSerialize xmlSerializable)
    {
      XmlDocument document = new XmlDocument();
      document.LoadXml(xml);
      Read(new XmlTextReaderEx2(document, errorContext), xmlSerializable);
    }

    /// <summary>
    /// Moves the reader to the root element and reads it into the object; null when the root
    /// element is not the object's.
    /// </summary>
    internal static object Read(XmlTextReaderEx2 reader, IXmlSerialize xmlSerializable)
    {
      string expected = XmlTextWriterEx.ElementNameOf(xmlSerializable);
      string root = reader.FirstChild();
      if (root != expected)
      {
        reader.ReportIncorrectClassType(root, expected, xmlSerializable.GetType());
        return null;
      }
      reader.Import(xmlSerializable);
      reader.Close();
      return xmlSerializable;
    }
  }
}
