// Stand-in for the EGD configuration library's master symbol table document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The system's master symbol table: what every device of the system shares.
  /// </summary>
  public interface IEgdMasterSymbolTable : IStandardEgdXmlDocument
  {
  }
}
