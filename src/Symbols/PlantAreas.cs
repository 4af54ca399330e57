using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The areas of the plant.
  /// </summary>
  public class PlantAreas : SymbolList<PlantArea>, IPlantAreas
  {
    public const string XmlElementName = "PlantAreas";

    public PlantAreas(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "PlantAreas.xml"; }
    }

    /// <summary>
    /// The names of the areas.
    /// </summary>
    public string[] AreaArray()
    {
      List<string> areas = new List<string>();
      foreach (PlantArea area in this)
      {
        areas.Add(area.Name);
      }
      return areas.ToArray();
    }
  }
}
