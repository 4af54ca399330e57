// Stand-in for the EGD configuration library's repository reader and writer (GeIndsysNetworkCoe.EgdConfig).
using EgdCfgClientLibrary;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Reads and writes the documents of an EGD configuration repository; each call sets the last
  /// error.
  /// </summary>
  public interface IEgdRepositoryEx : IEgdRepositoryReaderEx
  {
    void PutObject(IStandardEgdXmlDocument docObj, EgdConfigDocType docType, string devName, bool overwrite);

    bool DeleteDevice(string devName);

    bool IsError();

    string LastErrorMsg { get; }
  }
}
