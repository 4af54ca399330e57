/*
 * A role holds a name and five privilege flags, and it keeps its entry in the owner's role list
 * keyed by its current name. The force privilege depends on the modify privilege: clearing modify
 * clears force, and force cannot be set to true while modify is false. Interface setters wrap each
 * change in CheckModify and UpdateDiffs. GetPropertyModifiableInfo reports force as read-only
 * while modify is off. The role is read from attributes and written as attributes, and it supports
 * locate, search and name replace.
 */
using System;
using System.Collections.Generic;
using QuataTro.Util;
using QuataTro.Automation;

namespace QuataTro.Config
{
  /// <summary>
  /// Role.
  /// </summary>
  public class LogonSecurityRole : ILogonSecurityRole, IModifiable, IXmlSerialize, IXmlSerializable, ILocatable
  {
    #region ILogonSecurityRole members
    public const string XmlElementName = "LogonSecurityRole";
    // Object members
    private String m_Name;
    private bool m_LiveDataModifyPrivilege = false;
    private bool m_LiveDataForcePrivilege = false;
    private bool m_AlarmAckResetPrivilege = false;
    private bool m_LaunchToolboxSTPrivilege = false;
    private bool m_TagOutPrivilege = false;

    // list with system to support name value change
    private LogonSecurity m_LogonSecurity; // where am I

    /// <summary>
    /// Static table shared by all roles and built on first use. Every property in it is listed as
    /// ForceRestart.
    /// </summary>
    private static PropertyModifiableInfoList m_PropertyInfoList;

    public LogonSecurityRole(LogonSecurity security)
    {
      m_LogonSecurity = security;
    }

    //Corresponds to <LogonSecurityRole Name = "...">
    public String iName
    {
      get
      {
        return m_Name;
      }
      set
      {
        // Null or empty names are refused before any list is touched.
        if (String.IsNullOrEmpty(value))
        {
          throw new GEException(ExceptionResources.ValueIsEmpty, "Name");
        }
        bool bChanged = false;
        // A rename that differs only in case keeps the dictionary key; any other rename removes
        // the role under its old name and adds it back under the new one, so the list key follows
        // the name. A name another role has is refused before anything changes.
        if (!String.IsNullOrEmpty(m_Name) && !(m_Name.Equals(value, System.StringComparison.InvariantCultureIgnoreCase)))
        {
          // This lookup ignores case, as the list's comparer does.
          if (m_LogonSecurity.Roles[value] != null)
          {
            throw new GEException(ExceptionResources.NameInUse, value);
          }
          m_LogonSecurity.Roles.Remove(m_Name);
          bChanged = true;
        }
        // m_Name must be updated before the Add, because Add keys the role by role.Name, which
        // reads this field. With the order reversed, the role would go back in under its old name.
        m_Name = value;
        if (bChanged)
        {
          m_LogonSecurity.Roles.Add(this);
        }
      }
    }

    /// <summary>
    /// Corresponds to <LogonSecurityRole ... DataMod = "true" | "false">
    /// </summary>
    public bool iLiveDataModifyPrivilege
    {
      get
      {
        return m_LiveDataModifyPrivilege;
      }
      set
      {
        // we need to enforce that the LiveDataForce is also nulled out
        if (!value) m_LiveDataForcePrivilege = value;
        m_LiveDataModifyPrivilege = value;
      }
    }

    /// <summary>
    /// Corresponds to <LogonSecurityRole ... DataForce = "true" | "false">
    /// </summary>
    public bool iLiveDataForcePrivilege
    {
      get
      {
        return m_LiveDataForcePrivilege;
      }
      set
      {
        if (value)
        {
          // A request to set force to true while modify is false stores false instead. Setting
          // force to false is always accepted.
          if (iLiveDataModifyPrivilege)
          {
            m_LiveDataForcePrivilege = value;
          }
          else
          {
            m_LiveDataForcePrivilege = false;
          }
        }
        else
        {
          m_LiveDataForcePrivilege = value;
        }
      }
    }

    public bool iAlarmAckResetPrivilege
    {
      get
      {
        return m_AlarmAckResetPrivilege;
      }
      set
      {
        m_AlarmAckResetPrivilege = value;
      }
    }

    public bool iLaunchToolboxSTPrivilege
    {
      get
      {
        return m_LaunchToolboxSTPrivilege;
      }
      set
      {
        m_LaunchToolboxSTPrivilege = value;
      }
    }
   
