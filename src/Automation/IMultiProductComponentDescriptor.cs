namespace QuataTro.Automation
{
  /// <summary>
  /// Describes a device that can be one of several installed products.
  /// </summary>
  public interface IMultiProductComponentDescriptor
  {

  }
}
