// Stand-in for the EGD configuration library's produced data document (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The data a device produces on EGD: the document header only, as callers use no more of it.
  /// </summary>
  public class EgdProducedData : EgdXmlDocument, IEgdProducedData
  {
    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eProducedData; }
    }
  }
}