    public bool iTagOutPrivilege
    {
      get
      {
        return m_TagOutPrivilege;
      }
      set
      {
        m_TagOutPrivilege = value;
      }
    }

    String ILogonSecurityRole.Name
    {
      get
      {
        return iName;
      }
      set
      {
        if (this.iName != value)
        {
          PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("Name", this);
          this.iName = value;
          PropertyModifiableInfo.UpdateDiffs(pmiInfo, m_LogonSecurity.TheSystem);
        }
      }
    }
    bool ILogonSecurityRole.LiveDataModifyPrivilege
    {
      get
      {
        return this.iLiveDataModifyPrivilege;
      }
      set
      {
        if (this.iLiveDataModifyPrivilege != value)
        {
          PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("LiveDataModifyPrivilege", this);
          this.iLiveDataModifyPrivilege = value ;
          PropertyModifiableInfo.UpdateDiffs(pmiInfo, m_LogonSecurity.TheSystem);
        }
      }
    } 
    bool ILogonSecurityRole.LiveDataForcePrivilege 
    {
      get
      {
        return this.iLiveDataForcePrivilege;
      }
      set
      {
        if (this.iLiveDataForcePrivilege != value)
        {
          // Through the interface, asking for force = true while modify is false still runs
          // CheckModify and UpdateDiffs, but the stored value stays false.
          PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("LiveDataForcePrivilege", this);
          this.iLiveDataForcePrivilege = value;
          PropertyModifiableInfo.UpdateDiffs(pmiInfo, m_LogonSecurity.TheSystem);
        }
      }
    }
    bool ILogonSecurityRole.AlarmAckResetPrivilege
    {
      get
      {
        return this.iAlarmAckResetPrivilege;
      }
      set
      {
        if (this.iAlarmAckResetPrivilege != value)
        {
          PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("AlarmAckResetPrivilege", this);
          this.iAlarmAckResetPrivilege = value ;
          PropertyModifiableInfo.UpdateDiffs(pmiInfo, m_LogonSecurity.TheSystem);
        }
      }
    }
    bool ILogonSecurityRole.LaunchToolboxSTPrivilege
    {
      get
      {
        return this.iLaunchToolboxSTPrivilege;
      }
      set
      {
        if (this.iLaunchToolboxSTPrivilege != value)
        {
          PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("LaunchToolboxSTPrivilege", this);
          this.iLaunchToolboxSTPrivilege = value;
          PropertyModifiableInfo.UpdateDiffs(pmiInfo, m_LogonSecurity.TheSystem);
        }
      }
    }

    bool ILogonSecurityRole.TagOutPrivilege
    {
      get
      {
        return this.iTagOutPrivilege;
      }
      set
      {
        // This setter has no equality check, so CheckModify and UpdateDiffs run even when the
        // value does not change.
        PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("TagOutPrivilege", this);
        this.iTagOutPrivilege = value;
        PropertyModifiableInfo.UpdateDiffs(pmiInfo, m_LogonSecurity.TheSystem);
      }
    }

    #endregion
    #region IModifiable members

