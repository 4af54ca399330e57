// Stand-in for the tool editor's tool configuration, which SystemConfig creates by name from this plug-in assembly for ToolConfiguration and ToolboxStation.
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Tool
{
  /// <summary>
  /// A tool kept as its own document, Tool.xml in the folder Tools\&lt;type&gt;\&lt;name&gt; under
  /// the system's folder.
  /// </summary>
  public class ToolConfig : SystemComponent, IToolInternal, ISystemComponentInternal
  {
    #region private data

    private readonly Protection m_Protection = new Protection();
    private ComponentType m_ToolType;

    #endregion

    #region C'tors

    public ToolConfig(ISystem system, string name)
    {
      m_System = system;
      m_Name = name;
      m_Protection.ClearPasswords();
    }

    #endregion

    #region properties

    public ComponentType ToolType
    {
      get { return m_ToolType; }
      set { m_ToolType = value; }
    }

    public IProtection Protection
    {
      get { return m_Protection; }
    }

    public override string FileName
    {
      get { return "Tool.xml"; }
    }

    /// <summary>
    /// The tool's folder relative to the system's folder.
    /// </summary>
    public string RelativeFolder
    {
      get { return Path.Combine(Path.Combine("Tools", m_ToolType.ToString()), Name); }
    }

    public override string WorkingDirectory
    {
      get { return Path.Combine(TheSystem.WorkingDirectory, RelativeFolder); }
    }

    #endregion

    #region methods

    public override string GetTypeName()
    {
      return m_ToolType.ToString();
    }

    public bool CanAccess(AccessRight right, bool authorize)
    {
      return m_Protection.CanAccess(right, authorize);
    }

    /// <summary>
    /// After a read the tool takes the read-only state of its document.
    /// </summary>
    public void PostLoad()
    {
      TestForReadOnly();
    }

    /// <summary>
    /// Renames the tool: a deleted folder of the new name is purged first, then the folder is
    /// moved and the document written there.
    /// </summary>
    public void Rename(string newName)
    {
      string oldFolder = WorkingDirectory;
      Name = newName;
      TheSystem.PurgeDeleteFolder(RelativeFolder);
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
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_Protection, "Protection", true);
    }

    #endregion
  }
}
