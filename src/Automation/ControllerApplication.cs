namespace QuataTro.Automation
{
  /// <summary>
  /// The application a controller runs.
  /// </summary>
  public enum ControllerApplication
  {
    Unknown,
  }
}
