using System.Collections.Generic;

namespace QuataTro.Automation
{
  /// <summary>
  /// The sounds of the system.
  /// </summary>
  public interface ISoundListContainer
  {
    bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results);

    IDictionary<string, ISoundDefinition> SoundList { get; }

    void Open();
  }
}
