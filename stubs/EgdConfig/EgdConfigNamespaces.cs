// Stand-in for the EGD configuration library's extension namespaces (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The XML namespaces that name the configuration extensions of the documents.
  /// </summary>
  public static class EgdConfigNamespaces
  {
    /// <summary>
    /// The namespace of the configuration tool's extensions to the system's master symbol table.
    /// </summary>
    public static string GeExtensionsSystemMasterNamespace
    {
      get { return "urn:egdconfig:extensions:system-master"; }
    }
  }
}
