/*
 * Keeps every translation of one diagnostic message id in a dictionary keyed by language display
 * name. The primary and second language properties look up the system's languages through the
 * parent chain (m_Parent.Parent.System). On the first real change they create the entry and mark
 * the owning list as changed. Import builds entries from child elements, and export writes them
 * back in dictionary order. Search checks the locator id and the three message texts, while
 * Replace never changes anything. Editability comes from a static table that is shared by all
 * instances. A property is made read-only when its language is English or when no alternate
 * language is set.
 */
using System;
using System.Collections.Generic;


using QuataTro;
using QuataTro.Util;
using QuataTro.Automation;


namespace QuataTro.Config.SystemConfig
{
	#region DiagnosticTranslationPerMessageId

	public class DiagnosticTranslationPerMessageId : IDiagnosticTranslationPerMessageId
	{
		public const string XmlElementName = "DiagnosticTranslationPerMessageId";

		private IDiagnosticTranslationsPerType m_Parent;


		private int m_MessageId;



		/// <summary>
		/// Keys compare without regard to case, so "english" and "English" find the same entry. If
		/// two imported entries differ only in case, the later one replaces the earlier.
		/// </summary>
		private Dictionary<string, IDiagnosticTranslationMessagePerLanguage> m_TranslationPerLanguageDict
			= new Dictionary<string, IDiagnosticTranslationMessagePerLanguage>(
				System.StringComparer.InvariantCultureIgnoreCase);

		public DiagnosticTranslationPerMessageId(IDiagnosticTranslationsPerType parent, int messageId)
		{
			m_Parent = parent;
			m_MessageId = messageId;
		}

		/// <summary>
		/// Used on import: MessageId stays 0 until ImportXmlAttributes reads it.
		/// </summary>
		public DiagnosticTranslationPerMessageId(IDiagnosticTranslationsPerType parent)
		{
			m_Parent = parent;

		}



		public Dictionary<string, IDiagnosticTranslationMessagePerLanguage> TranslationPerLanguageDict
		{
			get { return m_TranslationPerLanguageDict; }
		}
		public int MessageId
		{
			get { return m_MessageId; }
		}
		public IDiagnosticTranslationsPerType Parent
		{
			get { return m_Parent; }
		}

		#region ILocatable
		/// <summary>
		/// The message id as a decimal string. For id 42, LocatorID becomes
		/// "DiagnosticTranslationPerMessageId:42".
		/// </summary>
		public string Name
		{
			get { return m_MessageId.ToString(); }
		}
		#endregion

