/*
 * Holds a system's logon security settings, which are its role list, its user list and a user
 * logup timeout, and reads and writes them as UsersAndRoles.xml in the system's working directory.
 * Save and Open hand the object to XmlDocWriter and XmlDocReader, which call back into the
 * Import/Export methods here. Those methods serialise each list to a string, pass it through
 * XmlDocWriter.CryptString or DecryptString, and store it as a single attribute. Interface setters
 * bracket each change with PropertyModifiableInfo.CheckModify and UpdateDiffs. Locate, search and
 * validate calls go on to the users only.
 */
using System;
using System.Collections.Generic;
using QuataTro.Util;
using QuataTro.Automation;

namespace QuataTro.Config
{
  [PrimaryInterface(typeof(QuataTro.Automation.ILogonSecurity))]
  public class LogonSecurity : QuataTro.Automation.ILogonSecurity, ILocatable, IValidateAble, IXmlSerialize, IXmlSerializable, IModifiable
  {
    #region ILogonSecurity Members
    public const string XmlElementName = "LogonSecurity";

    //Roles and users
    private LogonSecurityUserList m_Users = null;
    /// <summary>
    /// Both lists get this object as their owner, so they can ask it for access checks and
    /// locators.
    /// </summary>
    private LogonSecurityRoleList m_Roles = null;

    /// <summary>
    /// Timeout value read and written as the LogupTimeout XML attribute, 10 by default.
    /// </summary>
    private int m_UserLogupTimoutInterval = 10;

    // reference to the system
    private ISystem m_Sys;

    /// <summary>
    /// Static table, so it is shared by every instance and built on the first
    /// GetPropertyModifiableInfo call.
    /// </summary>
    private static PropertyModifiableInfoList m_PropertyInfoList;

    public LogonSecurity(ISystem system)
    {
      m_Sys = system;
      m_Users = new LogonSecurityUserList(this);
      m_Roles = new LogonSecurityRoleList(this);
    }
    public ILogonSecurityRoleList Roles
    {
      get { return m_Roles; }
    }

    public ILogonSecurityUserList Users
    {
      get { return m_Users; }
    }
    /// <summary>
    /// Interface setter that does nothing when the value is unchanged. Otherwise CheckModify runs
    /// while the old value is still in place and UpdateDiffs runs after the assignment, so the pair
    /// brackets exactly one change.
    /// </summary>
    int QuataTro.Automation.ILogonSecurity.UserLogupTimoutInterval
    {
      get
      {
        return this.iUserLogupTimoutInterval;
      }
      set
      {
        if (this.iUserLogupTimoutInterval != value)
        {
          PropertyModifiableInfo pmiInfo = PropertyModifiableInfo.CheckModify("UserLogupTimoutInterval", this);
          this.iUserLogupTimoutInterval = value;
          PropertyModifiableInfo.UpdateDiffs(pmiInfo, TheSystem);
        }
      }
    }
    
    public int iUserLogupTimoutInterval
    {
      get
      {
        return m_UserLogupTimoutInterval;
      }
      set
      {
        // Accepted range is 0 to 35791 inclusive: 35791 is stored, while 35792 or -1 throws
        // LogonTimeoutTooLarge with the bounds "0" and "35791".
        int Max = 35791; //runtime.exe's high limit
        if (value < 0 || value > Max)
        {
          throw new GEException(ExceptionResources.LogonTimeoutTooLarge, "0", Max.ToString());
        }
        m_UserLogupTimoutInterval = value;
      }
    }

    #endregion

    #region implement ILocatable
    /// <summary>
    /// Get the reference to the system
    /// </summary>
    public ISystem TheSystem
    {
      get
      {
        return m_Sys;
      }
    }

    /// <summary>
    /// Return the file name of this system in the file system.
    /// </summary>
    public static string FileName
    {
      get { return "UsersAndRoles.xml"; }
    }

    public string LocatorID
    {
      get
      {
        // For a system named "Plant1" this yields "LogonSecurity:Plant1".
        return "LogonSecurity:" + m_Sys.Name;
      }
    }

    public Locator Location
    {
      get
      {
        return m_Sys.Location.Add(LocatorID);
      }
    }


    /// <summary>
    /// Compares the locator segment at index against each user's LocatorID and returns the first
    /// match. Roles are not searched here, and null means no user matched.
    /// </summary>
    public ILocatable Find(Locator loc, int index)
    {
      foreach (LogonSecurityUser usr in this.m_Users)
      {
        if (usr.LocatorID == loc[index])
        {
          return usr;
        }
      }

      return null;
    }

    public bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
    {
      bool ret = false;

      // Loops over a copy of the users in an array instead of the live list.
      ILogonSecurityUser[] users = new ILogonSecurityUser[m_Users.Count];
      m_Users.CopyTo(users, 0);
      foreach (ILogonSecurityUser u in users)
      {
        LogonSecurityUser user = (LogonSecurityUser)u;
        // The non-short-circuit |= means every user is searched and adds its own hits, even after
        // an earlier user has matched.
        ret |= user.Search(searchText, howTo, options, results);
      }

      return ret;
    }

