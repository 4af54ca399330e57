// Stand-in for the EGD configuration library's HMI resource list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The HMI resources (EgdHmiResource) of a master symbol table.
  /// </summary>
  public interface IEgdHmiResources : IEnumerable
  {
  }
}
