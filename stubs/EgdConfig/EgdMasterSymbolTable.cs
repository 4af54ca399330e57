// Stand-in for the EGD configuration library's master symbol table document (GeIndsysNetworkCoe.EgdConfig).
using System.Xml;
using EgdCfgClientLibrary;
using QuataTro.Util;

namespace GeIndsysNetworkCoe.EgdConfig
{
  /// <summary>
  /// The system's master symbol table: what every device of the system shares (system info and
  /// networks, alarm classes, HMI resources, format specifications, plant areas, sounds, alarm
  /// states, users and roles). It belongs to the system, so its producer id is 0 and its name the
  /// system's.
  /// </summary>
  public class EgdMasterSymbolTable : EgdXmlDocument, IEgdMasterSymbolTable
  {
    private EgdGeSystemInfo m_GeSystemInfo = new EgdGeSystemInfo();
    private EgdAlarmClasses m_AlarmClasses = new EgdAlarmClasses();
    private EgdHmiResources m_HmiResources = new EgdHmiResources();
    private EgdFormatSpecificationSetList m_FormatSpecificationSets = new EgdFormatSpecificationSetList();
    private EgdPlantAreas m_PlantAreas = new EgdPlantAreas();
    private EgdSoundListContainer m_SoundListContainer = new EgdSoundListContainer();
    private EgdAlarmStateDefinitionList m_AlarmStateDefinitionList = new EgdAlarmStateDefinitionList();
    private LogonSecurityPcode m_UsersAndRoles = new LogonSecurityPcode();

    public override EgdConfigDocType DocType
    {
      get { return EgdConfigDocType.eMasterSymbolTable; }
    }

    public EgdGeSystemInfo GeSystemInfo
    {
      get { return m_GeSystemInfo; }
    }

    public EgdAlarmClasses AlarmClasses
    {
      get { return m_AlarmClasses; }
    }

    public EgdHmiResources HmiResources
    {
      get { return m_HmiResources; }
    }

    public EgdFormatSpecificationSetList FormatSpecificationSets
    {
      get { return m_FormatSpecificationSets; }
    }

    public EgdPlantAreas PlantAreas
    {
      get { return m_PlantAreas; }
    }

    public EgdSoundListContainer SoundListContainer
    {
      get { return m_SoundListContainer; }
    }

    public EgdAlarmStateDefinitionList AlarmStateDefinitionList
    {
      get { return m_AlarmStateDefinitionList; }
    }

    public LogonSecurityPcode UsersAndRoles
    {
      get { return m_UsersAndRoles; }
    }

    internal override void WriteContent(XmlWriter writer)
    {
      m_GeSystemInfo.WriteXml(writer);
      m_AlarmClasses.WriteXml(writer);
      m_HmiResources.WriteXml(writer);
      m_FormatSpecificationSets.WriteXml(writer);
      m_PlantAreas.WriteXml(writer);
      m_SoundListContainer.WriteXml(writer);
      m_AlarmStateDefinitionList.WriteXml(writer);
      WriteUsersAndRoles(writer);
    }

    internal override void ReadContent(XmlElement root)
    {
      XmlElement element = EgdXml.Child(root, "GeSystemInfo");
      if (element != null)
      {
        m_GeSystemInfo.ReadXml(element);
      }
      element = EgdXml.Child(root, "AlarmClasses");
      if (element != null)
      {
        m_AlarmClasses.ReadXml(element);
      }
      element = EgdXml.Child(root, "HmiResources");
      if (element != null)
      {
        m_HmiResources.ReadXml(element);
      }
      element = EgdXml.Child(root, "FormatSpecificationSets");
      if (element != null)
      {
        m_FormatSpecificationSets.ReadXml(element);
      }
      element = EgdXml.Child(root, "PlantAreas");
      if (element != null)
      {
        m_PlantAreas.ReadXml(element);
      }
      element = EgdXml.Child(root, "SoundListContainer");
      if (element != null)
      {
        m_SoundListContainer.ReadXml(element);
      }
      element = EgdXml.Child(root, "AlarmStateDefinitionList");
      if (element != null)
      {
        m_AlarmStateDefinitionList.ReadXml(element);
      }
      element = EgdXml.Child(root, "UsersAndRoles");
      if (element != null)
      {
        ReadUsersAndRoles(element);
      }
    }

    private void WriteUsersAndRoles(XmlWriter writer)
    {
      writer.WriteStartElement("UsersAndRoles");
      EgdXml.Attr(writer, "SystemName", m_UsersAndRoles.SystemName);
      EgdXml.Attr(writer, "UserLogupTimoutInterval", m_UsersAndRoles.UserLogupTimoutInterval);
      foreach (LogonSecurityPcodeRole role in m_UsersAndRoles.Roles)
      {
        writer.WriteStartElement("Role");
        EgdXml.Attr(writer, "Name", role.Name);
        EgdXml.Attr(writer, "AlarmAckResetPrivilege", role.AlarmAckResetPrivilege);
        EgdXml.Attr(writer, "LiveDataModifyPrivilege", role.LiveDataModifyPrivilege);
        EgdXml.Attr(writer, "LaunchToolboxSTPrivilege", role.LaunchToolboxSTPrivilege);
        EgdXml.Attr(writer, "LiveDataForcePrivilege", role.LiveDataForcePrivilege);
        EgdXml.Attr(writer, "TagOutPrivilege", role.TagOutPrivilege);
        writer.WriteEndElement();
      }
      foreach (LogonSecurityPcodeUser user in m_UsersAndRoles.Users)
      {
        writer.WriteStartElement("User");
        EgdXml.Attr(writer, "Name", user.Name);
        EgdXml.Attr(writer, "RoleName", user.RoleName);
        foreach (string resource in user.HmiResources)
        {
          writer.WriteStartElement("HmiResource");
          EgdXml.Attr(writer, "Name", resource);
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    private void ReadUsersAndRoles(XmlElement element)
    {
      m_UsersAndRoles.SystemName = EgdXml.Str(element, "SystemName");
      m_UsersAndRoles.UserLogupTimoutInterval = EgdXml.Int(element, "UserLogupTimoutInterval");
      m_UsersAndRoles.Roles.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "Role"))
      {
        LogonSecurityPcodeRole role = m_UsersAndRoles.Roles.Add(EgdXml.Str(child, "Name"));
        role.AlarmAckResetPrivilege = EgdXml.Bool(child, "AlarmAckResetPrivilege");
        role.LiveDataModifyPrivilege = EgdXml.Bool(child, "LiveDataModifyPrivilege");
        role.LaunchToolboxSTPrivilege = EgdXml.Bool(child, "LaunchToolboxSTPrivilege");
        role.LiveDataForcePrivilege = EgdXml.Bool(child, "LiveDataForcePrivilege");
        role.TagOutPrivilege = EgdXml.Bool(child, "TagOutPrivilege");
      }
      m_UsersAndRoles.Users.Clear();
      foreach (XmlElement child in EgdXml.Children(element, "User"))
      {
        LogonSecurityPcodeUser user = m_UsersAndRoles.Users.Add(EgdXml.Str(child, "Name"));
        user.RoleName = EgdXml.Str(child, "RoleName");
        foreach (XmlElement resource in EgdXml.Children(child, "HmiResource"))
        {
          user.HmiResources.Add(EgdXml.Str(resource, "Name"));
        }
      }
    }
  }
}
