// Stand-in for the EGD configuration library's node document summary (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// One document of a node summary: its type, config time and file time.
  /// </summary>
  public class EgdNodeDocumentSummary : IEgdNodeDocumentSummary
  {
    private EgdConfigDocType m_DocType;

    public EgdNodeDocumentSummary(EgdConfigDocType docType, IEgdTimeSpec cfgTime, IEgdTimeSpec modifiedTime)
    {
      m_DocType = docType;
      CfgTime = cfgTime;
      ModifiedTime = modifiedTime;
    }

    public EgdConfigDocType DocType
    {
      get { return m_DocType; }
    }

    public IEgdTimeSpec CfgTime { get; set; }

    public IEgdTimeSpec ModifiedTime { get; set; }
  }
}
