// Stand-in for the device editor's common device class, behind the devices SystemConfig creates by name from the plug-in stand-ins.
using System.IO;
using QuataTro.Automation;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Device
{
  /// <summary>
  /// A device kept as its own document, Device.xml in the folder named after the device under the
  /// system's folder.
  /// </summary>
  public abstract class DeviceBase : ComponentBase, IDeviceInternal, IRenameable
  {
    private string m_ProductSubType;

    /// <summary>
    /// An empty device of the system; its document is read or initialized next.
    /// </summary>
    protected DeviceBase(ISystem system, string name)
      : base(system, name)
    {
    }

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

    public override string FileName
    {
      get { return "Device.xml"; }
    }

    #endregion

    #region methods

    public override string GetTypeName()
    {
      return DeviceType.ToString();
    }

    /// <summary>
    /// A device added to the system takes its folder at once.
    /// </summary>
    public void InitializeNewlyCreatedDevice()
    {
      Directory.CreateDirectory(WorkingDirectory);
    }

    #endregion

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      Name = reader.AttrToString("name");
      ProductVersion = reader.AttrToString("productVersion");
      m_ProductSubType = reader.AttrToString("productSubType");
    }

    public override void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("name", Name);
      writer.WriteAttr("productVersion", ProductVersion);
      writer.WriteAttr("productSubType", m_ProductSubType);
    }

    #endregion
  }
}
