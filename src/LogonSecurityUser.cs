/*
 * Represents one configured logon account: a name, a role name and a list of HMI resource names,
 * owned by a LogonSecurity whose user list is keyed by account name. Renaming through iName
 * re-keys the account in that list. The explicit ILogonSecurityUser setters wrap the same
 * i-properties, calling PropertyModifiableInfo.CheckModify before a change and UpdateDiffs after
 * it. GetPropertyModifiableInfo supplies per-property edit rules and turns them read-only when the
 * system refuses access. XML import and export, validation against roles and system HMI resources,
 * and locate, search and replace on the name complete the type.
 */
using QuataTro.Automation;
using QuataTro.Util;
using System;
using System.Text;
using QuataTro.Config.SystemConfig;
namespace QuataTro.Config
{
  #region LogonSecurityUser
  public class LogonSecurityUser : ILogonSecurityUser
  {
    public const string XmlElementName = "LogonSecurityUser";

    #region private data

    /// <summary>
    /// Null until the first assignment through iName, which happens on list Add or XML import; it
    /// is the key the owning list stores this account under.
    /// </summary>
    private string m_Name;
    private string m_RoleName;
    /// <summary>
    /// Created once in the constructor and never replaced, so both HmiResources getters and the
    /// comma-separated property always work on the same list.
    /// </summary>
    private LogonSecurityHmiResourceList m_Resources;
    private LogonSecurity m_LogonSecurity;


    #endregion

    #region C'tors

    public LogonSecurityUser(LogonSecurity security) 
    {
      m_LogonSecurity = security;
      m_Resources = new LogonSecurityHmiResourceList(m_LogonSecurity);
    }

    #endregion

    #region properties

    public string iName
    {
      get
      {
        return m_Name;
      }
      set
      {
        // Null or empty names are rejected before anything changes.
        if (String.IsNullOrEmpty(value))
          throw new GEException(ExceptionResources.ValueIsEmpty, "Name");
        
        // check if we have renamed this object
        bool reAdd = false;
        // Re-keying is only needed for a real rename: a first assignment (m_Name still null) just
        // sets the field. A case-only change, e.g. "admin" to "Admin", also skips it, since the
        // list compares names case-insensitively.
        if (!String.IsNullOrEmpty(m_Name) && !m_Name.Equals(value, StringComparison.InvariantCultureIgnoreCase))
        {
          // A name another account has is refused before the account leaves the list.
          if (((LogonSecurityUserList)m_LogonSecurity.Users)[value] != null)
            throw new GEException(ExceptionResources.NameInUse, value);
          // The old key must be removed while m_Name still holds it, and the re-add must come
          // after m_Name changes, because the list keys entries by the user's current Name.
          m_LogonSecurity.Users.Remove(m_Name);
          reAdd = true;
        }
        m_Name = value;
        if (reAdd)
        {
          m_LogonSecurity.Users.Add(this);
        }
      }
    }

    public string iRoleName
    {
      get 
      { 
        return m_RoleName;
      }
      set
      {
        m_RoleName = value;
      }
    }

    public ILogonSecurityHmiResourceList HmiResources
    {
      get { return m_Resources; }
    }

    /// <summary>
    /// Joins with bare commas, e.g. resources "A" and "B" give "A,B".
    /// </summary>
    public string iHmiResourceCommaSepList
    {
      get
      {
        StringBuilder s = new StringBuilder();
        foreach (string r in m_Resources)
        {
          if (s.Length > 0)
            s.Append(',');
          s.Append(r);
        }
        return s.ToString();
      }
      // A null or empty value clears the list. Otherwise each entry is trimmed, e.g. "A, B" stores
      // "A" and "B".
      set
      {
        // Set list of resources from comma-seperated-value string
        string[] resources = null;
        // Any exception from splitting is rethrown as a format GEException.
        try
        {
          if (!String.IsNullOrEmpty(value))
            resources = value.Split(new char[] { ',' });
        }
        catch
        {
          throw new GEException(String.Format(GEExceptionResources.InvalidFormat, SystemConfigResources.UserResourceCommaSepListFormatError));
        }

        // Clearing waits until splitting has succeeded, so a failed parse leaves the old resources
        // in place.
        m_Resources.Clear();
        if (resources != null && resources.Length > 0)
        {
          foreach (string r in resources)
          {
            m_Resources.Add(r.Trim());
          }
        }
      }
    }

