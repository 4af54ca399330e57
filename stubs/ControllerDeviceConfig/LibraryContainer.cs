// Stand-in for the library editor's library container, which SystemConfig creates by name from this plug-in assembly.
using QuataTro.Automation;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A library kept as its own document, Library.xml in the folder named after the library under
  /// the system's folder.
  /// </summary>
  public class LibraryContainer : ComponentBase, ILibraryContainer
  {
    public const string XmlElementName = "LibraryContainer";

    private ComponentType m_LibraryType;

    public LibraryContainer(ISystem system, string name)
      : base(system, name)
    {
    }

    public ComponentType LibraryType
    {
      get { return m_LibraryType; }
      set { m_LibraryType = value; }
    }

    public override string FileName
    {
      get { return "Library.xml"; }
    }

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      Name = reader.AttrToString("name");
      m_LibraryType = (ComponentType)reader.AttrToObj("libraryType", typeof(ComponentType));
      ProductVersion = reader.AttrToString("productVersion");
    }

    public override void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("name", Name);
      writer.WriteAttr("libraryType", m_LibraryType);
      writer.WriteAttr("productVersion", ProductVersion);
    }

    #endregion
  }
}
