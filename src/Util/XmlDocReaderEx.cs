using System.IO;
using System.Xml;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Reads an object from its XML document as XmlDocReader does, refusing a document written by a
  /// newer version of the tool than MaxVersion.
  /// </summary>
  public class XmlDocReaderEx
  {
    private Version m_MaxVersion;

    /// <summary>
    /// The newest document version read; null reads every version.
    /// </summary>
    public Version MaxVersion
    {
      get { return m_MaxVersion; }
      set { m_MaxVersion = value; }
    }

    /// <summary>
    /// Reads the file into the object and returns it; null when the file is missing or its root
    /// element is not the object's. A newer document throws
    /// GEExceptionResources.XmlDocVersionGreaterThanMax.
    /// </summary>
    public object ReadAndParseFile(string fileName, IErrorContext errorContext, object xmlSerializable)
    {
      if (!File.Exists(fileName))
      {
        return null;
      }
      XmlDocument document = new XmlDocument();
      document.Load(fileName);
      XmlTextReaderEx2 reader = new XmlTextReaderEx2(document, errorContext);
      if (m_MaxVersion != null && reader.DocVersion != null)
      {
        Version docVersion = Version.Parse(reader.DocVersion);
        if (docVersion > m_MaxVersion)
        {
          throw new GEException(GEExceptionResources.XmlDocVersionGreaterThanMax, docVersion, m_MaxVersion);
        }
      }
      return XmlDocReader.Read(reader, (IXmlSerialize)xmlSerializable);
    }

    /// <summary>
    /// Reads the file into the object, refusing a document newer than this tool.
    /// </summary>
    public static object ReadFile(string fileName, IErrorContext errorContext, object xmlSerializable, Version maxVersion)
    {
      XmlDocReaderEx reader = new XmlDocReaderEx();
      reader.MaxVersion = maxVersion ?? XmlDocWriterEx.ConfigToolVersion;
      return reader.ReadAndParseFile(fileName, errorContext, xmlSerializable);
    }
  }
}
