using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// A set of format specifications.
  /// </summary>
  public interface IFormatSpecificationSet : IEnumerable
  {
    string Description { get; }
  }
}
