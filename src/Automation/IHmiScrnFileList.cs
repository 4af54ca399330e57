using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The HMI screen files of one workstation.
  /// </summary>
  public interface IHmiScrnFileList : IEnumerable
  {
    IHmiScrnFile this[string name] { get; }

    IHmiScrnFile Add(string name);

    bool Contains(string name);

    void Clear();

    int Count { get; }
  }
}
