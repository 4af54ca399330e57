// Stand-in for the EGD configuration library's configuration server client (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The EGD configuration server's client; each call sets the last error.
  /// </summary>
  public interface IEgdCfgClientDotNet
  {
    IEgdRepositoryProperties GetRepositoryProperties();

    bool IsError();

    bool Active { set; }

    EgdHttpClient Server { get; }

    bool MirrorServer { get; set; }

    void PutObject(IStandardEgdXmlDocument docObj, EgdConfigDocType docType, uint producerId, bool overwrite);

    ConfigError LastError { get; }
  }
}
