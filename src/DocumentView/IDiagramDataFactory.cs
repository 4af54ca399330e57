namespace QuataTro.DocumentView
{
  /// <summary>
  /// Makes diagram data objects.
  /// </summary>
  public interface IDiagramDataFactory
  {
    IDiagramStyle LoadSystemDiagramStyle();
  }
}
