namespace QuataTro.Automation
{
  /// <summary>
  /// A MarkVIe controller device.
  /// </summary>
  public interface IMarkVIeDevice
  {
    string Application { set; }
  }
}
