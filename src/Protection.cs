using System;
using System.Collections.Generic;
using QuataTro.Automation;

namespace QuataTro.Config
{
  /// <summary>
  /// The rights of a component, each one guarded by a password of its own. A right with no
  /// password is granted to everyone; one with a password is refused, since this library takes no
  /// password from a user. The passwords are kept as SHA-256 hashes in the component's document.
  /// </summary>
  public class Protection : IProtection, IXmlSerialize
  {
    #region private data

    private Dictionary<AccessRight, string> m_PasswordHashes = new Dictionary<AccessRight, string>();
    private bool m_PasswordsValid = true;
    private bool m_Enabled = true;

    #endregion

    #region properties

    /// <summary>
    /// False until the document read supplies the protection (see InvalidatePasswords), or when
    /// the passwords it supplies are not hashes.
    /// </summary>
    public bool PasswordsValid
    {
      get { return m_PasswordsValid; }
    }

    /// <summary>
    /// While false, every right is granted.
    /// </summary>
    public bool Enabled
    {
      get { return m_Enabled; }
      set { m_Enabled = value; }
    }

    /// <summary>
    /// Turns the protection off until the object given back is disposed, which turns it on again.
    /// </summary>
    public IDisposable Disabler
    {
      get { return new ProtectionDisabler(this); }
    }

    #endregion

    #region methods

    public bool CanAccess(AccessRight right, bool authorize)
    {
      return !m_Enabled || !m_PasswordHashes.ContainsKey(right);
    }

    /// <summary>
    /// Takes every guard away.
    /// </summary>
    public void ClearPasswords()
    {
      m_PasswordHashes.Clear();
      m_PasswordsValid = true;
    }

    /// <summary>
    /// Marks the passwords invalid until a document supplies them.
    /// </summary>
    public void InvalidatePasswords()
    {
      m_PasswordHashes.Clear();
      m_PasswordsValid = false;
    }

    #endregion

    #region IXmlSerialize Members

    /// <summary>
    /// Each guarded right is an attribute named after the right, holding the password's hash.
    /// </summary>
    public void ImportXmlAttributes(IXmlTextReaderEx reader)
    {
      m_PasswordHashes.Clear();
      m_PasswordsValid = true;
      foreach (AccessRight right in Enum.GetValues(typeof(AccessRight)))
      {
        if (reader.HasAttribute(right.ToString()))
        {
          string hash = reader.AttrToString();
          if (!IsHash(hash))
          {
            m_PasswordsValid = false;
          }
          m_PasswordHashes[right] = hash;
        }
      }
    }

    public bool ImportXmlElement(IXmlTextReaderEx reader)
    {
      return false;
    }

    public void ExportXmlAttributes(IXmlTextWriterEx writer)
    {
      foreach (KeyValuePair<AccessRight, string> guard in m_PasswordHashes)
      {
        writer.WriteAttr(guard.Key.ToString(), guard.Value);
      }
    }

    public void ExportXmlElements(IXmlTextWriterEx writer)
    {
    }

    #endregion

    private static bool IsHash(string text)
    {
      try
      {
        return Convert.FromBase64String(text).Length == 32;
      }
      catch (FormatException)
      {
        return false;
      }
    }

    /// <summary>
    /// Turns its protection off while it lives.
    /// </summary>
    private class ProtectionDisabler : IDisposable
    {
      private Protection m_Protection;
      private bool m_WasEnabled;

      public ProtectionDisabler(Protection protection)
      {
        m_Protection = protection;
        m_WasEnabled = protection.Enabled;
        protection.Enabled = false;
      }

      public void Dispose()
      {
        if (m_Protection != null)
        {
          m_Protection.Enabled = m_WasEnabled;
          m_Protection = null;
        }
      }
    }
  }
}
