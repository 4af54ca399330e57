namespace QuataTro.Automation
{
  /// <summary>
  /// The weight of a report made to an IErrorContext.
  /// </summary>
  public enum ErrorType
  {
    Error,
    /// <summary>An error in the configuration itself; counted as an error.</summary>
    ConfigError,
    Warning,
    Informational,
    eError = Error,
    eStatus = Informational,
  }
}
