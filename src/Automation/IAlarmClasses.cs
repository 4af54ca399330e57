using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The system's alarm classes.
  /// </summary>
  public interface IAlarmClasses : IEnumerable
  {
    void Open();

    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);
  }
}
