using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using QuataTro.Automation;

namespace QuataTro.Util
{
  /// <summary>
  /// Writes an object as an XML document (read back by XmlDocReader), and enciphers texts kept in
  /// documents.
  /// </summary>
  public static class XmlDocWriter
  {
    /// <summary>
    /// The library's own key for texts enciphered without a password.
    /// </summary>
    private static byte[] m_LibraryKey = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("QuataTro.Util.XmlDocWriter/SystemConfig document key"));

    /// <summary>
    /// The object's document as a string.
    /// </summary>
    public static string WriteToString(IXmlSerialize xmlSerializable)
    {
      return new XmlTextWriterEx(xmlSerializable).Document.OuterXml;
    }

    /// <summary>
    /// Writes the object's document to the file.
    /// </summary>
    public static void WriteToFile(IXmlSerialize xmlSerializable, string fileName, XmlOptions options)
    {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.Encoding = new UTF8Encoding(false);
      using (XmlWriter writer = XmlWriter.Create(fileName, settings))
      {
        new XmlTextWriterEx(xmlSerializable).Document.Save(writer);
      }
    }

    /// <summary>
    /// Enciphers the text (AES with the library's own key, a new IV each time) and returns it in
    /// base64. The library keeps no user's password to make a key from, so passwordCrypt is not
    /// read; its callers pass false.
    /// </summary>
    public static string CryptString(string text, bool passwordCrypt)
    {
      using (Aes aes = CreateCipher())
      {
        aes.GenerateIV();
        using (ICryptoTransform encryptor = aes.CreateEncryptor())
        {
          byte[] plain = Encoding.UTF8.GetBytes(text);
          byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
          byte[] result = new byte[aes.IV.Length + cipher.Length];
          Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
          Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
          return Convert.ToBase64String(result);
        }
      }
    }

    /// <summary>
    /// Deciphers a text made by CryptString; as there, passwordCrypt is not read.
    /// </summary>
    public static string DecryptString(string text, bool passwordCrypt)
    {
      byte[] data = Convert.FromBase64String(text);
      using (Aes aes = CreateCipher())
      {
        byte[] iv = new byte[aes.BlockSize / 8];
        Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
        aes.IV = iv;
        using (ICryptoTransform decryptor = aes.CreateDecryptor())
        {
          byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
          return Encoding.UTF8.GetString(plain);
        }
      }
    }

    private static Aes CreateCipher()
    {
      Aes aes = Aes.Create();
      aes.Key = m_LibraryKey;
      return aes;
    }
  }
}
