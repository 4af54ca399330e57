/*
 * Holds one network's settings in plain fields and carries them to and from XML attributes.
 * ImportXmlAttributes fills the fields from a reader and ExportXmlAttributes writes all seven of
 * them back. The element methods handle no child elements. After construction only Name and Scope
 * can be changed through properties; the other five are set only by importing.
 */
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
  /// <summary>
  /// A network of the system, kept in the system's .tcw.
  /// </summary>
  public class Network : INetwork
  {
    #region private data

    /// <summary>
    /// Has no default, so after the one-argument constructor it stays null until Name is set or an
    /// import reads it.
    /// </summary>
    private string m_Name;
    /// <summary>
    /// These defaults (Plant and empty strings) stay in place when an import finds no matching
    /// attribute.
    /// </summary>
    private NetworkScope m_Scope = NetworkScope.Plant;
    private string m_Description = "";
    private string m_GatewayIPAddress = "";
    private string m_SubnetMask = "";
    private string m_Media = "";
    private string m_Transport = "";

    #endregion

    #region C'tors

    public Network(ISystem system)
    {
    }

    public Network(ISystem system, string name)
      : this(system)
    {
      m_Name = name;
    }

    #endregion

    #region INetwork Members

    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    public NetworkScope Scope
    {
      get { return m_Scope; }
      set { m_Scope = value; }
    }

    public string Description
    {
      get { return m_Description; }
    }

    public string GatewayIPAddress
    {
      get { return m_GatewayIPAddress; }
    }

    public string SubnetMask
    {
      get { return m_SubnetMask; }
    }

    public string Media
    {
      get { return m_Media; }
    }

    public string Transport
    {
      get { return m_Transport; }
    }

    #endregion

    #region IXmlSerialize Members

    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      // Name is read without a HasAttribute check, unlike every attribute after it.
      m_Name = reader.AttrToString("name");
      // Each optional attribute is read only when HasAttribute finds it, so a missing one leaves
      // the field as it was.
      if (reader.HasAttribute("scope"))
        m_Scope = (NetworkScope)reader.AttrToObj(typeof(NetworkScope));
      if (reader.HasAttribute("desc"))
        m_Description = reader.AttrToString();
      if (reader.HasAttribute("gateway"))
        m_GatewayIPAddress = reader.AttrToString();
      if (reader.HasAttribute("subnetMask"))
        m_SubnetMask = reader.AttrToString();
      if (reader.HasAttribute("media"))
        m_Media = reader.AttrToString();
      if (reader.HasAttribute("transport"))
        m_Transport = reader.AttrToString();
    }

    /// <summary>
    /// A network has no child elements, so no element is ever taken here.
    /// </summary>
    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      // Every attribute is written, empty ones included, so importing the output sets the same
      // values again; scope goes out as the enum value that the import converts back through
      // AttrToObj.
      writer.WriteAttr("name", m_Name);
      writer.WriteAttr("scope", m_Scope);
      writer.WriteAttr("desc", m_Description);
      writer.WriteAttr("gateway", m_GatewayIPAddress);
      writer.WriteAttr("subnetMask", m_SubnetMask);
      writer.WriteAttr("media", m_Media);
      writer.WriteAttr("transport", m_Transport);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
    }

    #endregion
  }
}
