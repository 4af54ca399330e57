// Stand-in for the EGD configuration library's message texts (GeIndsysNetworkCoe.EgdConfig).
using System.Resources;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The library's messages, from EgdConfigResources.resx, in the current UI culture.
  /// </summary>
  internal static class EgdConfigResources
  {
    private static ResourceManager m_ResourceManager;

    internal static ResourceManager ResourceManager
    {
      get
      {
        if (m_ResourceManager == null)
        {
          m_ResourceManager = new ResourceManager("GeIndsysNetworkCoe.EgdConfig.EgdConfigResources", typeof(EgdConfigResources).Assembly);
        }
        return m_ResourceManager;
      }
    }

    /// <summary>
    /// The document header lacks its {0} attribute.
    /// </summary>
    public static string DocumentHeaderIncomplete
    {
      get { return ResourceManager.GetString("DocumentHeaderIncomplete"); }
    }

    /// <summary>
    /// The file {0} holds a {1} document, not a {2} document.
    /// </summary>
    public static string DocumentOfOtherType
    {
      get { return ResourceManager.GetString("DocumentOfOtherType"); }
    }

    /// <summary>
    /// The EGD configuration document {0} could not be read: {1}
    /// </summary>
    public static string DocumentReadError
    {
      get { return ResourceManager.GetString("DocumentReadError"); }
    }

    /// <summary>
    /// The EGD configuration document {0} could not be written: {1}
    /// </summary>
    public static string DocumentWriteError
    {
      get { return ResourceManager.GetString("DocumentWriteError"); }
    }

    /// <summary>
    /// '{0}' is neither a host name nor an IP address.
    /// </summary>
    public static string ServerAddressInvalid
    {
      get { return ResourceManager.GetString("ServerAddressInvalid"); }
    }

    /// <summary>
    /// {0} could not be deleted from the EGD configuration server: {1}
    /// </summary>
    public static string ServerDeleteError
    {
      get { return ResourceManager.GetString("ServerDeleteError"); }
    }

    /// <summary>
    /// The EGD configuration server keeps no {0} documents.
    /// </summary>
    public static string ServerDocTypeNotKept
    {
      get { return ResourceManager.GetString("ServerDocTypeNotKept"); }
    }

    /// <summary>
    /// The EGD configuration server already holds a {0} document for producer id {1}.
    /// </summary>
    public static string ServerDocumentExists
    {
      get { return ResourceManager.GetString("ServerDocumentExists"); }
    }

    /// <summary>
    /// The EGD configuration server holds no {0} document for producer id {1}.
    /// </summary>
    public static string ServerDocumentMissing
    {
      get { return ResourceManager.GetString("ServerDocumentMissing"); }
    }

    /// <summary>
    /// The {0} document for producer id {1} is unchanged since the config time given.
    /// </summary>
    public static string ServerDocumentUnchanged
    {
      get { return ResourceManager.GetString("ServerDocumentUnchanged"); }
    }

    /// <summary>
    /// The EGD configuration server's folder {0} does not exist.
    /// </summary>
    public static string ServerFolderMissing
    {
      get { return ResourceManager.GetString("ServerFolderMissing"); }
    }

    /// <summary>
    /// The EGD configuration server {0} cannot be reached.
    /// </summary>
    public static string ServerHostUnreachable
    {
      get { return ResourceManager.GetString("ServerHostUnreachable"); }
    }

    /// <summary>
    /// The EGD configuration server settings could not be read from {0}: {1}
    /// </summary>
    public static string SettingsReadError
    {
      get { return ResourceManager.GetString("SettingsReadError"); }
    }

    /// <summary>
    /// The EGD configuration server settings could not be written to {0}: {1}
    /// </summary>
    public static string SettingsWriteError
    {
      get { return ResourceManager.GetString("SettingsWriteError"); }
    }

    /// <summary>
    /// The summary already has a node with the producer id {0}.
    /// </summary>
    public static string SummaryDuplicateProducerId
    {
      get { return ResourceManager.GetString("SummaryDuplicateProducerId"); }
    }
  }
}
