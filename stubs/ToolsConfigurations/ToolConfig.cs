// Stand-in for the tool editor's tool configuration, which SystemConfig creates by name from this plug-in assembly for ToolConfiguration and ToolboxStation.
using System.IO;
using QuataTro.Automation;
using QuataTro.Config.Device;
using QuataTro.InternalInterfaces;

namespace QuataTro.Config.Tool
{
  /// <summary>
  /// A tool kept as its own document, Tool.xml in the folder Tools\&lt;type&gt;\&lt;name&gt; under
  /// the system's folder.
  /// </summary>
  public class ToolConfig : ComponentBase, IToolInternal
  {
    private ComponentType m_ToolType;

    public ToolConfig(ISystem system, string name)
      : base(system, name)
    {
    }

    public ComponentType ToolType
    {
      get { return m_ToolType; }
      set { m_ToolType = value; }
    }

    public override string FileName
    {
      get { return "Tool.xml"; }
    }

    /// <summary>
    /// The tool's folder relative to the system's folder.
    /// </summary>
    public override string RelativeFolder
    {
      get { return Path.Combine(Path.Combine("Tools", m_ToolType.ToString()), Name); }
    }

    public override string GetTypeName()
    {
      return m_ToolType.ToString();
    }

    #region IXmlSerialize Members

    public override void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      Name = reader.AttrToString("name");
    }

    public override void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("name", Name);
    }

    #endregion
  }
}
