namespace QuataTro.Automation
{
  /// <summary>
  /// A MarkVIe controller.
  /// </summary>
  public interface IMarkVIeDevice
  {
    string Application { set; }
  }
}
