// Stand-in for the EGD configuration library's repository properties (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What a repository is. Callers only check that there is one, so the assembly that keeps it,
  /// the version of the EGD configuration specification it follows and its extensions are not kept.
  /// </summary>
  public class RepositoryProperties : IEgdRepositoryProperties
  {
    public RepositoryProperties(string assemblyFullName, string specVersion, object extensions)
    {
    }
  }
}
