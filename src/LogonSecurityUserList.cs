/*
 * Holds the accounts of one LogonSecurity in a dictionary keyed by name, compared invariantly and
 * case-insensitively. The public Add and Remove change it directly. The explicit
 * ILogonSecurityUserList versions first ask the owner for write access and silently do nothing, or
 * return null, when it is refused. XML import builds each user element, imports it, then adds it
 * under its imported name. Export writes every entry.
 */
using QuataTro.Automation;
using System;
using QuataTro.Util;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

namespace QuataTro.Config
{
  #region LogonSecurityUserList
  public class LogonSecurityUserList : ILogonSecurityUserList
  {
    public const string XmlElementName = "LogonSecurityUserList";

    #region private data

    /// <summary>
    /// Keys are the names users had when added. LogonSecurityUser renames keep them current by
    /// removing and re-adding themselves.
    /// </summary>
    private Dictionary<string, ILogonSecurityUser> m_Users;
    private LogonSecurity m_LogonSecurity;

    #endregion

    #region C'tors

    public LogonSecurityUserList(LogonSecurity security) 
    {
      m_Users = new Dictionary<string, ILogonSecurityUser>(StringComparer.Create(CultureInfo.InvariantCulture, true));
      m_LogonSecurity = security;
    }

    #endregion

    #region ILogonSecurityUserList implementation

    /// <summary>
    /// Null or empty names return null instead of reaching the dictionary. Lookups ignore case, so
    /// "ADMIN" finds "admin".
    /// </summary>
    public ILogonSecurityUser this[ string name ]
    {
      get
      {
        if (String.IsNullOrEmpty(name))
          return null;

        ILogonSecurityUser user;
        m_Users.TryGetValue(name, out user);
        return user;
      }
    }

    /// <summary>
    /// A duplicate in any letter case throws NameInUse. The name is set before insertion, so the
    /// iName setter sees no previous name and does not touch the list. An empty name throws from
    /// iName before anything is added.
    /// </summary>
    public ILogonSecurityUser Add(string userName)
    {
      if (m_Users.ContainsKey(userName))
        throw new GEException(ExceptionResources.NameInUse, userName);
      LogonSecurityUser user = new LogonSecurityUser(m_LogonSecurity);
      user.iName = userName;
      m_Users.Add(userName, user);
      return user;
    }

    /// <summary>
    /// Returns null, not an exception, when write access is refused.
    /// </summary>
    ILogonSecurityUser ILogonSecurityUserList.Add(string userName)
    {
      if (m_LogonSecurity != null)
      {
        if (!m_LogonSecurity.CanAccess(AccessRight.Write, true))
          return null;
      }
      return Add(userName);
    }

    /// <summary>
    /// Keyed by user.Name, which for LogonSecurityUser returns iName.
    /// </summary>
    public void Add(ILogonSecurityUser user)
    {
      if (m_Users.ContainsKey(user.Name))
        throw new GEException(ExceptionResources.NameInUse, user.Name);
      m_Users.Add(user.Name, user);
    }

    void ILogonSecurityUserList.Add(ILogonSecurityUser user)
    {
      if (m_LogonSecurity != null)
      {
        if (!m_LogonSecurity.CanAccess(AccessRight.Write, true))
          return;
      }
      Add(user);
    }

    /// <summary>
    /// Removing an absent name is a no-op.
    /// </summary>
    public void Remove(ILogonSecurityUser user)
    {
      if (m_Users.ContainsKey(user.Name))
        m_Users.Remove(user.Name);
    }

    void ILogonSecurityUserList.Remove(ILogonSecurityUser user)
    {
      if (m_LogonSecurity != null)
      {
        if (!m_LogonSecurity.CanAccess(AccessRight.Write, true))
          return;
      }
      Remove(user);
    }

    public void Remove(string userName)
    {
      if (m_Users.ContainsKey(userName))
        m_Users.Remove(userName);
    }

    void ILogonSecurityUserList.Remove(string userName)
    {
      if (m_LogonSecurity != null)
      {
        if (!m_LogonSecurity.CanAccess(AccessRight.Write, true))
          return;
      }
      Remove(userName);
    }

    public void CopyTo(ILogonSecurityUser[] array, int idx) 
    { 
      m_Users.Values.CopyTo(array, idx); 
    }

    #endregion

    #region ICollection implementation

    public int Count
    {
      get { return m_Users.Count; }
    }

    #endregion

    #region IEnumerable implenentation

    public IEnumerator<ILogonSecurityUser> GetEnumerator()
    {
      return m_Users.Values.GetEnumerator();
    }

    IEnumerator  System.Collections.IEnumerable.GetEnumerator()
    {
      return m_Users.Values.GetEnumerator();
    }

    #endregion

    #region IXmlSerialize implentation

    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
    }

    /// <summary>
    /// Uses the public Add, so import is not access-checked. A name repeated in the XML throws
    /// NameInUse.
    /// </summary>
    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name == LogonSecurityUser.XmlElementName)
      {
        LogonSecurityUser user = new LogonSecurityUser(m_LogonSecurity);
        reader.Import(user);
        Add(user);
        return true;
      }
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      // Each entry is written as a LogonSecurityUser element.
      foreach (LogonSecurityUser user in m_Users.Values)
      {
        writer.Export(user, LogonSecurityUser.XmlElementName);
      }
    }

    #endregion

    #region ICollection implentation

    public void CopyTo(Array array, int index)
    {
      ((ICollection)m_Users.Values).CopyTo(array, index);
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public object SyncRoot
    {
      // Uses the dictionary's own SyncRoot, while IsSynchronized reports false.
      get { return ((ICollection)m_Users).SyncRoot; }
    }

  #endregion
    /// <summary>
    /// Empties the list with no access check.
    /// </summary>
    public void Clear()
    {
      m_Users.Clear();
    }
  }
  #endregion
}
