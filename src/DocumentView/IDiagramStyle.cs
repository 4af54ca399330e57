using QuataTro.Automation;

namespace QuataTro.DocumentView
{
  /// <summary>
  /// How a diagram is drawn.
  /// </summary>
  public interface IDiagramStyle : IXmlSerialize
  {

  }
}