    /// <summary>
    /// Static cache shared by every instance, filled on the first call.
    /// </summary>
    private static PropertyModifiableInfoList m_PropertyInfoList;
    public PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
    {
      if (m_PropertyInfoList == null)
      {
        m_PropertyInfoList = new PropertyModifiableInfoList();
        m_PropertyInfoList.Add(new PropertyModifiableInfo("Name", Modifiable.AllowedWhenOfflineNoUndo, ChangeEffectLevel.High));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("RoleName", Modifiable.AllowedWhenOfflineNoUndo, ChangeEffectLevel.High));
        m_PropertyInfoList.Add(new PropertyModifiableInfo("HmiResourceCommaSepList", Modifiable.AllowedWhenOfflineNoUndo, ChangeEffectLevel.High));
      }

      // Unknown property names return null.
      PropertyModifiableInfo info = m_PropertyInfoList[propName];
      if (info == null)
        return null;
      // The cached entry is cloned before a converter is attached, so the shared table is left
      // unchanged. The converter offers this account's current role names through OnGetRoleNames.
      if (propName == "RoleName")
      {
        info = info.Clone();
        info.CustomTypeConverter = new StringSelectConverterWithGetChoiceHandler(OnGetRoleNames, false);
      }
      // When the system refuses access, a clone is marked CannotModify. Without an owner or system
      // the cached entry is returned as is.
      if (info.Modifiable == Modifiable.AllowedWhenOfflineNoUndo
        && m_LogonSecurity != null 
        && m_LogonSecurity.TheSystem != null 
        && !m_LogonSecurity.TheSystem.CanAccess(info.Access, authorizeModify))
      {
        info = info.Clone();
        info.Modifiable = Modifiable.CannotModify;
      }
      return info;
    }

    private string[] OnGetRoleNames()
    {
      if (m_LogonSecurity != null)
      {
        string[] names = m_LogonSecurity.Roles.RoleNames;
        Array.Sort(names);  // sort array in-place
        return names;
      }
      // Without an owner there are no roles to choose from, so the choice list is empty.
      return new string[0];
    }

    #endregion

    #region ILogonSecurityUser implementation

    /// <summary>
    /// Each explicit setter skips work when the value is unchanged (ordinal comparison, so a
    /// case-only rename still goes through). It calls CheckModify before the change and passes its
    /// result to UpdateDiffs afterwards.
    /// </summary>
    string ILogonSecurityUser.Name
    {
      get { return iName; }
      set
      {
        if (iName != value)
        {
          PropertyModifiableInfo pmi = PropertyModifiableInfo.CheckModify("Name", this);
          iName = value;
          PropertyModifiableInfo.UpdateDiffs(pmi, m_LogonSecurity.TheSystem);
        }
      }
    }

    ILogonSecurityRole ILogonSecurityUser.Role
    {
      get
      {
        if (m_LogonSecurity != null)
        {
          // The role is looked up by name on every read, so it follows later edits to the owner's
          // role list.
          return m_LogonSecurity.Roles[m_RoleName];
        }
        return null;
      }
    }

    string ILogonSecurityUser.RoleName
    {
      get
      {
        return iRoleName;
      }
      set
      {
        if (iRoleName != value)
        {
          PropertyModifiableInfo pmi = PropertyModifiableInfo.CheckModify("RoleName", this);
          iRoleName = value;
          PropertyModifiableInfo.UpdateDiffs(pmi, m_LogonSecurity.TheSystem);
        }
      }
    }

    ILogonSecurityHmiResourceList ILogonSecurityUser.HmiResources
    {
      get { return m_Resources; }
    }

    string ILogonSecurityUser.HmiResourceCommaSepList
    {
      get
      {
        return iHmiResourceCommaSepList;
      }
      set
      {
        // Compares text, not content: "A, B" differs from the stored "A,B", so it is reapplied
        // even though it gives the same list.
        if (iHmiResourceCommaSepList != value)
        {
          PropertyModifiableInfo pmi = PropertyModifiableInfo.CheckModify("HmiResourceCommaSepList", this);
          iHmiResourceCommaSepList = value;
          PropertyModifiableInfo.UpdateDiffs(pmi, m_LogonSecurity.TheSystem);
        }
      }
    }

