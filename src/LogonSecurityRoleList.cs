/*
 * Keeps roles in a dictionary keyed by role name, with a comparer that ignores case. Its public
 * Add and Remove overloads go straight to the dictionary, while the interface versions first check
 * FullWrite access through the owning LogonSecurity. Duplicate names throw NameInUse. Each role is
 * read and written as its own LogonSecurityRole element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using QuataTro.Automation;

namespace QuataTro.Config
{
  /// <summary>
  /// This implements the Role List.
  /// </summary>
  public class LogonSecurityRoleList : ILogonSecurityRoleList, IEnumerable<ILogonSecurityRole>, ICollection, IEnumerable, IXmlSerialize, IXmlSerializable
  {
    #region IRoleList Members
    public const string XmlElementName = "LogonSecurityRoleList";
    // Class members
    private Dictionary<string, ILogonSecurityRole> m_Roles = null;

    // LogonSecurity
    LogonSecurity m_LogonSecurity = null;

    public LogonSecurityRoleList(LogonSecurity security)
    {
      // Use an case insensitive comparer on the name of the Role.
      m_Roles = new Dictionary<string, ILogonSecurityRole>(StringComparer.Create(CultureInfo.InvariantCulture, true));
      m_LogonSecurity = security;
    }
    /// <summary>
    /// Null or empty names give null, as do unknown ones, since TryGetValue leaves value at null.
    /// </summary>
    public ILogonSecurityRole this[string name]
    {
      get
      {
        if (String.IsNullOrEmpty(name))
          return null;

        ILogonSecurityRole value;
        m_Roles.TryGetValue(name, out value);

        return value;
      }
    }
    

    /// <summary>
    /// Returns a new array of the dictionary keys, so a caller can change it without affecting the
    /// list.
    /// </summary>
    public string[] RoleNames
    {
      get
      {
        string[] ret = new string[m_Roles.Count];
        m_Roles.Keys.CopyTo(ret, 0);

        return ret;
      }
    }

    public ILogonSecurityRole Add(String name)
    {
      if (m_Roles.ContainsKey(name))
      {
        throw new GEException(ExceptionResources.NameInUse, name);
      }

      // Setting iName on a new role skips the rename logic, because its old name is empty. The
      // role is then added under the name as given.
      LogonSecurityRole role = new LogonSecurityRole(m_LogonSecurity);
      role.iName = name;
      m_Roles.Add(name, role);

      return role;
    }

    ILogonSecurityRole ILogonSecurityRoleList.Add(String name)
    {
      // Returns null when write access is denied, so callers have to handle a null role.
      if (m_LogonSecurity != null && !m_LogonSecurity.CanAccess(AccessRight.FullWrite, true))
        return null;
      return Add(name);
    }

    public void Add(ILogonSecurityRole role)
    {
      // The key is the role's current Name, so a role renamed with only a change of case still
      // sits under its earlier key.
      if (m_Roles.ContainsKey(role.Name))
      {
        throw new GEException(ExceptionResources.NameInUse, role.Name);
      }
      m_Roles.Add(role.Name, role);
    }

    void ILogonSecurityRoleList.Add(ILogonSecurityRole role)
    {
      if (m_LogonSecurity != null && !m_LogonSecurity.CanAccess(AccessRight.FullWrite, true))
        return;
      Add(role);
    }
    public void Remove(ILogonSecurityRole role)
    {
      // Removal uses the role's current name. A missing name does nothing.
      if (m_Roles.ContainsKey(role.Name))
      {
        m_Roles.Remove(role.Name);
      }
    }

    void ILogonSecurityRoleList.Remove(ILogonSecurityRole role)
    {
      if (m_LogonSecurity != null && !m_LogonSecurity.CanAccess(AccessRight.FullWrite, true))
        return;
      Remove(role);
    }

    public void Remove(String roleName)
    {
      if (m_Roles.ContainsKey(roleName))
      {
        m_Roles.Remove(roleName);
      }
    }

    void ILogonSecurityRoleList.Remove(String roleName)
    {
      if (m_LogonSecurity != null && !m_LogonSecurity.CanAccess(AccessRight.FullWrite, true))
        return;
      this.Remove(roleName);
    }
    
    public int Count
    {
      get
      {
        return m_Roles.Count;
      }
    }

    public IEnumerator<ILogonSecurityRole> GetEnumerator()
    {
      return m_Roles.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return m_Roles.Values.GetEnumerator();
    }

    #endregion

    #region ICopyFrom and ICopyTo Members

    /// <summary>
    /// Import XML attributes
    /// </summary>
    /// <param name="reader">readers</param>
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
    }

    /// <summary>
    /// Import child elements 
    /// </summary>
    /// <param name="reader">readers</param>
    /// <returns>ture is successfull</returns>
    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name == LogonSecurityRole.XmlElementName)
      {
        // Each role element makes a new role, fills it from the reader and then adds it. A
        // duplicate name throws and stops the import.
        LogonSecurityRole role = new LogonSecurityRole(m_LogonSecurity);
        reader.Import(role);
        this.Add(role);
        return true;
      }
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      // Export roles
      foreach (LogonSecurityRole role in m_Roles.Values)
      {
        writer.Export(role,LogonSecurityRole.XmlElementName);
      }
    }
    #endregion

    #region ICollection Members

    /// <summary>
    /// Copies the role objects, not their names, into the array from index onward.
    /// </summary>
    public void CopyTo(Array array, int index)
    {
      ((ICollection)m_Roles.Values).CopyTo(array, index);
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public object SyncRoot
    {
      get { return ((ICollection)m_Roles).SyncRoot; }
    }
    #endregion

    /// <summary>
    /// Clear the list
    /// </summary>
    public void Clear()
    {
      m_Roles.Clear();                  
    }
  }
}
