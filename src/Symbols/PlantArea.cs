namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// An area of the plant.
  /// </summary>
  public class PlantArea : SymbolItem
  {
  }
}
