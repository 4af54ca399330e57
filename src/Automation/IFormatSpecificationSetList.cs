using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// The system's sets of format specifications.
  /// </summary>
  public interface IFormatSpecificationSetList : IEnumerable
  {
    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);

    string SdbMeasurementSystem1 { get; }

    string SdbMeasurementSystem2 { get; }

    void Open();
  }
}
