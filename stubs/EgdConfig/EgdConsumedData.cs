// Stand-in for the EGD configuration library's consumed data document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The data a device consumes from EGD: the document header only, as callers use no more of it.
  /// </summary>
  public class EgdConsumedData : EgdXmlDocument, IEgdConsumedData
  {
    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eConsumedData; }
    }
  }
}
