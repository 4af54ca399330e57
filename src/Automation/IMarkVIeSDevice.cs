namespace QuataTro.Automation
{
  /// <summary>
  /// A MarkVIeS (safety) controller device.
  /// </summary>
  public interface IMarkVIeSDevice
  {

  }
}
