// Stand-in for the EGD configuration library's server failure event data (GeIndsysNetworkCoe.EgdConfig).
using System;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Tells a handler that the configuration server could not be reached; the handler sets Retry
  /// to have the call tried again.
  /// </summary>
  public class EgdServerPutGetErrorEventArgs : EventArgs
  {
    private string m_Message;

    /// <param name="publishing">True when documents were being put, false when read; not kept.</param>
    /// <param name="serverHostName">The server's host; not kept.</param>
    public EgdServerPutGetErrorEventArgs(string message, bool publishing, string serverHostName)
    {
      m_Message = message;
    }

    public string Message
    {
      get { return m_Message; }
    }

    /// <summary>
    /// False unless the handler asks for the call to be tried again.
    /// </summary>
    public bool Retry { get; set; }
  }
}
