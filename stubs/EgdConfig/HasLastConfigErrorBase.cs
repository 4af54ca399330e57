// Stand-in for the EGD configuration library's last-error base (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// Keeps the error of the last call, which the caller reads right after it.
  /// </summary>
  public class HasLastConfigErrorBase
  {
    private ConfigError m_LastError;

    public bool IsError()
    {
      return m_LastError != null;
    }

    /// <summary>
    /// The last error; null when there is none.
    /// </summary>
    public ConfigError LastError
    {
      get { return m_LastError; }
    }

    public ConfigStatusCode LastErrorCode
    {
      get { return m_LastError == null ? ConfigStatusCode.eCfgNoError : m_LastError.Code; }
    }

    public string LastErrorMsg
    {
      get { return m_LastError == null ? string.Empty : m_LastError.Message; }
    }

    protected void ClearLastError()
    {
      m_LastError = null;
    }

    protected void SetLastError(ConfigStatusCode code, string message)
    {
      m_LastError = new ConfigError(code, message);
    }

    /// <summary>
    /// Takes over another object's error; null clears it.
    /// </summary>
    protected void SetLastError(ConfigError error)
    {
      m_LastError = error;
    }
  }
}
