using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The system's library containers, by name.
  /// </summary>
  public interface ILibContainerInfoList : IEnumerable
  {
    ILibContainerInfo this[string name] { get; }
  }
}