    public PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
    {
      if (m_PropertyInfoList == null)
      {
        m_PropertyInfoList = new PropertyModifiableInfoList();
        m_PropertyInfoList.Add(new PropertyModifiableInfo("Name",Modifiable.IsInteractive,ChangeEffectLevel.ForceRestart));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("AlarmAckResetPrivilege",Modifiable.IsInteractive,ChangeEffectLevel.ForceRestart));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("LiveDataModifyPrivilege",Modifiable.IsInteractive,ChangeEffectLevel.ForceRestart));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("LiveDataForcePrivilege",Modifiable.IsInteractive,ChangeEffectLevel.ForceRestart));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("LaunchToolboxSTPrivilege",Modifiable.IsInteractive,ChangeEffectLevel.ForceRestart));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("TagOutPrivilege",Modifiable.IsInteractive,ChangeEffectLevel.ForceRestart));

      }

       PropertyModifiableInfo ret = m_PropertyInfoList[propName];

       if (ret == null)
        return null;

       // With modify off, force is handed back as a read-only clone. It is then no longer
       // IsInteractive, so the authorization step below is skipped for it.
       if (propName == "LiveDataForcePrivilege")
       {
         if (!iLiveDataModifyPrivilege)
         {
           ret = ret.Clone();
           ret.Modifiable = Modifiable.IsForcedReadOnly;
         }
       }

       if (ret.Modifiable == Modifiable.IsInteractive)
       {
         // The check is null-safe for both the owner and its system. Success returns a clone
         // marked IsAuthorized and leaves the shared table entry unchanged.
         if (m_LogonSecurity != null && m_LogonSecurity.TheSystem != null && m_LogonSecurity.TheSystem.CanAccess(ret.Access, authorizeModify))
         {
           ret = ret.Clone();
           ret.Modifiable = Modifiable.IsAuthorized;
         }
       }

      return ret;
    }

    #endregion

    #region implement ILocatable Members
    /// <summary>
    /// Import XML attributes
    /// </summary>
    /// <param name="reader"></param>
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      // Name is set first through iName. The role is not yet in a list during import, so the
      // rename branch does not run.
      this.iName = reader.AttrToString("Name");
      if (reader.HasAttribute("AlarmAck"))
      {
        this.iAlarmAckResetPrivilege = reader.AttrToBoolean();
      }
      if (reader.HasAttribute("DataMod"))
      {
        // DataMod must be read before DataForce, because the force setter stores false unless
        // modify is already true. With the attributes read in the other order, DataForce="true"
        // would be lost.
        this.iLiveDataModifyPrivilege = reader.AttrToBoolean();
      }
      if (reader.HasAttribute("LaunchTB"))
      {
        this.iLaunchToolboxSTPrivilege = reader.AttrToBoolean();
      }
      if (reader.HasAttribute("DataForce"))
      {
        this.iLiveDataForcePrivilege = reader.AttrToBoolean();
      }
      if (reader.HasAttribute("TagOut"))
      {
        this.iTagOutPrivilege = reader.AttrToBoolean();
      }
    }

    /// <summary>
    /// Import child elements 
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      // All six flags are always written, under the same attribute names that ImportXmlAttributes
      // reads.
      writer.WriteAttr("Name", this.iName);
      writer.WriteAttr("AlarmAck", this.iAlarmAckResetPrivilege);
      writer.WriteAttr("DataMod", this.iLiveDataModifyPrivilege);
      writer.WriteAttr("LaunchTB", this.iLaunchToolboxSTPrivilege);
      writer.WriteAttr("DataForce", this.iLiveDataForcePrivilege);
      writer.WriteAttr("TagOut", this.iTagOutPrivilege);
    }

    public String LocatorID
    {
      get
      {
        // A role named "Operator" gives "LogonSecurityRole:Operator".
        return this.GetType().Name + ":" + this.iName;
      }
    }

    public Locator Location
    {
      get
      {
        return m_LogonSecurity.Location.Add(this.LocatorID);
      }
    }

    public ILocatable Find(Locator loc, int index)
    {
      // The segment at index must match this role's ID, and the role's full Location must then
      // equal the locator's Location before this role is returned.
      if (this.LocatorID != loc[index])
      {
        return null;
      }

      if (this.Location == loc.Location)
      {
        return this;
      }
      return null;
    }

    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      if (SearchResults.SearchString(searchText, this.iName, howTo, options, true))
      {
        results.Add(this);
        return true;
      }
      return false;
    }

    public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      undoRecord = null;
      changeEffect = ChangeEffectLevel.NoEffect;

      bool ret = false;
      // The undo record is created in every case but is only handed back when a replacement was
      // made.
      UndoRecord_PropertyChange myURecord = new UndoRecord_PropertyChange(this, "");
      string newName = "";

      if (SearchResults.ReplaceString(iName, out newName, toBeReplaced, toReplaceWith, howTo, options))
      {
        // The old and new names are recorded before the rename, with the change level taken from
        // the Name entry in the property table.
        myURecord.AddChangedValue("Name", iName, newName, GetPropertyModifiableInfo("Name", false).ChangeLevel);
        changeEffect = (ChangeEffectLevel)Math.Max((int)changeEffect, (int)GetPropertyModifiableInfo("Name", false).ChangeLevel);


        // This goes through the iName setter, so the role's key in the list changes too, and a
        // name already held by another role throws NameInUse.
        iName = newName;
        ret = true;
      }

      if (ret)
        undoRecord = myURecord;

      return ret;
    }

    #endregion
  }
}
