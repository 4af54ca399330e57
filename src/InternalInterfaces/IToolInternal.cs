using QuataTro.Automation;

namespace QuataTro.InternalInterfaces
{
  /// <summary>
  /// The members of a tool that only the system sets.
  /// </summary>
  public interface IToolInternal : ITool
  {
    new ComponentType ToolType { set; }

    new ISystem TheSystem { set; }

    new string Name { set; }
  }
}
