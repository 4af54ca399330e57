/*
 * Groups the per-message-id translations of one diagnostic type in a dictionary keyed by message
 * id, under a parent translations list. It serialises as a "Type" attribute plus one child element
 * for each message id. Locator lookups and searches are passed down to the children. Delete
 * empties every child before clearing the dictionary, and can stamp modification times on the
 * parent and its system. Replace never changes anything.
 */
using System;
using System.Collections.Generic;

using QuataTro;
using QuataTro.Util;
using QuataTro.Automation;


namespace QuataTro.Config.SystemConfig
{
	#region DiagnosticTranslationsPerType

	public class DiagnosticTranslationsPerType: IDiagnosticTranslationsPerType
	{
		public const string XmlElementName = "DiagnosticTranslationsPerType";

		private IDiagnosticTranslationsList m_Parent;	// could be a SystemDiagnosticTranslations or a Project


		private string m_Type;

		/// <summary>
		/// Keyed by MessageId, so importing two children with the same id keeps only the last.
		/// </summary>
		private Dictionary<int, IDiagnosticTranslationPerMessageId> m_TranslationPerMessageIdDict
			= new Dictionary<int, IDiagnosticTranslationPerMessageId>();

		public DiagnosticTranslationsPerType(IDiagnosticTranslationsList parent, string type)
		{
			m_Parent = parent;
			m_Type = type;
		}

		/// <summary>
		/// Used on import: the type stays null until ImportXmlAttributes reads it.
		/// </summary>
		public DiagnosticTranslationsPerType(IDiagnosticTranslationsList parent)
		{
			m_Parent = parent;

		}



		public Dictionary<int, IDiagnosticTranslationPerMessageId> TranslationPerMessageIdDict
		{
			get { return m_TranslationPerMessageIdDict; }
		}
		public string Type
		{
			get { return m_Type; }
		}
		public IDiagnosticTranslationsList Parent
		{
			get { return m_Parent; }
		}

		#region ILocatable
		public string Name
		{
			get { return m_Type.ToString(); }
		}
		#endregion

		#region IDiagnosticTranslationsPerType
		/// <summary>
		/// Each child's Delete runs first so its language entries are emptied, then the dictionary
		/// is cleared. An empty dictionary does nothing. Timestamps and the changed flag are set
		/// only when entries were removed and setModificationFlags is true.
		/// </summary>
		public void Delete(bool setModificationFlags)
		{
			if (m_TranslationPerMessageIdDict.Count > 0)
			{

				foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> messageKv in m_TranslationPerMessageIdDict)
				{
					messageKv.Value.Delete();
				}

				m_TranslationPerMessageIdDict.Clear();
				if (setModificationFlags)
				{
					m_Parent.System.DocumentModificationTime = DateTime.UtcNow;

					m_Parent.DateTimeLastChanged = DateTime.UtcNow;
					m_Parent.DiagnosticTranslationsChanged = true;
				}
			}
		}
		#endregion

		public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
		{
			m_Type = reader.AttrToString("Type");
		}
		/// <summary>
		/// Every child element is taken as a per-message-id entry, and its id comes from the
		/// child's own attributes. Returning true marks the element as consumed.
		/// </summary>
		public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
		{
			DiagnosticTranslationPerMessageId translation = new DiagnosticTranslationPerMessageId(this);
			reader.Import(translation);

			m_TranslationPerMessageIdDict[translation.MessageId] = translation;

			return true;
		}

		public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
		{
			writer.WriteAttr("Type", m_Type);
		}
		public virtual void ExportXmlElements(IXmlTextWriterEx writer)
		{

			foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> messageKv in m_TranslationPerMessageIdDict)
			{
				writer.WriteStartElement("DiagnosticTranslationPerMessageId");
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
		/// This object must match the locator part at index. If the whole locator is this object's
		/// location, it returns this. Otherwise it moves to the next part and hands the lookup to
		/// the first child whose location is contained in the locator. For example,
		/// ".../DiagnosticTranslationsPerType:X/DiagnosticTranslationPerMessageId:42" is passed to
		/// the child for id 42.
		/// </summary>
		public ILocatable Find(Locator loc, int index)
		{
			if (LocatorID != loc[index])
				return null;
			if (Location == loc.Location)
				return this;
			index++;
			foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> mkv in m_TranslationPerMessageIdDict)
				if (mkv.Value.Location.Contains(loc))
					return mkv.Value.Find(loc, index);
			return null;
		}

		#endregion

		#region ISearch Members

		public virtual bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
		{
			bool found = false;
			// A match on this object's own LocatorID adds it to results.
			if (SearchResults.SearchString(searchText, LocatorID, howTo, options))
			{
				results.Add(this);
				found = true;
			}

			// Every child is searched even after a match, so results collects all hits. found
			// becomes true if any of them matched.
			foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> mkv in m_TranslationPerMessageIdDict)
			{
				found |= mkv.Value.Search(searchText, howTo, options, results);
			}
			return found;
		}

		#endregion

		#region IReplace Members
		/// <summary>
		/// Replacement is not supported here: it always reports no change and returns no undo
		/// record.
		/// </summary>
		public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo,
							SearchOptions options, SearchResults results,
							out IUndoRecord undoRecord,
							out ChangeEffectLevel changeEffect)
		{
			undoRecord = null;
			changeEffect = ChangeEffectLevel.ChangesNothing;
			return false;
		}
		#endregion




	}

	#endregion

}
