namespace QuataTro.DocumentView
{
  /// <summary>
  /// The data of a diagram.
  /// </summary>
  public interface IDiagramData
  {

  }
}
