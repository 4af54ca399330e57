// Stand-in for the EGD configuration library's alarm class list (GeIndsysNetworkCoe.EgdConfig).
using System.Collections;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The alarm classes (EgdAlarmClass) of a master symbol table.
  /// </summary>
  public interface IEgdAlarmClasses : IEnumerable
  {
  }
}
