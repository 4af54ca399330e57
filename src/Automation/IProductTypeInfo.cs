using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// An installed product type and its versions.
  /// </summary>
  public interface IProductTypeInfo
  {
    ArrayList Versions { get; }

    string ProductName { get; }
  }
}
