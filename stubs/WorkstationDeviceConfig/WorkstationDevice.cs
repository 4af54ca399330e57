// Stand-in for the workstation editor's workstation device (QuataTro.Config.Device, WorkstationDeviceConfig.dll).
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A workstation of the system: its name, version and protection, kept in Device.xml in the
  /// folder named after it under the system's working directory.
  /// </summary>
  public class WorkstationDevice : SystemComponent, IWorkstationDevice, IDeviceInternal, ISystemComponentInternal
  {
    /// <summary>
    /// The root element of the device's document.
    /// </summary>
    public const string XmlElementName = "WorkstationDevice";

    private readonly Protection m_Protection = new Protection();
    private string m_ProductSubType;

    /// <summary>
    /// Made by the system, which loads this class by name, with itself and the device's name.
    /// </summary>
    public WorkstationDevice(ISystem system, string name)
    {
      m_System = system;
      m_Name = name;
    }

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
    /// A workstation here exchanges no EGD data.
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
    /// The device's folder: its name under the system's working directory.
    /// </summary>
    public override string WorkingDirectory
    {
      get { return Path.Combine(TheSystem.WorkingDirectory, Name); }
    }

    public bool CanAccess(AccessRight right, bool authorize)
    {
      return m_Protection.CanAccess(right, authorize);
    }

    /// <summary>
    /// A new workstation has nothing to set up beyond what the system gives it.
    /// </summary>
    public void InitializeNewlyCreatedDevice()
    {
    }

    /// <summary>
    /// A workstation's document refers to nothing that needs resolving after it is read.
    /// </summary>
    public void PostLoad()
    {
    }

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      if (reader.HasAttribute("Name"))
      {
        m_Name = reader.AttrToString();
      }
      if (reader.HasAttribute("ProductVersion"))
      {
        ProductVersion = reader.AttrToString();
      }
      if (reader.HasAttribute("ProductSubType"))
      {
        m_ProductSubType = reader.AttrToString();
      }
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
      writer.WriteAttr("Name", Name);
      writer.WriteAttr("ProductVersion", ProductVersion);
      writer.WriteAttr("ProductSubType", m_ProductSubType);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_Protection, "Protection", true);
    }

    #endregion
  }
}
