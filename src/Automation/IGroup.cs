using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// A group of the system, holding devices, tools, libraries and groups.
  /// </summary>
  public interface IGroup : ILocatable, IXmlSerialize
  {
    string Name { get; }

    GroupType Type { get; }

    ArrayList Groups { get; }

    object Parent { get; }

    ISystem TheSystem { get; }

    string Path { get; }
  }
}
