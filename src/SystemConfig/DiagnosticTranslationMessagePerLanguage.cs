/*
 * Holds one diagnostic message text for one language. It reads and writes both values as the
 * attributes "Language" and "MessageText" of a single XML element that has no children. The
 * parent-only constructor leaves the language unset until ImportXmlAttributes fills it in. The
 * two-argument constructor fixes the language when an entry is created in code. After that, only
 * MessageText can be changed.
 */
using QuataTro;
using QuataTro.Util;
using QuataTro.Automation;


namespace QuataTro.Config.SystemConfig
{
	#region DiagnosticTranslationMessagePerLanguage

	public class DiagnosticTranslationMessagePerLanguage: IDiagnosticTranslationMessagePerLanguage
	{
		public const string XmlElementName = "DiagnosticTranslationMessagePerLanguage";

		private IDiagnosticTranslationPerMessageId m_Parent;

		string m_Language;
		string m_MessageText;

		public DiagnosticTranslationMessagePerLanguage(IDiagnosticTranslationPerMessageId parent, string language)
		{
			m_Parent = parent;
			m_Language = language;
		}

		public DiagnosticTranslationMessagePerLanguage(IDiagnosticTranslationPerMessageId parent)
		{
			m_Parent = parent;

		}

		public string Language
		{
			get { return m_Language; }
		}
		public string MessageText
		{
			get { return m_MessageText; }
			set { m_MessageText = value; }
		}
		public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
		{
            m_Language = reader.AttrToString("Language");
			m_MessageText = reader.AttrToString("MessageText");
		}
		/// <summary>
		/// Returns false, so any nested element is not taken by this object; an entry has only
		/// attributes.
		/// </summary>
		public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
		{
			return false;
		}

		public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
		{
            writer.WriteAttr("Language", m_Language);
			writer.WriteAttr("MessageText", m_MessageText);
		}
		/// <summary>
		/// Writes nothing, so an exported entry is a single element whose attributes carry all its
		/// data.
		/// </summary>
		public virtual void ExportXmlElements(IXmlTextWriterEx writer)
		{
		}
	}
	#endregion


}
