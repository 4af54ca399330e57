// Stand-in for the EGD configuration client library's document types (EgdCfgClientLibrary).

namespace EgdCfgClientLibrary
{
  /// <summary>
  /// The kinds of document an EGD configuration repository keeps. GuiDevice and MasterSymbolTable
  /// are the same members under the names SystemConfig uses.
  /// </summary>
  public enum EgdConfigDocType
  {
    eConfigSummary,
    eConsumedData,
    eCreateSummary,
    eGeSymbolTable,
    eGuiDevice,
    eMasterSymbolTable,
    eProducedData,
    eProfile,
    eSymbolTable,
    GuiDevice = eGuiDevice,
    MasterSymbolTable = eMasterSymbolTable,
  }
}
