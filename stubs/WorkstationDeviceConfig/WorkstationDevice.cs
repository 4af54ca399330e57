// Stand-in for the workstation editor's workstation device, which SystemConfig creates by name from this plug-in assembly.
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A workstation kept as its own document, Device.xml in the folder named after it under the
  /// system's folder, where its HMI settings (HmiConfig.xml) live too; the root element holds its
  /// attributes, a Protection element its passwords.
  /// </summary>
  public class WorkstationDevice : SystemComponent, IWorkstationDevice, IDeviceInternal, ISystemComponentInternal
  {
    /// <summary>
    /// The root element of the device's document.
    /// </summary>
    public const string XmlElementName = "Workstation";

    #region private data

    private readonly Protection m_Protection = new Protection();
    private string m_ProductSubType;

    #endregion

    #region C'tors

    /// <summary>
    /// An empty workstation of the system; its document is read or initialized next.
    /// </summary>
    public WorkstationDevice(ISystem system, string name)
    {
      m_System = system;
      m_Name = name;
      m_Protection.ClearPasswords();
    }

    #endregion

    #region properties

    public ComponentType DeviceType
    {
      get { return ComponentType.Workstation; }
    }

    public string ProductSubType
    {
      get { return m_ProductSubType; }
      set { m_ProductSubType = value; }
    }

    /// <summary>
    /// The workstation holds no EGD configuration.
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
    /// The workstation's folder: its name under the system's folder.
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
    /// A workstation added to the system takes its folder at once.
    /// </summary>
    public void InitializeNewlyCreatedDevice()
    {
      Directory.CreateDirectory(WorkingDirectory);
    }

    /// <summary>
    /// After a read the workstation takes the read-only state of its document.
    /// </summary>
    public void PostLoad()
    {
      TestForReadOnly();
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
