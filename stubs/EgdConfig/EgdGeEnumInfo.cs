// Stand-in for the EGD configuration library's enumeration value extension (GeIndsysNetworkCoe.EgdConfig).

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// What the configuration tool adds to an enumeration value: its description in the alternate
  /// language.
  /// </summary>
  public class EgdGeEnumInfo
  {
    public string DescriptionAlt { get; set; }
  }
}
