using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The library containers of a system, as records that do not keep them open.
  /// </summary>
  public interface ILibContainerInfoList : IEnumerable
  {
    ILibContainerInfo this[string name] { get; }
  }
}
