// Stand-in for the device editor's common device class, behind the devices SystemConfig creates by name from this plug-in assembly.
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device kept as its own document, Device.xml in the folder named after the device under the
  /// system's folder; the root element holds its attributes, a Protection element its passwords.
  /// </summary>
  public abstract class DeviceBase : SystemComponent, IDeviceInternal, ISystemComponentInternal, IRenameable
  {
    #region private data

    private readonly Protection m_Protection = new Protection();
    private string m_ProductSubType;

    #endregion

    #region C'tors

    /// <summary>
    /// An empty device of the system; its document is read or initialized next.
    /// </summary>
    protected DeviceBase(ISystem system, string name)
    {
      m_System = system;
      m_Name = name;
      m_Protection.ClearPasswords();
    }

    #endregion

    #region properties

    public abstract ComponentType DeviceType { get; }

    public string ProductSubType
    {
      get { return m_ProductSubType; }
      set { m_ProductSubType = value; }
    }

    /// <summary>
    /// These devices hold no EGD configuration.
    /// </summary>
    public IEgdConfig EgdConfig
    {
      get { return null; }
    }

    public IProtection Protection
    {
      get { return m_Protection; }
    }

    public override string FileName
    {
      get { return "Device.xml"; }
    }

    /// <summary>
    /// The device's folder: its name under the system's folder.
    /// </summary>
    public override string WorkingDirectory
    {
      get { return Path.Combine(TheSystem.WorkingDirectory, Name); }
    }

    #endregion

    #region methods

    public override string GetTypeName()
    {
      return DeviceType.ToString();
    }

    public bool CanAccess(AccessRight right, bool authorize)
    {
      return m_Protection.CanAccess(right, authorize);
    }

    /// <summary>
    /// A device added to the system takes its folder at once.
    /// </summary>
    public void InitializeNewlyCreatedDevice()
    {
      Directory.CreateDirectory(WorkingDirectory);
    }

    /// <summary>
    /// After a read the device takes the read-only state of its document.
    /// </summary>
    public void PostLoad()
    {
      TestForReadOnly();
    }

    /// <summary>
    /// Renames the device, moving its folder to the new name, and writes its document there.
    /// </summary>
    public void Rename(string newName)
    {
      string oldFolder = WorkingDirectory;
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
      ProductVersion = reader.AttrToString("productVersion");
      m_ProductSubType = reader.AttrToString("productSubType");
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
      writer.WriteAttr("productVersion", ProductVersion);
      writer.WriteAttr("productSubType", m_ProductSubType);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_Protection, "Protection", true);
    }

    #endregion
  }
}
