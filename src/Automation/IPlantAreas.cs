namespace QuataTro.Automation
{
  /// <summary>
  /// The areas of the plant.
  /// </summary>
  public interface IPlantAreas
  {
    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);

    string[] AreaArray();

    void Open();
  }
}
