namespace QuataTro.Automation
{
  /// <summary>
  /// A MarkVIeS (safety) controller.
  /// </summary>
  public interface IMarkVIeSDevice
  {

  }
}
