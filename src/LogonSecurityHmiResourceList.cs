/*
 * Keeps the set of HMI resource names linked to the owning LogonSecurity, using a dictionary whose
 * key and value are both the name and whose comparer ignores case. The names are read and written
 * as HmiResources/HmiResource elements, and the indexer turns a listed name into the system's
 * resource object. Interface Add and Remove first check FullWrite access through the owner, while
 * the public overloads skip that check.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using QuataTro.Automation;
using QuataTro.Util;

namespace QuataTro.Config
{
  /// <summary>
  /// This class represents the RoleList As Related to an HMI Resource
  /// </summary>
  public class LogonSecurityHmiResourceList : ILogonSecurityHmiResourceList, IEnumerable<String>, IEnumerable, IXmlSerialize, IXmlSerializable
  {
    public const string XmlElementName = "LogonSecurityHmiResourceList";
    /// <summary>
    /// Each value keeps the spelling the name had when it was added, and enumeration and export use
    /// that spelling.
    /// </summary>
    private Dictionary<string, string> m_ResourcesNames;

    private LogonSecurity m_LogonSecurity; // where am I

    public LogonSecurityHmiResourceList(LogonSecurity security)
    {
      m_ResourcesNames = new Dictionary<string, string>(StringComparer.Create(CultureInfo.InvariantCulture, true));// Use an case insensitive comparer on the name of the HmiResource.

      m_LogonSecurity = security;
    }

    public IHmiResource this[string name]
    {
      get
      {
        // A name not in this list, or an owner that is null, gives null. Otherwise the lookup goes
        // to the system's HmiResources under the name as passed.
        if (m_ResourcesNames.ContainsKey(name) && (m_LogonSecurity != null))
        {
          return m_LogonSecurity.TheSystem.HmiResources[name];
        }
        return null;
      }
    }

    public void Add(string resourceName)
    {
      // The check ignores case, so adding "PUMP" after "Pump" throws NameInUse.
      if (m_ResourcesNames.ContainsKey(resourceName))
      {
        throw new GEException(ExceptionResources.NameInUse, resourceName);
      }
      m_ResourcesNames.Add(resourceName, resourceName);
    }

    void ILogonSecurityHmiResourceList.Add(string resourceName)
    {
      // When access is denied the call returns silently with nothing added and no exception. With
      // no owner, the add goes ahead.
      if (m_LogonSecurity != null && !m_LogonSecurity.CanAccess(AccessRight.FullWrite, true))
        return;
      Add(resourceName);
    }

    public void Remove(string resourceName)
    {
      // Removing a name that is not listed does nothing.
      if (m_ResourcesNames.ContainsKey(resourceName))
      {
        m_ResourcesNames.Remove(resourceName);
      }
    }

    void ILogonSecurityHmiResourceList.Remove(String resourceName)
    {
      if (m_LogonSecurity != null && !m_LogonSecurity.CanAccess(AccessRight.FullWrite, true))
        return;
      Remove(resourceName);
    }

    public int Count
    {
      get { return m_ResourcesNames.Count; }
    }

    /// <summary>
    /// Clear the list
    /// </summary>
    public void Clear()
    {
      m_ResourcesNames.Clear();
    }

    public bool Contains(String hmiResourceName)
    {
      return m_ResourcesNames.ContainsKey(hmiResourceName);
    }

    #region IEnumerable<String> Members

    public IEnumerator<String> GetEnumerator()
    {
      return m_ResourcesNames.Values.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return m_ResourcesNames.Values.GetEnumerator();
    }

    #endregion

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
    /// <returns>true is sucessfull</returns>
    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      if (reader.Name == "HmiResources")
      {
        // Only HmiResource children with a non-empty Name are added. A duplicate name throws from
        // Add and stops the import.
        for (string s = reader.FirstChild(); s != null; s = reader.NextChild())
        {
          if (s.Equals("HmiResource"))
          {
            String resourceName = reader.AttrToString("Name");
            if (!String.IsNullOrEmpty(resourceName))
            {
              this.Add(resourceName);
            }
          }
        }
        return true;
      }
      else
        return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
      // Writes the same element and attribute names that ImportXmlElement reads, so the list can
      // be read back in.
      writer.WriteStartElement("HmiResources");
      foreach (string name in m_ResourcesNames.Values)
      {
        writer.WriteStartElement("HmiResource");
        writer.WriteAttributeString("Name", name);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }
  }
}
