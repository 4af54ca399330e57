// Stand-in for the tool editor's SoftwareDataBase tool, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Tool
{
  /// <summary>
  /// A tool of the palette's SoftwareDataBase type, kept as the tool configuration keeps its own.
  /// </summary>
  public class SoftwareDataBase : ToolConfig
  {
    public SoftwareDataBase(ISystem system, string name)
      : base(system, name)
    {
    }
  }
}