		#region IDiagnosticTranslationPerMessageId
		public string EnglishMessageText
		{
			get
			{
				// english should always be in the dictionary, but as a precaution
				// will check the dictionary first, then then the product messages

				IDiagnosticTranslationMessagePerLanguage translation;
				if (m_TranslationPerLanguageDict.TryGetValue("English", out translation))
				{
					return translation.MessageText;
				}

				// Reached only when there is no English entry. The text then comes from the
				// grandparent's product messages, found by this type and message id.
				string productMessage;
				m_Parent.Parent.GetProductMessage(m_Parent.Type, m_MessageId, out productMessage);
				return productMessage;
			}
		}
		public string PrimaryLanguageMessageText
		{
			get
			{
				IDiagnosticTranslationMessagePerLanguage translation;
				if (m_TranslationPerLanguageDict.TryGetValue(m_Parent.Parent.System.PrimaryLanguage.DisplayName,
																out translation))
				{
					return translation.MessageText;
				}
				// A missing entry reads as an empty string, not null. Search and the setter's
				// comparison both rely on this.
				return string.Empty;

			}
			set	
			{
				// Compares against the current getter value, so writing the same text changes
				// nothing and sets no flags. For example, writing "" when there is no entry
				// creates no entry.
				if (value != PrimaryLanguageMessageText)
				{
					IDiagnosticTranslationMessagePerLanguage translation;
					if (!m_TranslationPerLanguageDict.TryGetValue(m_Parent.Parent.System.PrimaryLanguage.DisplayName,
																	out translation))
					{
						translation = new DiagnosticTranslationMessagePerLanguage(
							this, m_Parent.Parent.System.PrimaryLanguage.DisplayName);

						// Stored under the same display name the getter looks up, so the next read
						// finds the new entry.
						m_TranslationPerLanguageDict[m_Parent.Parent.System.PrimaryLanguage.DisplayName]
									= translation;
					}


					translation.MessageText = value;

					//we have an entry now, it might not have previously been in list then
					m_Parent.Parent.AddLanguageToSupportedLanguagesDict(m_Parent.Parent.System.PrimaryLanguage.DisplayName);

					// Runs only when the text actually changed. It stamps the time and sets the
					// changed flag on the owning list.
					m_Parent.Parent.DateTimeLastChanged = DateTime.UtcNow;
					m_Parent.Parent.DiagnosticTranslationsChanged = true;

				}
			}
		}
		public string SecondLanguageMessageText
		{
			get
			{

				IDiagnosticTranslationMessagePerLanguage translation;
				// With no alternate language configured, the getter returns an empty string.
				if (m_Parent.Parent.System.AlternateLanguage != null
					&& m_TranslationPerLanguageDict.TryGetValue(m_Parent.Parent.System.AlternateLanguage.DisplayName,
																out translation))
				{
					return translation.MessageText;
				}

				return string.Empty;

			}
			set
			{
				// If there is no alternate language, the write is ignored with no error and no
				// flags are set.
				if (value != SecondLanguageMessageText && m_Parent.Parent.System.AlternateLanguage != null)
				{
					IDiagnosticTranslationMessagePerLanguage translation;
					if (!m_TranslationPerLanguageDict.TryGetValue(m_Parent.Parent.System.AlternateLanguage.DisplayName,
																	out translation))
					{
						translation = new DiagnosticTranslationMessagePerLanguage(
							this, m_Parent.Parent.System.AlternateLanguage.DisplayName);

						m_TranslationPerLanguageDict[m_Parent.Parent.System.AlternateLanguage.DisplayName]
									= translation;
					}


					translation.MessageText = value;

					//we have an entry now, it might not have previously been in list then
					m_Parent.Parent.AddLanguageToSupportedLanguagesDict(m_Parent.Parent.System.AlternateLanguage.DisplayName);

					m_Parent.Parent.DateTimeLastChanged = DateTime.UtcNow;
					m_Parent.Parent.DiagnosticTranslationsChanged = true;
				}
			}
		}
		/// <summary>
		/// Empties only this object's language entries. Removing the object from its parent's
		/// dictionary is up to the caller, as DiagnosticTranslationsPerType.Delete does.
		/// </summary>
		public void Delete()
		{
			m_TranslationPerLanguageDict.Clear();
		}
		#endregion

		public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
		{
			m_MessageId = reader.AttrToInt32("MessageId");
		}
		public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
		{
			// Every child element is taken as a per-language entry, and its language comes from
			// its own attributes. Returning true tells the reader the element was consumed.
			DiagnosticTranslationMessagePerLanguage translation = new DiagnosticTranslationMessagePerLanguage(this);
			reader.Import(translation);

			// Keyed by the imported language, so a repeated language overwrites the earlier entry.
			m_TranslationPerLanguageDict[translation.Language] = translation;

			return true;
		}

		public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
		{
			writer.WriteAttr("MessageId", m_MessageId);
		}
		public virtual void ExportXmlElements(IXmlTextWriterEx writer)
		{
			foreach (KeyValuePair<string, IDiagnosticTranslationMessagePerLanguage> messageKv in m_TranslationPerLanguageDict)
			{
				writer.WriteStartElement("DiagnosticTranslationMessagePerLanguage");
				writer.Export(messageKv.Value);
				writer.WriteEndElement();
			}
		}


		#region ILocatable Members

		// Errors in locating should be discovered in Verify
		// Thereafter, they should only throw an exception
		public string LocatorID
		{
			get { return GetType().Name + ":" + Name; }
		}

		public Locator Location
		{
			get { return m_Parent.Location.Add(LocatorID); }
		}

		/// <summary>
		/// This is a leaf, so there are no children to descend into. It returns this only when both
		/// the locator part at index and the full location match.
		/// </summary>
		public ILocatable Find(Locator loc, int index)
		{
			if (LocatorID != loc[index])
				return null;
			if (Location == loc.Location)
				return this;

			return null;
		}