    #endregion

    #region IXmlSerialize implentation

    /// <summary>
    /// Name is required. RoleName is only assigned when the attribute exists, otherwise it stays
    /// null. At import m_Name is still null, so setting iName does not re-key.
    /// </summary>
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      iName = reader.AttrToString("Name");
      if (reader.HasAttribute("RoleName"))
        iRoleName = reader.AttrToString();
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      // Only the resource list child is consumed here. Returning false leaves other elements to
      // the caller.
      if (reader.Name == LogonSecurityHmiResourceList.XmlElementName)
      {
        reader.Import(m_Resources);
        return true;
      }
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("Name", iName);
      writer.WriteAttr("RoleName", iRoleName);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      writer.Export(m_Resources, LogonSecurityHmiResourceList.XmlElementName);
    }

    #endregion

    #region IValidateAble implementation

    /// <summary>
    /// Reports every missing role and resource instead of stopping at the first one. Resource
    /// checks are skipped when there is no system to compare against.
    /// </summary>
    public bool Validate(ref IErrorContext errorContext)
    {
      bool isValid = true;

      if (m_LogonSecurity != null && m_LogonSecurity.Roles[iRoleName] == null)
      {
        errorContext.ReportError(this, ErrorType.ConfigError,
          String.Format(SystemConfigResources.LogonSecurityMissingRole, iRoleName, iName));
        isValid = false;
      }
      ISystem system = m_LogonSecurity != null ? m_LogonSecurity.TheSystem : null;
      foreach (string hmiResource in m_Resources)
      {
        if (system != null && !system.HmiResources.Contains(hmiResource))
        {
          errorContext.ReportError(this, ErrorType.ConfigError,
            String.Format(SystemConfigResources.MissingHmiResource, hmiResource, iName));
          isValid = false;
        }
      }
      return isValid;
    }

    #endregion

    #region ILocatable implementation

    /// <summary>
    /// Built from the runtime type name, e.g. "LogonSecurityUser:admin".
    /// </summary>
    public string LocatorID
    {
      get { return this.GetType().Name + ":" + iName; }
    }

    public Locator Location
    {
      get 
      { 
        return m_LogonSecurity.Location.Add(LocatorID);
      }
    }

    /// <summary>
    /// The segment at index must match this account, and then the full location must be equal as
    /// well.
    /// </summary>
    public ILocatable Find(Locator loc, int index)
    {
      if (LocatorID != loc[index])
        return null;
      if (Location == loc.Location)
        return this;
      return null;
    }

    /// <summary>
    /// Only the name is searched.
    /// </summary>
    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      if (SearchResults.SearchString(searchText, iName, howTo, options, true))
      {
        results.Add(this);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Only the name is replaced. The undo record is handed out only when a replacement happened.
    /// changeEffect becomes Name's ChangeLevel (High in the table), since Max with NoChange picks
    /// it. The iName assignment re-keys the account and throws NameInUse if another account already
    /// has the new name.
    /// </summary>
    public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      undoRecord = null;
      changeEffect = ChangeEffectLevel.NoChange;
      bool replaced = false;
      IUndoRecord currentundoRecord = new UndoRecord_PropertyChange(this, "");
      string newVal;
      if (SearchResults.ReplaceString(iName, out newVal, toBeReplaced, toReplaceWith, howTo, options))
      {
        ((UndoRecord_PropertyChange)currentundoRecord).AddChangedValue("Name", iName, newVal,
          GetPropertyModifiableInfo("Name", false).ChangeLevel);
        changeEffect = (ChangeEffectLevel)Math.Max(
          (int)changeEffect, (int)GetPropertyModifiableInfo("Name", false).ChangeLevel);
        iName = newVal;
        replaced = true;
      }
      if (replaced)
        undoRecord = currentundoRecord;
      return replaced;
    }

    #endregion
  }
  #endregion
}
