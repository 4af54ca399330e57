using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The tools of a system, as records that do not keep them open.
  /// </summary>
  public interface IToolInfoList : IEnumerable
  {
    IToolInfo this[string name] { get; }
  }
}
