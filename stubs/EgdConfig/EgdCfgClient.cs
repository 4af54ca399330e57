// Stand-in for the EGD configuration library's configuration server client (GeIndsysNetworkCoe.EgdConfig).
//
// No network: the server is a folder of this machine. Its root is the folder the environment
// variable EGDCFG_SERVER_ROOT names, else <ApplicationData>/EgdConfig/Server; the server's
// repository is the sub-folder named by the base path (ServerBasePath). Only this machine's host
// (localhost, a loopback address or this host's name) is reached, and only while the root folder
// exists; otherwise every call fails with eCfgServCouldNotOpenPath. In the repository each node
// has a folder named by its producer id holding its documents (the system's master symbol table
// is node 0), under the file names the local repository uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The EGD configuration server's client: puts, gets and deletes the documents of the server's
  /// repository and answers its configuration summary. Each call sets the last error.
  /// </summary>
  public class EgdCfgClient : HasLastConfigErrorBase, IEgdCfgClientDotNet
  {
    public const string ServerRootVariable = "EGDCFG_SERVER_ROOT";

    private const string SpecVersion = "3.04";

    /// <summary>
    /// The node documents in the order a node takes its name from them.
    /// </summary>
    private static EgdConfigDocType[] m_NodeDocTypes =
    {
      EgdConfigDocType.eGuiDevice, EgdConfigDocType.eProducedData, EgdConfigDocType.eConsumedData,
      EgdConfigDocType.eSymbolTable, EgdConfigDocType.eGeSymbolTable, EgdConfigDocType.eProfile,
      EgdConfigDocType.eMasterSymbolTable,
    };

    private EgdHttpClient m_Server = new EgdHttpClient();
    private EgdDocumentAccessor m_DocAccessor = new EgdDocumentAccessor(true);

    /// <param name="keepLastError">Failures are kept as the last error rather than thrown; this
    /// stand-in always works that way.</param>
    public EgdCfgClient(bool keepLastError)
    {
    }

    /// <summary>
    /// Whether the client watches the server for changes by itself; the stand-in never does.
    /// </summary>
    public bool Active { get; set; }

    public EgdHttpClient Server
    {
      get { return m_Server; }
    }

    /// <summary>
    /// True keeps a copy of every document put to or read from the server, and drops what is
    /// deleted there, in LocalRootDirectory (laid out as the server's repository).
    /// </summary>
    public bool MirrorServer { get; set; }

    public string LocalRootDirectory { get; set; }

    #region Documents

    public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, uint producerId)
    {
      return GetObject(docType, producerId, null);
    }

    /// <summary>
    /// The server's document, or its configuration summary for eConfigSummary. When the server's
    /// copy has the config time given (seconds and nanoseconds), null is answered with
    /// eCfgReposUnchangedDocReg.
    /// </summary>
    public IStandardEgdXmlDocument GetObject(EgdConfigDocType docType, uint producerId, IEgdTimeSpec localConfigTime)
    {
      ClearLastError();
      string repository = OpenRepository();
      if (repository == null)
      {
        return null;
      }

      if (docType == EgdConfigDocType.eConfigSummary)
      {
        IEgdConfigurationSummary summary = ReadSummary(repository);
        return IsUnchanged(summary.ConfigTime, localConfigTime, docType, producerId) ? null : summary;
      }

      string fileName = DocumentPath(repository, docType, producerId);
      if (fileName == null || !File.Exists(fileName))
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, string.Format(EgdConfigResources.ServerDocumentMissing, docType, producerId));
        return null;
      }
      if (localConfigTime != null)
      {
        IStandardEgdXmlDocument header = m_DocAccessor.LoadHeader(docType, fileName, true);
        if (header != null && IsUnchanged(header.ConfigTime, localConfigTime, docType, producerId))
        {
          return null;
        }
      }
      IStandardEgdXmlDocument document = m_DocAccessor.Load(docType, fileName);
      if (document == null)
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, m_DocAccessor.LastErrorMsg);
        return null;
      }
      Mirror(docType, producerId, document);
      return document;
    }

    /// <summary>
    /// Stores the document as the node's document of the type; with overwrite false an existing
    /// one is kept and the put fails.
    /// </summary>
    public void PutObject(IStandardEgdXmlDocument docObj, EgdConfigDocType docType, uint producerId, bool overwrite)
    {
      ClearLastError();
      string repository = OpenRepository();
      if (repository == null)
      {
        return;
      }
      string fileName = DocumentPath(repository, docType, producerId);
      if (fileName == null)
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, string.Format(EgdConfigResources.ServerDocTypeNotKept, docType));
        return;
      }
      if (!overwrite && File.Exists(fileName))
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, string.Format(EgdConfigResources.ServerDocumentExists, docType, producerId));
        return;
      }
      m_DocAccessor.WriteToFile(docObj, fileName);
      if (m_DocAccessor.IsError())
      {
        SetLastError(ConfigStatusCode.eCfgServGeneralError, m_DocAccessor.LastErrorMsg);
        return;
      }
      Mirror(docType, producerId, docObj);
    }

    /// <summary>
    /// Deletes the node with all its documents; a node the server lacks is no error.
    /// </summary>
    public void DeleteDevice(uint producerId)
    {
      ClearLastError();
      string repository = OpenRepository();
      if (repository != null)
      {
        DeleteNode(repository, producerId);
      }
    }

    /// <summary>
    /// Deletes every device node, keeping the system's node 0.
    /// </summary>
    public bool DeleteAllDevices()
    {
      ClearLastError();
      string repository = OpenRepository();
      if (repository == null)
      {
        return false;
      }
      foreach (uint producerId in NodeIds(repository))
      {
        if (producerId != 0)
        {
          DeleteNode(repository, producerId);
        }
      }
      return !IsError();
    }

    /// <summary>
    /// The server repository's properties; null when the server cannot be reached.
    /// </summary>
    public IEgdRepositoryProperties GetRepositoryProperties()
    {
      ClearLastError();
      if (OpenRepository() == null)
      {
        return null;
      }
      return new RepositoryProperties(typeof(EgdCfgClient).Assembly.FullName, SpecVersion, null);
    }

    #endregion

    #region The server's folder

    /// <summary>
    /// The repository's folder (which need not exist yet); null, with the last error set, when the
    /// server cannot be reached.
    /// </summary>
    private string OpenRepository()
    {
      string host = m_Server.ServerIpAddress;
      if (!IsThisMachine(host))
      {
        SetLastError(ConfigStatusCode.eCfgServCouldNotOpenPath, string.Format(EgdConfigResources.ServerHostUnreachable, host));
        return null;
      }
      string root = Environment.GetEnvironmentVariable(ServerRootVariable);
      if (string.IsNullOrEmpty(root))
      {
        root = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EgdConfig"), "Server");
      }
      if (!Directory.Exists(root))
      {
        SetLastError(ConfigStatusCode.eCfgServCouldNotOpenPath, string.Format(EgdConfigResources.ServerFolderMissing, root));
        return null;
      }
      string basePath = (m_Server.ServerBasePath ?? string.Empty).Trim('/', '\\');
      return basePath.Length == 0 ? root : Path.Combine(root, basePath);
    }

    private static bool IsThisMachine(string host)
    {
      IPAddress address;
      return !string.IsNullOrEmpty(host)
        && (host.Equals("localhost", StringComparison.OrdinalIgnoreCase)
            || host.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase)
            || (IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address)));
    }

    /// <summary>
    /// The file of a node's document; null for the summaries, which the server computes.
    /// </summary>
    private static string DocumentPath(string repository, EgdConfigDocType docType, uint producerId)
    {
      string fileName;
      switch (docType)
      {
        case EgdConfigDocType.eSymbolTable:
          fileName = "SymbolTable.xml";
          break;
        case EgdConfigDocType.eProducedData:
          fileName = "ProducedData.xml";
          break;
        case EgdConfigDocType.eProfile:
          fileName = "EGDProfile.xml";
          break;
        case EgdConfigDocType.eGuiDevice:
          fileName = "GuiDevice.xml";
          break;
        case EgdConfigDocType.eGeSymbolTable:
          fileName = "GeSymbolTable.xml";
          break;
        case EgdConfigDocType.eConsumedData:
          fileName = "ConsumedData.xml";
          break;
        case EgdConfigDocType.eMasterSymbolTable:
          fileName = "MasterSymbolTable.xml";
          break;
        default:
          return null;
      }
      return Path.Combine(NodePath(repository, producerId), fileName);
    }

    private static string NodePath(string repository, uint producerId)
    {
      return Path.Combine(repository, producerId.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The producer ids of the repository's node folders, in ascending order.
    /// </summary>
    private static List<uint> NodeIds(string repository)
    {
      List<uint> ids = new List<uint>();
      if (Directory.Exists(repository))
      {
        foreach (string folder in Directory.GetDirectories(repository))
        {
          uint producerId;
          if (uint.TryParse(Path.GetFileName(folder), NumberStyles.None, CultureInfo.InvariantCulture, out producerId))
          {
            ids.Add(producerId);
          }
        }
      }
      ids.Sort();
      return ids;
    }

    /// <summary>
    /// The summary of what the repository holds: a node for each node folder with readable
    /// documents, named after the first document that carries a name. Its config time is the
    /// latest write time of the repository's folders and documents, so it changes with every put
    /// and delete.
    /// </summary>
    private IEgdConfigurationSummary ReadSummary(string repository)
    {
      EgdCoeConfigurationSummary summary = new EgdCoeConfigurationSummary();
      DateTime latest = Directory.Exists(repository) ? Directory.GetLastWriteTimeUtc(repository) : DateTime.MinValue;
      foreach (uint producerId in NodeIds(repository))
      {
        DateTime folderTime = Directory.GetLastWriteTimeUtc(NodePath(repository, producerId));
        latest = folderTime > latest ? folderTime : latest;
        IEgdNodeSummary node = null;
        foreach (EgdConfigDocType docType in m_NodeDocTypes)
        {
          string fileName = DocumentPath(repository, docType, producerId);
          EgdXmlDocument header = File.Exists(fileName) ? m_DocAccessor.LoadHeader(docType, fileName, true) as EgdXmlDocument : null;
          if (header == null)
          {
            continue;
          }
          DateTime fileTime = File.GetLastWriteTimeUtc(fileName);
          latest = fileTime > latest ? fileTime : latest;
          if (node == null)
          {
            node = summary.NodeSummaries.Add(header.Name, producerId);
          }
          else if (!node.HasName)
          {
            node.Name = header.Name;
          }
          node.Documents.Add(docType, header.ConfigTime, new EgdTimeSpec(fileTime));
        }
      }
      summary.ConfigTime.SetTime(new EgdTimeSpec(latest));
      return summary;
    }

    /// <summary>
    /// True, with eCfgReposUnchangedDocReg set, when the server's time is the caller's.
    /// </summary>
    private bool IsUnchanged(IEgdTimeSpec serverTime, IEgdTimeSpec localConfigTime, EgdConfigDocType docType, uint producerId)
    {
      if (!EgdTimeSpec.AreEqual(serverTime, localConfigTime))
      {
        return false;
      }
      SetLastError(ConfigStatusCode.eCfgReposUnchangedDocReg, string.Format(EgdConfigResources.ServerDocumentUnchanged, docType, producerId));
      return true;
    }

    private void DeleteNode(string repository, uint producerId)
    {
      DeletePath(NodePath(repository, producerId));
      if (MirrorServer && !string.IsNullOrEmpty(LocalRootDirectory))
      {
        DeletePath(NodePath(LocalRootDirectory, producerId));
      }
    }

    /// <summary>
    /// Deletes a document file or a node folder with its documents, if there.
    /// </summary>
    private void DeletePath(string path)
    {
      try
      {
        if (Directory.Exists(path))
        {
          Directory.Delete(path, true);
        }
        else if (File.Exists(path))
        {
          File.Delete(path);
        }
      }
      catch (Exception ex)
      {
        SetLastError(ConfigStatusCode.eCfgReposDeleteDocFailed, string.Format(EgdConfigResources.ServerDeleteError, path, ex.Message));
      }
    }

    /// <summary>
    /// Keeps a copy of the document in the mirror folder when mirroring.
    /// </summary>
    private void Mirror(EgdConfigDocType docType, uint producerId, IStandardEgdXmlDocument document)
    {
      if (MirrorServer && !string.IsNullOrEmpty(LocalRootDirectory))
      {
        m_DocAccessor.WriteToFile(document, DocumentPath(LocalRootDirectory, docType, producerId));
        if (m_DocAccessor.IsError())
        {
          SetLastError(ConfigStatusCode.eCfgServGeneralError, m_DocAccessor.LastErrorMsg);
        }
      }
    }

    #endregion
  }
}
