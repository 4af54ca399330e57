using QuataTro.Automation;

namespace QuataTro.Config.Symbols
{
  /// <summary>
  /// An HMI resource a user may be given; intrinsic ones come with every system.
  /// </summary>
  public class HmiResource : SymbolItem, IHmiResource
  {
    private bool m_IsIntrinsic;

    public bool IsIntrinsic
    {
      get { return m_IsIntrinsic; }
    }

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      base.ImportXmlAttributes(reader);
      m_IsIntrinsic = reader.HasAttribute("IsIntrinsic") && reader.AttrToBoolean();
    }
  }
}