    /// <summary>
    /// Replace does nothing here: it returns false with no undo record and NoEffect.
    /// </summary>
    public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
    {
      undoRecord = null;
      changeEffect = ChangeEffectLevel.NoEffect;

      return false;
    }
   
    public bool Validate(ref IErrorContext errorContext)
    {
      bool ret = true;

      // Every user is validated, so all failures collect in errorContext instead of stopping at
      // the first one.
      foreach (LogonSecurityUser user in m_Users)
      {
        if (!user.Validate(ref errorContext))
          ret = false;
      }
      return ret;
    }

    #endregion

    #region ICopyFrom and ICopyTo Members

    /// <summary>
    /// Import XML attributes
    /// </summary>
    /// <param name="reader"></param>
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      if (reader.HasAttribute("LogupTimeout"))
      {
        // Writes the field directly instead of going through the iUserLogupTimoutInterval setter.
        m_UserLogupTimoutInterval = reader.AttrToInt32();
      }
    }

    /// <summary>
    /// Import child elements 
    /// </summary>
    /// <param name="reader"></param>
    /// <returns></returns>
    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      // Children are dispatched by element name, so the users and roles elements can appear in
      // either order. Each holds its whole list as one encoded attribute, which is decoded and
      // then parsed into the existing list.
      if (reader.Name == LogonSecurityUserList.XmlElementName)
      {
        String attrString;

        // Read Users
        attrString = reader.AttrToString("Users");
        attrString = XmlDocWriter.DecryptString(attrString, false);
        XmlDocReader.ReadString(attrString, null, m_Users);

        return true;
      }
      if (reader.Name == LogonSecurityRoleList.XmlElementName)
      {
        String attrString;

        // Read roles list
        attrString = reader.AttrToString("Roles");
        attrString = XmlDocWriter.DecryptString(attrString, false);
        XmlDocReader.ReadString(attrString, null, m_Roles);

        return true;
      }
      // Any other element is reported as not handled.
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      writer.WriteAttr("LogupTimeout", m_UserLogupTimoutInterval);
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      // Write Role List
      writer.WriteStartElement(LogonSecurityRoleList.XmlElementName);
      // Roles are written before users, each inside its own list element.
      string ss = XmlDocWriter.WriteToString(m_Roles);
      ss = XmlDocWriter.CryptString(ss, false); // use hard coded crypt algorithm and not password crypt.
      writer.WriteAttr("Roles", ss);
      writer.WriteEndElement();

      // Write User List
      writer.WriteStartElement(LogonSecurityUserList.XmlElementName);
      ss = XmlDocWriter.WriteToString(m_Users);
      ss = XmlDocWriter.CryptString(ss, false); // use hard coded crypt algorithm and not password crypt.
      writer.WriteAttr("Users", ss);
      writer.WriteEndElement();
    }
    #endregion

    public virtual void Save()
    {
      // Save to file

      // Create the working directory if it does not exist
      String dir = m_Sys.WorkingDirectory;
      System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(dir);
      // The directory is created first so that WriteToFile has a place to write the file.
      if (!info.Exists) info.Create();         

      String filePath = System.IO.Path.Combine(m_Sys.WorkingDirectory, FileName);
      XmlDocWriter.WriteToFile(this, filePath, XmlOptions.None);
    }

    public virtual void Open()
    {
      String szFile = System.IO.Path.Combine(m_Sys.WorkingDirectory, FileName);

      // A missing file leaves the current lists untouched. Open does not call Clear, so anything
      // read is added to the lists as they stand.
      if (!System.IO.File.Exists(szFile)) return; // fail gracefully

      XmlDocReader.ReadFile(szFile, null, this);
    }

    public void Clear()
    {
      // Users need to go
      this.m_Users.Clear();

      // Roles need to go
      this.m_Roles.Clear();
    }


    #region ISecurable
    public bool CanAccess(AccessRight right, bool authorize)
    {
      // Returns false when no system is attached.
      if (m_Sys != null && m_Sys.CanAccess(right, authorize))
        return true;
      return false;
    }

    #endregion

    #region IModifiable members

    public PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
    {
      if (m_PropertyInfoList == null)
      {
        m_PropertyInfoList = new PropertyModifiableInfoList();
        m_PropertyInfoList.Add(new PropertyModifiableInfo("UserLogupTimoutInterval", Modifiable.IsInteractive, ChangeEffectLevel.ForceRestart));
      }

      // Returns null for any property name other than UserLogupTimoutInterval.
      PropertyModifiableInfo ret = m_PropertyInfoList[propName];

       if (ret == null)
        return null;

      // The shared static entry is cloned before it is marked IsAuthorized, so one caller's
      // authorization does not change what other callers or instances see.
      if (ret.Modifiable == Modifiable.IsInteractive && CanAccess(ret.Access, authorizeModify))
      {
        ret = ret.Clone();
        ret.Modifiable = Modifiable.IsAuthorized;
      }
      return ret;
    }
    #endregion

  }
}
