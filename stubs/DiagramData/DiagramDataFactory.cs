// Stand-in for the diagram editor's data factory, which is not rebuilt here: it gives the user's
// system diagram style.
using QuataTro.DocumentView;

namespace QuataTro.GraphicView.Data
{
  /// <summary>
  /// Makes the diagram data objects (stand-in).
  /// </summary>
  public class DiagramDataFactory : IDiagramDataFactory
  {
    /// <summary>
    /// The system diagram style this machine's user keeps, or the default one.
    /// </summary>
    public IDiagramStyle LoadSystemDiagramStyle()
    {
      SystemDiagramStyle style = new SystemDiagramStyle();
      style.Load();
      return style;
    }
  }
}
