// Stand-in for the EGD configuration library's server failure event (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Handles a failure to reach the configuration server.
  /// </summary>
  public delegate void EgdServerPutGetErrorHandler(object sender, EgdServerPutGetErrorEventArgs e);
}
