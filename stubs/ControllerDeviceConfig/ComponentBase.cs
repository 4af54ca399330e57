// Stand-in for the editors' common component class, behind the devices, library containers and tools the plug-in stand-ins give SystemConfig.
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A component kept as its own document in its folder under the system's folder: the root
  /// element holds its attributes, a Protection element its passwords.
  /// </summary>
  public abstract class ComponentBase : SystemComponent, ISystemComponentInternal
  {
    private Protection m_Protection = new Protection();

    /// <summary>
    /// An empty component of the system; its document is read or initialized next.
    /// </summary>
    protected ComponentBase(ISystem system, string name)
    {
      m_System = system;
      m_Name = name;
      m_Protection.ClearPasswords();
    }

    #region properties

    public IProtection Protection
    {
      get { return m_Protection; }
    }

    /// <summary>
    /// The component's folder relative to the system's folder: its name.
    /// </summary>
    public virtual string RelativeFolder
    {
      get { return Name; }
    }

    public override string WorkingDirectory
    {
      get { return Path.Combine(TheSystem.WorkingDirectory, RelativeFolder); }
    }

    #endregion

    #region methods

    public bool CanAccess(AccessRight right, bool authorize)
    {
      return m_Protection.CanAccess(right, authorize);
    }

    /// <summary>
    /// After a read the component takes the read-only state of its document.
    /// </summary>
    public void PostLoad()
    {
      TestForReadOnly();
    }

    /// <summary>
    /// Renames the component: a deleted folder of the new name is purged first, then the folder is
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

    public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name == "Protection")
      {
        reader.Import(m_Protection);
        return true;
      }
      return false;
    }

    public virtual void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_Protection, "Protection", true);
    }

    #endregion
  }
}
