// Stand-in for the EGD configuration library's symbol table document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// A device's symbol table.
  /// </summary>
  public interface IEgdSymbolTable : IStandardEgdXmlDocument
  {
  }
}
