// Stand-in for the tool editor's ToolboxPalette tool, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Tool
{
  /// <summary>
  /// A tool of the palette's ToolboxPalette type, kept as the tool configuration keeps its own.
  /// </summary>
  public class ToolboxPalette : ToolConfig
  {
    public ToolboxPalette(ISystem system, string name)
      : base(system, name)
    {
    }
  }
}
