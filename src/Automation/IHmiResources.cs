using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The HMI resources of the system.
  /// </summary>
  public interface IHmiResources : IEnumerable
  {
    IHmiResource this[string name] { get; }

    bool Contains(string name);

    void Open();

    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);
  }
}
