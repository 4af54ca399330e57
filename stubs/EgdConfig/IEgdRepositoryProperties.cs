// Stand-in for the EGD configuration library's repository properties (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What a repository is.
  /// </summary>
  public interface IEgdRepositoryProperties
  {
  }
}