		#endregion

		#region ISearch Members

		public virtual bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
		{
			bool found = false;
			// The checks stop at the first match, so this is added to results at most once.
			// Evaluating EnglishMessageText may fall back to the product message lookup.
			if (SearchResults.SearchString(searchText, LocatorID, howTo, options)
				|| SearchResults.SearchString(searchText, EnglishMessageText, howTo, options)
				|| SearchResults.SearchString(searchText, PrimaryLanguageMessageText, howTo, options)
				|| SearchResults.SearchString(searchText, SecondLanguageMessageText, howTo, options))
			{
				results.Add(this);
				found = true;
			}

			return found;
		}

		#endregion

		#region IReplace Members
		public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo,
							SearchOptions options, SearchResults results,
							out IUndoRecord undoRecord,
							out ChangeEffectLevel changeEffect)
		{
			// Replacement is not supported here: it always reports no change and returns no undo
			// record.
			undoRecord = null;
			changeEffect = ChangeEffectLevel.ChangesNothing;
			return false;
		}
		#endregion




		#region IModifiable Members

		public PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
		{
			// The table is built on the first call and then shared by every instance through the
			// static field.
			if (m_PropertyInfoList == null)
			{
				m_PropertyInfoList = new PropertyModifiableInfoList();

				m_PropertyInfoList.Add(new PropertyModifiableInfo("MessageId", Modifiable.Not, ChangeEffectLevel.AffectsProductExports));
				m_PropertyInfoList.Add(new PropertyModifiableInfo("EnglishMessageText", Modifiable.Not, ChangeEffectLevel.AffectsProductExports));

				m_PropertyInfoList.Add(new PropertyModifiableInfo("PrimaryLanguageMessageText", Modifiable.IfModifyEnabled, ChangeEffectLevel.AffectsProductExports));
				m_PropertyInfoList.Add(new PropertyModifiableInfo("SecondLanguageMessageText", Modifiable.IfModifyEnabled, ChangeEffectLevel.AffectsProductExports));
			}


			// A property name not in the table returns null.
			PropertyModifiableInfo info = m_PropertyInfoList[propName];
			if (info == null)
			{
				return info;
			}

			if (propName == "PrimaryLanguageMessageText")
			{
				// When the primary language is English, this property is forced read-only, like
				// EnglishMessageText.
				if (string.Equals("English", m_Parent.Parent.System.PrimaryLanguage.DisplayName
									, StringComparison.InvariantCultureIgnoreCase))
				{
					// Cloned so the shared static table entry keeps its original setting.
					info = info.Clone();
					info.Modifiable = Modifiable.Not;
					return info;
				}
			}
			if (propName == "SecondLanguageMessageText")
			{
				// Read-only when there is no alternate language, since the setter would ignore the
				// write, or when the alternate language is English.
				if (m_Parent.Parent.System.AlternateLanguage == null
					|| (m_Parent.Parent.System.AlternateLanguage != null
						&& string.Equals("English", m_Parent.Parent.System.AlternateLanguage.DisplayName
											, StringComparison.InvariantCultureIgnoreCase)))
				{
					info = info.Clone();
					info.Modifiable = Modifiable.Not;
					return info;
				}
			}

			// IfModifyEnabled becomes Yes only when CanAccess allows it. Otherwise the entry is
			// returned still set to IfModifyEnabled.
			if (info.Modifiable == Modifiable.IfModifyEnabled && CanAccess(info.Access, authorizeModify))
			{
				// Must make a copy, so can't modify the table entry
				info = info.Clone();
				info.Modifiable = Modifiable.Yes;
			}

			return info;
		}

		public virtual bool CanAccess(AccessRight right, bool authorize)
		{
			// With no system attached, access is granted.
			return m_Parent.Parent.System == null || m_Parent.Parent.System.CanAccess(right, authorize);
		}
		#endregion
		protected PropertyModifiableInfo CheckModify(string propName)
		{
			return PropertyModifiableInfo.CheckModify(propName, this);
		}

		#region data
		/// <summary>
		/// Static, so one table serves every instance of this class.
		/// </summary>
		static private PropertyModifiableInfoList m_PropertyInfoList;
		#endregion

	}

	#endregion

}
