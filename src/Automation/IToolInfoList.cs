using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The system's tools, by name.
  /// </summary>
  public interface IToolInfoList : IEnumerable
  {
    IToolInfo this[string name] { get; }
  }
}
