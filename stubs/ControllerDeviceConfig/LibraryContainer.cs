// Stand-in for the library editor's library container, which SystemConfig creates by name from this plug-in assembly.
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A library kept as its own document, Library.xml in the folder named after the library under
  /// the system's folder.
  /// </summary>
  public class LibraryContainer : SystemComponent, ILibraryContainer, ISystemComponentInternal
  {
    /// <summary>
    /// The root element of the library's document.
    /// </summary>
    public const string XmlElementName = "LibraryContainer";

    #region private data

    private readonly Protection m_Protection = new Protection();
    private ComponentType m_LibraryType;

    #endregion

    #region C'tors

    public LibraryContainer(ISystem system, string name)
    {
      m_System = system;
      m_Name = name;
      m_Protection.ClearPasswords();
    }

    #endregion

    #region properties

    public ComponentType LibraryType
    {
      get { return m_LibraryType; }
      set { m_LibraryType = value; }
    }

    public IProtection Protection
    {
      get { return m_Protection; }
    }

    public override string FileName
    {
      get { return "Library.xml"; }
    }

    /// <summary>
    /// The library's folder: its name under the system's folder.
    /// </summary>
    public override string WorkingDirectory
    {
      get { return Path.Combine(TheSystem.WorkingDirectory, Name); }
    }

    #endregion

    #region methods

    public bool CanAccess(AccessRight right, bool authorize)
    {
      return m_Protection.CanAccess(right, authorize);
    }

    /// <summary>
    /// After a read the library takes the read-only state of its document.
    /// </summary>
    public void PostLoad()
    {
      TestForReadOnly();
    }

    /// <summary>
    /// Renames the library: a deleted folder of the new name is purged first, then the folder is
    /// moved and the document written there.
    /// </summary>
    public void Rename(string newName)
    {
      string oldFolder = WorkingDirectory;
      TheSystem.PurgeDeleteFolder(newName);
      Name = newName;
      if (Directory.Exists(oldFolder))
      {
        Directory.Move(oldFolder, WorkingDirectory);
      }
      Save();
    }

    #endregion

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      Name = reader.AttrToString("name");
      m_LibraryType = (ComponentType)reader.AttrToObj("libraryType", typeof(ComponentType));
      ProductVersion = reader.AttrToString("productVersion");
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name == "Protection")
      {
        reader.Import(m_Protection);
        return true;
      }
      return false;
    }

    public override void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("name", Name);
      writer.WriteAttr("libraryType", m_LibraryType);
      writer.WriteAttr("productVersion", ProductVersion);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_Protection, "Protection", true);
    }

    #endregion
  }
}
