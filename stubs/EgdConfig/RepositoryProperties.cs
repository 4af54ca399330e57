// Stand-in for the EGD configuration library's repository properties (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What a repository is: the assembly that keeps it and the version of the EGD configuration
  /// specification it follows.
  /// </summary>
  public class RepositoryProperties : IEgdRepositoryProperties
  {
    private readonly string m_AssemblyFullName;
    private readonly string m_SpecVersion;
    private readonly object m_Extensions;

    /// <param name="extensions">Extensions the repository declares; null for none.</param>
    public RepositoryProperties(string assemblyFullName, string specVersion, object extensions)
    {
      m_AssemblyFullName = assemblyFullName;
      m_SpecVersion = specVersion;
      m_Extensions = extensions;
    }

    public string AssemblyFullName
    {
      get { return m_AssemblyFullName; }
    }

    public string SpecVersion
    {
      get { return m_SpecVersion; }
    }

    public object Extensions
    {
      get { return m_Extensions; }
    }
  }
}
