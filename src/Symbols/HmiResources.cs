using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// The HMI resources users may be given.
  /// </summary>
  public class HmiResources : SymbolList<HmiResource>, IHmiResources
  {
    public const string XmlElementName = "HmiResources";

    public HmiResources(ISystem system)
      : base(system, FileName)
    {
    }

    /// <summary>
    /// The list's document in the system's working directory.
    /// </summary>
    public static string FileName
    {
      get { return "HmiResources.xml"; }
    }

    IHmiResource IHmiResources.this[string name]
    {
      get { return this[name]; }
    }
  }
}
