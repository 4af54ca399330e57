// Stand-in for the EGD configuration library's document file access (GeIndsysNetworkCoe.EgdConfig).
using System;
using System.IO;
using System.Xml;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Reads and writes EGD configuration documents as XML files. A failure returns null or writes
  /// nothing and is kept as the last error.
  /// </summary>
  public class EgdDocumentAccessor : HasLastConfigErrorBase
  {
    /// <param name="keepLastError">Failures are kept as the last error rather than thrown; this
    /// stand-in always works that way.</param>
    public EgdDocumentAccessor(bool keepLastError)
    {
    }

    public new void ClearLastError()
    {
      base.ClearLastError();
    }

    /// <summary>
    /// Reads only the header of a document (producer id, name, config time) from the root element.
    /// </summary>
    /// <param name="validate">True refuses a file whose root element is not the document type's.</param>
    public IStandardEgdXmlDocument LoadHeader(EgdConfigDocType docType, string fileName, bool validate)
    {
      ClearLastError();
      EgdXmlDocument document = EgdXmlDocument.Create(docType);
      try
      {
        using (XmlReader reader = XmlReader.Create(fileName))
        {
          reader.MoveToContent();
          if (!CheckRoot(reader.LocalName, document, fileName, validate))
          {
            return null;
          }
          document.ReadHeader(reader.GetAttribute);
        }
        return document;
      }
      catch (Exception ex)
      {
        SetLastError(ConfigStatusCode.eCfgReposGeneralError, string.Format(EgdConfigResources.DocumentReadError, fileName, ex.Message));
        return null;
      }
    }

    /// <summary>
    /// Reads a whole document into the given one.
    /// </summary>
    /// <param name="validate">True refuses a file whose root element is not the document's.</param>
    public void LoadDocument(IStandardEgdXmlDocument document, string fileName, bool validate)
    {
      ClearLastError();
      try
      {
        EgdXmlDocument egdDocument = (EgdXmlDocument)document;
        XmlDocument xml = new XmlDocument();
        xml.Load(fileName);
        XmlElement root = xml.DocumentElement;
        if (CheckRoot(root.Name, egdDocument, fileName, validate))
        {
          egdDocument.ReadHeader(delegate(string name) { return EgdXml.Str(root, name); });
          egdDocument.ReadContent(root);
        }
      }
      catch (Exception ex)
      {
        SetLastError(ConfigStatusCode.eCfgReposGeneralError, string.Format(EgdConfigResources.DocumentReadError, fileName, ex.Message));
      }
    }

    public IStandardEgdXmlDocument LoadGuiDevice(string fileName)
    {
      return Load(EgdConfigDocType.eGuiDevice, fileName);
    }

    public IStandardEgdXmlDocument LoadProducedData(string fileName)
    {
      return Load(EgdConfigDocType.eProducedData, fileName);
    }

    public IStandardEgdXmlDocument LoadSymbolTable(string fileName)
    {
      return Load(EgdConfigDocType.eSymbolTable, fileName);
    }

    public IStandardEgdXmlDocument LoadGeSymbolTable(string fileName)
    {
      return Load(EgdConfigDocType.eGeSymbolTable, fileName);
    }

    public IStandardEgdXmlDocument LoadConsumedData(string fileName)
    {
      return Load(EgdConfigDocType.eConsumedData, fileName);
    }

    public IStandardEgdXmlDocument LoadProfile(string fileName)
    {
      return Load(EgdConfigDocType.eProfile, fileName);
    }

    /// <summary>
    /// Reads a whole document of the type; null when it cannot be read.
    /// </summary>
    internal IStandardEgdXmlDocument Load(EgdConfigDocType docType, string fileName)
    {
      EgdXmlDocument document = EgdXmlDocument.Create(docType);
      LoadDocument(document, fileName, true);
      return IsError() ? null : document;
    }

    /// <summary>
    /// Writes the document to the file, replacing it; the file's folder is made when missing.
    /// </summary>
    public void WriteToFile(IStandardEgdXmlDocument document, string fileName)
    {
      ClearLastError();
      try
      {
        EgdXmlDocument egdDocument = (EgdXmlDocument)document;
        string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
        Directory.CreateDirectory(folder);
        using (XmlWriter writer = EgdXml.CreateWriter(fileName))
        {
          writer.WriteStartDocument();
          egdDocument.WriteXml(writer);
          writer.WriteEndDocument();
        }
      }
      catch (Exception ex)
      {
        SetLastError(ConfigStatusCode.eCfgReposGeneralError, string.Format(EgdConfigResources.DocumentWriteError, fileName, ex.Message));
      }
    }

    private bool CheckRoot(string rootName, EgdXmlDocument document, string fileName, bool validate)
    {
      if (validate && rootName != document.ElementName)
      {
        SetLastError(ConfigStatusCode.eCfgReposGeneralError,
                     string.Format(EgdConfigResources.DocumentOfOtherType, fileName, rootName, document.ElementName));
        return false;
      }
      return true;
    }
  }
}
