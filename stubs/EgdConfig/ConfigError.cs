// Stand-in for the EGD configuration library's error record (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// An error: its status code and message.
  /// </summary>
  public class ConfigError
  {
    private ConfigStatusCode m_Code;
    private string m_Message;

    public ConfigError(ConfigStatusCode code, string message)
    {
      m_Code = code;
      m_Message = message ?? string.Empty;
    }

    public ConfigStatusCode Code
    {
      get { return m_Code; }
    }

    public string Message
    {
      get { return m_Message; }
    }

    /// <summary>
    /// The message with its status code, for reports.
    /// </summary>
    public string DebugMsg
    {
      get { return m_Code + ": " + m_Message; }
    }
  }
}
