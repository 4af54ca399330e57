/*
 * Manages the diagnostic message text for one system configuration. English text is loaded once,
 * on first use, from the product assemblies through DiagnosticAlarmsHelper into a map of type,
 * then message id, then text. Non-English text lives in a tree of type, then message id, then
 * language; it is filled from a CSV import or from the XML file in the working directory, and
 * written back to CSV or XML. Lookups for English go to the product map; other languages go to the
 * translation tree, falling back to the COMMON type. Validation checks translations against the
 * English text, but only for the module types found in device configurations loaded by reflection.
 * The supported-language set and the change flag are shared by import, XML reading and XML
 * writing.
 */
using QuataTro.Automation;
using QuataTro.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;

namespace QuataTro.Config.SystemConfig
{
    public class DiagnosticTranslationsList : IDiagnosticTranslationsList
    {
        public const string XmlElementName = "DiagnosticTranslationsList";

        // indexed by [Type][MessageId]
        private Dictionary<string, Dictionary<int, string>> m_MaxCaseEnglishDict;

        // divided up by the Message Type --> MessageId --> Language --> Message Text
        private Dictionary<string, IDiagnosticTranslationsPerType> m_TranslationsPerTypeDict =
            new Dictionary<string, IDiagnosticTranslationsPerType>(StringComparer.InvariantCultureIgnoreCase);

        // true for every language for which we have translations
        private Dictionary<string, bool> m_SupportedLanguagesDict =
            new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Owning system. It supplies the working directory, the primary and alternate languages,
        /// the device list and the parent Location used to build this list's locator.
        /// </summary>
        private ISystem m_System;
        /// <summary>
        /// Set once in the constructor from a resource string. It forms the first half of
        /// LocatorID.
        /// </summary>
        private string  m_Name;
        /// <summary>
        /// Updated by Import and by Open when the change flag is set. It is read from the XML
        /// attribute, or set to the current UTC time when that attribute is absent.
        /// </summary>
        private DateTime m_DateTimeLastChanged;
        /// <summary>
        /// Set to true by Import when at least one row was stored. Cleared only by Open and by
        /// ExportXmlAttributes, so serializing the list counts as having saved the change.
        /// </summary>
        private bool m_DiagnosticTranslationsChanged;
        /// <summary>
        /// One-shot guard for CleanupDeprecatedDiagnostics. Nothing shown ever resets it, so
        /// translations loaded after the first cleanup are not pruned again.
        /// </summary>
        private bool m_CleanedupDeprecatedDiagnostics; // only do this once

        /// <summary>
        /// The constructor does no loading. English text is read lazily on the first
        /// MaxCaseEnglishDict access, and translations arrive through Open or Import.
        /// </summary>
        public DiagnosticTranslationsList(ISystem system)
        {
            m_System = system;
            m_Name = SystemConfigResources.DiagnosticTranslationsLocatorID;
        }

        /// <summary>
        /// Every reader in this class goes through this property, never the field, so the product
        /// assemblies are scanned on first need. The outer map compares type names
        /// case-insensitively; the inner maps are keyed by message id.
        /// </summary>
        public Dictionary<string, Dictionary<int, string>> MaxCaseEnglishDict
        {
            get
            {
                if (m_MaxCaseEnglishDict == null)
                {
                    ReadDiagnosticsfromDlls();
                }

                return m_MaxCaseEnglishDict;
            }
        }

        public bool DiagnosticTranslationsChanged
        {
            get { return m_DiagnosticTranslationsChanged; }
            set { m_DiagnosticTranslationsChanged = value; }
        }

        public DateTime DateTimeLastChanged
        {
            get { return m_DateTimeLastChanged; }
            set { m_DateTimeLastChanged = value; }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so callers that change it change this list's
        /// state directly.
        /// </summary>
        public Dictionary<string, IDiagnosticTranslationsPerType> TranslationsPerTypeDict
        {
            get { return m_TranslationsPerTypeDict; }
        }

        ///////////////////////////////////////////////////////////////////////
        // IDiagnosticTranslationsList interface methods
        ///////////////////////////////////////////////////////////////////////

        public ISystem System
        {
            get { return m_System; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// English bypasses the translation tree. The result is the product text, or the
        /// DiagnosticsNoTextFromDlls resource string when the type or id is unknown. For other
        /// languages the result is an empty string on any miss. COMMON is consulted only when the
        /// type exists but lacks the message id. If the type itself is missing, or the id exists
        /// but has no entry for the language, no fallback happens. Example: type VPRO has no id 12,
        /// so French text is taken from COMMON id 12 if present.
        /// </summary>
        public string GetDiagnosticMessage(string type, int messageId, string language)
        {
            string text = string.Empty;
            
            // English is now kept in Product .dll
            if (string.Equals(language, "English", StringComparison.InvariantCultureIgnoreCase))
            {
                // The boolean result is ignored because GetProductMessage always fills text,
                // either with the English message or with the placeholder resource.
                GetProductMessage(type, messageId, out text);
                return text;
            }

            IDiagnosticTranslationsPerType translationsPerType;
            if (m_TranslationsPerTypeDict.TryGetValue(type, out translationsPerType))
            {
                IDiagnosticTranslationPerMessageId translationPerMessageId;
                // When the type has this message id, its language entry is used, even if empty.
                // The else-if below runs only when the id is absent from this type.
                if (translationsPerType.TranslationPerMessageIdDict.TryGetValue(messageId, out translationPerMessageId))
                {
                    IDiagnosticTranslationMessagePerLanguage translationMessagePerLanguage;
                    if (translationPerMessageId.TranslationPerLanguageDict.TryGetValue(language, out translationMessagePerLanguage))
                    {
                        text = translationMessagePerLanguage.MessageText;
                    }
                }
                // if none were found then try Common
                else if (m_TranslationsPerTypeDict.TryGetValue("COMMON", out translationsPerType)
                         && translationsPerType.TranslationPerMessageIdDict.TryGetValue(messageId, out translationPerMessageId))
                {
                    IDiagnosticTranslationMessagePerLanguage translationMessagePerLanguage;
                    if (translationPerMessageId.TranslationPerLanguageDict.TryGetValue(language, out translationMessagePerLanguage))
                    {
                        text = translationMessagePerLanguage.MessageText;
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// English always counts as supported because its text comes from the product. For any
        /// other language, TryGetValue leaves supported false on a miss. Stored values are only
        /// ever true.
        /// </summary>
        public bool AnyDiagnosticTranslationsForThisLanguage(string language)
        {
            // English is now kept in Product .dll
            if (string.Equals(language, "English", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            
            bool supported = false;
            m_SupportedLanguagesDict.TryGetValue(language, out supported);
            
            return supported;
        }

        /// <summary>
        /// Marks the language in memory only. It reaches the file through the Languages attribute
        /// on the next XML export.
        /// </summary>
        public void AddLanguageToSupportedLanguagesDict(string language)
        {
            m_SupportedLanguagesDict[language] = true;
        }

        /// <summary>
        /// Creates the working directory if needed, then writes DiagnosticTranslations.xml there
        /// with this object as the source. The content comes from ExportXmlAttributes and
        /// ExportXmlElements below, and ExportXmlAttributes also clears the change flag.
        /// </summary>
        public virtual void Save()
        {
            string directory = m_System.WorkingDirectory;
            DirectoryInfo directoryInfo = new DirectoryInfo( directory );

            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            string filePath = Path.Combine (m_System.WorkingDirectory, FileName);
            // for now ignore all but minimum validation.
            XmlDocWriter.WriteToFile(this, filePath, XmlOptions.None);
        }

        /// <summary>
        /// Import all the diagnostics language text from a csv file
        /// file is the *.csv file.  This file should look like this:
        //      Type,MessageId,English,<add more languages for any of the army of reasons to want localizations>
        //      UCSC:,31350,Test message,Alternative message for some other reason I haven't thought of
        /// </summary>
        public int Import(string file, IErrorContext errorContext)
        {
            // The count is the number of CSV rows for which at least one language cell was stored.
            // Rows that fail or carry no usable text do not count, and they do not mark the
            // document changed. They may still leave new empty type or message entries behind.
            int numberOfDiagnosticsImported = ReadInCsvFile(file, errorContext);
            if (numberOfDiagnosticsImported > 0)
            {
                // The system's modification time and this list's own timestamp are both set, but
                // only when something was imported.
                m_System.DocumentModificationTime = DateTime.UtcNow;
                m_DateTimeLastChanged = DateTime.UtcNow;
                m_DiagnosticTranslationsChanged = true;
            }

            return numberOfDiagnosticsImported;
        }

        /// <summary>
        /// Export any or all of the diagnostics language text into a csv file
        /// file is the *.csv file.  This file will look like this:
        //      # Any comments begin with the '#' at the beginning of the line and are ignored on input
        //      Type,MessageId,English,<add more languages for any of the army of reasons to want localizations>
        //      UCSC:,31350,Test message,Alternative message for some other reason I haven't thought of
        /// type is any of the message types or 'ALL'
        /// </summary>
        public int Export(string file, string type)
        {
            // FileMode.Create overwrites any existing file. The English column is always written.
            // The primary and alternate language columns are added only when they are not English,
            // and the alternate only when it is set. Example: primary English and alternate French
            // give the header Type,MessageId,English,French.
            FileStream csvFile = new FileStream(file, FileMode.Create);
            // The parameterless UTF8Encoding writes no byte-order mark. ExportProductDiagnostics
            // uses Encoding.UTF8, which does write one.
            TextWriter writer = new StreamWriter(csvFile, new UTF8Encoding());
            string comment = "#Any English text in this .csv file is for reference only.  The master source for the English diagnostic text is from the Product .dlls.  This .csv file IS the source for non-English text.";
            writer.WriteLine(comment);

            // These flags are passed to WriteDiagnosticsPerType so that each data row has the same
            // language columns as the header.
            bool addPriLanguage = false;
            bool addSecLanguage = false;

            string header = "Type,MessageId,English";
            if (! string.Equals(m_System.PrimaryLanguage.DisplayName, "English", StringComparison.InvariantCultureIgnoreCase))
            {
                addPriLanguage = true;
                header += "," + m_System.PrimaryLanguage.DisplayName;
            }

            if (m_System.AlternateLanguage != null && ! string.Equals(m_System.AlternateLanguage.DisplayName, "English", StringComparison.InvariantCultureIgnoreCase))
            {
                addSecLanguage = true;
                header += "," + m_System.AlternateLanguage.DisplayName;
            }

            writer.WriteLine(header);

            int numberOfDiagnosticsWritten = 0;
            // ALL is matched case-insensitively. Any other value is looked up in the
            // case-insensitive type dictionary. An unknown type leaves a file with only the
            // comment and header lines and returns 0.
            if (type.Equals("ALL", StringComparison.InvariantCultureIgnoreCase))
            {
                foreach (KeyValuePair<string, IDiagnosticTranslationsPerType> typeKv in m_TranslationsPerTypeDict)
                {
                    numberOfDiagnosticsWritten += WriteDiagnosticsPerType(typeKv.Value, addPriLanguage, addSecLanguage, writer);
                }
            }
            else
            {
                IDiagnosticTranslationsPerType iDiagnosticTranslationsPerType;
                if (m_TranslationsPerTypeDict.TryGetValue(type, out iDiagnosticTranslationsPerType))
                {
                    numberOfDiagnosticsWritten = WriteDiagnosticsPerType(iDiagnosticTranslationsPerType, addPriLanguage, addSecLanguage, writer);
                }
            }

            // Closing the writer flushes its buffered text into the stream before the stream is
            // closed.
            writer.Close();
            csvFile.Close();

            // Counts data rows only. The comment and header lines are not included.
            return numberOfDiagnosticsWritten; 
        }

        /// <summary>
        /// Export the ENGLISH diagnostics text from all the diagnostic dlls into a csv file.
        /// This is not a configuration because this text is never part of the configuration.
        /// </summary>
        public int ExportProductDiagnostics(string file)
        {
            // Writes only the English column, taken from the product map rather than from the
            // configuration. Each row has the form type,id,text, with a trailing comma.
            FileStream csvFile = new FileStream(file, FileMode.Create);
            TextWriter writer = new StreamWriter(csvFile, Encoding.UTF8);
            string comment = "#Any English text in this .csv file is for reference only.  The master source for the English diagnostic text is from the Product .dlls.  This .csv file IS the source for non-English text.";
            writer.WriteLine(comment);

            string header = "Type,MessageId,English";
            writer.WriteLine(header);

            int numberOfDiagnosticsWritten = 0;
            // Reading the property here triggers the product scan if it has not run yet.
            foreach (KeyValuePair<string, Dictionary<int, string>> dict in MaxCaseEnglishDict)
            {   // for each type
                foreach (KeyValuePair<int, string> textDict in dict.Value)
                {   // for each message id
                    StringBuilder builder = new StringBuilder();

                    // TYPE
                    builder.AppendFormat("{0},", dict.Key);

                    // MESSAGE ID
                    builder.AppendFormat("{0},", textDict.Key);

                    // ENGLISH text
                    builder.AppendFormat("{0},", CsvFileWriter.CsvFormat(textDict.Value, ","));

                    writer.WriteLine(builder.ToString());
                    numberOfDiagnosticsWritten++;
                }
            }

            writer.Close();
            csvFile.Close();

            return numberOfDiagnosticsWritten;
        }

        /// <summary>
        /// The user can delete all (ALL) or delete a specific message type.
        /// </summary>
        public void Delete(string type, bool setModificationFlags)
        {
            if (type.Equals("ALL", StringComparison.InvariantCultureIgnoreCase))
            {
                // delete them all!
                foreach (KeyValuePair<string, IDiagnosticTranslationsPerType> typeKv in m_TranslationsPerTypeDict)
                {
                    typeKv.Value.Delete(setModificationFlags);
                }
                // The dictionary is cleared after the loop, not inside it, because removing
                // entries while enumerating a Dictionary throws InvalidOperationException.
                m_TranslationsPerTypeDict.Clear();
                m_SupportedLanguagesDict.Clear();
            }
            else
            {   // just this type
                IDiagnosticTranslationsPerType iDiagnosticTranslationsPerType;
                if (m_TranslationsPerTypeDict.TryGetValue(type, out iDiagnosticTranslationsPerType))
                {
                    iDiagnosticTranslationsPerType.Delete(setModificationFlags);
                    // The child's Delete runs first so it can apply its own modification flags
                    // before the entry disappears from this dictionary.
                    m_TranslationsPerTypeDict.Remove(type);
                }
            }
        }

        /// <summary>
        /// Validate reports the diagnostics that do not have translations for all of the supported languages
        /// </summary>
        public void Validate(IErrorContext errorContext)
        {
            // get a list of the supported languages
            List<string> supportedLanguages = new List<string>();
            // Only non-English configured languages are checked. When both languages are English,
            // or the alternate is unset and the primary is English, the method returns with
            // nothing reported.
            if (!string.Equals(m_System.PrimaryLanguage.DisplayName, "English", StringComparison.InvariantCultureIgnoreCase))
            {
                supportedLanguages.Add(m_System.PrimaryLanguage.DisplayName);
            }
        
            if (m_System.AlternateLanguage != null && !string.Equals(m_System.AlternateLanguage.DisplayName, "English", StringComparison.InvariantCultureIgnoreCase))
            {
                supportedLanguages.Add(m_System.AlternateLanguage.DisplayName);
            }
            if (supportedLanguages.Count == 0)
            {   // English only, which is in the product already.
                return;
            }

            // If the device objects cannot be created, this dictionary comes back empty after an
            // error is reported, and only Common is then validated. The dictionary uses the
            // default case-sensitive comparer, but each key is looked up in the case-insensitive
            // translation dictionary.
            Dictionary<string, bool> typesEncounteredDict = GetDictionaryOfUsedIoModules(errorContext);
            // Common is always checked, even with no devices. Because the translation lookup
            // ignores case, this matches the COMMON type used by GetDiagnosticMessage.
            typesEncounteredDict["Common"] = true;

            // Checking runs from the product's message ids towards the translations. Translations
            // for ids the product lacks are not reported here; CleanupDeprecatedDiagnostics
            // removes those.
            foreach (string typeEncountered in typesEncounteredDict.Keys)
            {
                IDiagnosticTranslationsPerType perType;
                if (m_TranslationsPerTypeDict.TryGetValue(typeEncountered, out perType))
                {
                    Dictionary<int, string> maxCaseEnglishDictPerType;
                    if (MaxCaseEnglishDict.TryGetValue(typeEncountered, out maxCaseEnglishDictPerType))
                    {
                        foreach (KeyValuePair<int, string> maxCaseEnglishPerMessageId in maxCaseEnglishDictPerType)
                        {
                            IDiagnosticTranslationPerMessageId perMessage;
                            if (perType.TranslationPerMessageIdDict.TryGetValue(maxCaseEnglishPerMessageId.Key, out perMessage))
                            {
                                foreach (string language in supportedLanguages)
                                {
                                    IDiagnosticTranslationMessagePerLanguage messagePerLanguage;
                                    if (perMessage.TranslationPerLanguageDict.TryGetValue(language, out messagePerLanguage))
                                    {
                                        // A placeholder mismatch is only a warning here, while the
                                        // same check during CSV import is reported as an error.
                                        if (!ValidateMessageText(maxCaseEnglishPerMessageId.Value, messagePerLanguage.MessageText))
                                        {
                                            errorContext.ReportError(perMessage.Location,
                                            ErrorType.Warning,
                                            string.Format(SystemConfigResources.DiagnosticsDifferentNumberOfParameters, typeEncountered, maxCaseEnglishPerMessageId.Key, language));
                                        }

                                    }
                                    else
                                    {
                                        errorContext.ReportError(perMessage.Location,
                                        ErrorType.Error,
                                        string.Format(SystemConfigResources.DiagnosticsValidateNoLanguage, typeEncountered, maxCaseEnglishPerMessageId.Key, language));
                                    }
                                }
                            }
                            else
                            {
                                errorContext.ReportError(perType.Location,
                                ErrorType.Error,
                                string.Format(SystemConfigResources.DiagnosticsValidateNoMessageId, typeEncountered, maxCaseEnglishPerMessageId.Key));
                            }
                        }
                    }
                    else
                    {
                        errorContext.ReportError(this.Location,
                            ErrorType.Error,
                            string.Format(SystemConfigResources.DiagnosticsValidateNoTypeInProduct, typeEncountered));
                    }
                }
                else
                {
                    errorContext.ReportError(this.Location,
                        ErrorType.Error,
                        string.Format(SystemConfigResources.DiagnosticsValidateNoType, typeEncountered));
                }
            }
        }

        /// <summary>
        /// messageText is set to the placeholder resource first, so callers always get a
        /// displayable string. The method returns true only when both the type, compared without
        /// regard to case, and the message id exist in the product map.
        /// </summary>
        public bool GetProductMessage(string type, int messageId, out string messageText)
        {
            messageText = SystemConfigResources.DiagnosticsNoTextFromDlls;

            Dictionary<int, string> maxCaseEnglishDictPerType;
            string  englishMessageText;
            if (MaxCaseEnglishDict.TryGetValue(type, out maxCaseEnglishDictPerType)
                && maxCaseEnglishDictPerType.TryGetValue(messageId, out englishMessageText))
            {
               messageText = englishMessageText;
               return true;
            }

            return false;
        }

        #region File Serialization

        public static string FileName
        {
            get { return "DiagnosticTranslations.xml";  }
        }

        /// <summary>
        /// Same as Delete("ALL") without modification flags, so the supported-language set is
        /// emptied as well.
        /// </summary>
        public void Clear()
        {
            this.Delete("ALL", false);
        }

        /// <summary>
        /// If the file is missing, the method returns and the current contents stay. The list is
        /// not cleared before reading. ImportXmlAttributes merges languages, and ImportXmlElement
        /// replaces types one key at a time.
        /// </summary>
        public virtual void Open()
        {
            string filePath = Path.Combine(m_System.WorkingDirectory, FileName);
            if (!File.Exists(filePath))
            {
                return ;
            }

            XmlDocReader.ReadFile(filePath, null, this);
            // If the change flag is set when the read finishes, the timestamp is moved to now and
            // the flag is cleared. This and ExportXmlAttributes are the only places that clear the
            // flag.
            if (m_DiagnosticTranslationsChanged)
            {
                m_DateTimeLastChanged = DateTime.UtcNow;
                m_DiagnosticTranslationsChanged = false;
            }
        }

        /// <summary>
        /// Remove all diagnostics from the configuration that no longer exist in the product.
        /// This is only done once.
        /// </summary>
        public void CleanupDeprecatedDiagnostics()
        {
            // The flag is set only at the end, so an exception partway through leaves it false and
            // a later call runs again.
            if (m_CleanedupDeprecatedDiagnostics)
            {
                return;
            }

            // Types the product lacks are collected first and removed after the loop, because the
            // dictionary cannot be changed while it is being enumerated.
            List<string> emptiedTypeList = new List<string>();
            foreach (KeyValuePair<string, IDiagnosticTranslationsPerType> typeKv in m_TranslationsPerTypeDict)
            {   // for each type
              Dictionary<int, string> maxCaseEnglishDictPerType;
              if (MaxCaseEnglishDict.TryGetValue(typeKv.Key, out maxCaseEnglishDictPerType))
              {
                  // Ids that still exist are copied into this side map. The live per-type
                  // dictionary is cleared and refilled only if something was dropped. Example:
                  // translations for ids {1, 2, 7} against product ids {1, 2} leave {1, 2}.
                  Dictionary<int, IDiagnosticTranslationPerMessageId> iTranslationsPerMessageIdDictValid =
                      new Dictionary<int, IDiagnosticTranslationPerMessageId>();
                  bool foundExtraMessageId = false;
                  foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> messageKv in typeKv.Value.TranslationPerMessageIdDict)
                  {   // for each message id
                      if (maxCaseEnglishDictPerType.ContainsKey(messageKv.Key))
                      {
                          iTranslationsPerMessageIdDictValid[messageKv.Key] = messageKv.Value;
                      }
                      else
                      {   // no longer in the product, so forget it
                          foundExtraMessageId = true;
                          // The message is traced only when warning tracing is enabled. The entry
                          // is dropped either way.
                          if (GeTrace.TraceWarning)
                          {
                              GeTrace.WriteLine("WARNING:  This configuration contains a diagnostic for Type " + typeKv.Key +
                                  " Message ID " + messageKv.Key + " but there is no corresponding message in the Product.dll.  " +
                                  "Did product development delete this message id in error or was this a diagnostic that could truly never ever have been generated?");
                          }
                      }
                  }

                  if (foundExtraMessageId)
                  {
                      typeKv.Value.TranslationPerMessageIdDict.Clear();
                      foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> messageKv in iTranslationsPerMessageIdDictValid)
                      {
                          typeKv.Value.TranslationPerMessageIdDict[messageKv.Key] = messageKv.Value;
                      }
                  }
              }
              else
              {   // no longer in the product, remove all information from this configuration
                emptiedTypeList.Add(typeKv.Key);
              }
            }

            foreach (string emptiedType in emptiedTypeList)
            {
                m_TranslationsPerTypeDict.Remove(emptiedType);
            }

            m_CleanedupDeprecatedDiagnostics = true;
        }

        #endregion

        #region XML Serialization

        // The individual messages are serialized via Export XML for IDiagnosticTranslationsPerType
        // from the dictionary of messages per type returned by this class.

        public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
        {
            // A file without this attribute gets the current UTC time, which makes the list look
            // freshly changed.
            if (reader.HasAttribute("DateTimeLastChanged"))
            {
                m_DateTimeLastChanged = reader.AttrToDateTime("DateTimeLastChanged");
            }
            else
            {   // never before had to do this, so assume the document was changed now - force a save!
                m_DateTimeLastChanged = DateTime.UtcNow;
            }
            
            // The exporter writes a trailing space, so "French German " splits into French, German
            // and an empty token. Empty tokens are skipped. Languages are added to the existing
            // set, not replacing it.
            string languageList = reader.AttrToString("Languages");
            string[] languages = languageList.Split(' ');
            foreach (string language in languages)
            {
                string lang = language.Trim();
                if (!lang.Equals(string.Empty))
                {
                    m_SupportedLanguagesDict[lang] = true; 
                }
            }
        }

        /// <summary>
        /// Every child element becomes a DiagnosticTranslationsPerType, filled by reader.Import and
        /// keyed by its Type. A later element with the same type, compared without regard to case,
        /// replaces the earlier one. The method returns true for every element.
        /// </summary>
        public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
        {
            DiagnosticTranslationsPerType iDiagnosticTranslationsPerType
                = new DiagnosticTranslationsPerType(this);
            reader.Import(iDiagnosticTranslationsPerType);
            m_TranslationsPerTypeDict[iDiagnosticTranslationsPerType.Type] = iDiagnosticTranslationsPerType;

            return true;
        }

        /// <summary>
        /// Builds the space-separated list read back by ImportXmlAttributes, trailing space
        /// included.
        /// </summary>
        public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
        {
            // Write the languages supported by this
            string languageList = string.Empty;
            foreach (KeyValuePair<string, bool> language in m_SupportedLanguagesDict)
            {   // space separated list
                languageList += language.Key + " ";
            }

            writer.WriteAttr("Languages", languageList);
            writer.WriteAttr("DateTimeLastChanged", m_DateTimeLastChanged);

            // Writing the attributes counts as saving, so the pending-change flag is cleared here
            // rather than in Save.
            m_DiagnosticTranslationsChanged = false;
        }

        /// <summary>
        /// Each type is wrapped in its own DiagnosticTranslationsPerType element, and the per-type
        /// object writes its own content inside it.
        /// </summary>
        public virtual void ExportXmlElements(IXmlTextWriterEx writer)
        {
            foreach (KeyValuePair<string, IDiagnosticTranslationsPerType> typeKv in m_TranslationsPerTypeDict)
            {
                writer.WriteStartElement("DiagnosticTranslationsPerType");
                writer.Export(typeKv.Value);
                writer.WriteEndElement();
            }
        }

        #endregion

        /// <summary>
        /// Each row ends with a trailing comma, so it holds one empty field more than the header.
        /// The English cell comes from the stored per-message English text, not from the product
        /// map. Example: with primary French and no alternate, a row reads VPRO,12,english,french,
        /// with a trailing comma.
        /// </summary>
        private int WriteDiagnosticsPerType(IDiagnosticTranslationsPerType iDiagnosticTranslationsPerType,
            bool addPrimaryLanguage, bool addSecondLanguage, TextWriter writer)
        {
            int numberOfDiagnosticsWritten = 0;
            foreach (KeyValuePair<int, IDiagnosticTranslationPerMessageId> messageKv in iDiagnosticTranslationsPerType.TranslationPerMessageIdDict)
            {   // write out just one line for The Type, The Messageid and The English
                StringBuilder builder = new StringBuilder();

                // TYPE
                builder.AppendFormat("{0},", iDiagnosticTranslationsPerType.Type);

                // MESSAGE ID
                builder.AppendFormat("{0},", messageKv.Key);

                // ENGLISH text
                builder.AppendFormat("{0},", CsvFileWriter.CsvFormat(messageKv.Value.EnglishMessageText, ","));

                // PRIMARY LANGUAGE
                if (addPrimaryLanguage)
                {
                    builder.AppendFormat("{0},", CsvFileWriter.CsvFormat(messageKv.Value.PrimaryLanguageMessageText, ","));
                }

                // SECOND LANGUAGE
                if (addSecondLanguage)
                {
                    builder.AppendFormat("{0},", CsvFileWriter.CsvFormat(messageKv.Value.SecondLanguageMessageText, ","));
                }

                writer.WriteLine(builder.ToString());
                numberOfDiagnosticsWritten++;
            }

            return numberOfDiagnosticsWritten;
        }

        //      csv file should look like this:
        //      # Any comments begin with the '#' at the beginning of the line and are ignored on input
        //      Type,MessageId,English,<add more languages for any of the army of reasons to want localizations>
        //      UCSC:,31350,Test message,Alternative message for some other reason I haven't thought of
        //      Headers cannot contain any "," in their contents (such as SignalType)
        int ReadInCsvFile(string file, IErrorContext errorContext)
        {
            // Rows are keyed by header names: Type, MessageId, and the display names of the
            // configured languages. Each row passes through four checks in order: Type present,
            // MessageId present and numeric, and the type and id pair known to the product. Only
            // then is the language text stored. A failing row is reported with its line number and
            // skipped.
            int numberOfDiagnosticsImported = 0;
            string typeString;
            CsvFileReader csvFileReader = new CsvFileReader();
            FileInfo csvFile = new FileInfo(file);
            // A missing file is reported as an error and nothing is read.
            if (!csvFile.Exists)
            {
                errorContext.ReportError(Location, ErrorType.Error, string.Format(SystemConfigResources.DiagnosticsCsvFileDoesNotExist, file));
                return numberOfDiagnosticsImported;
            }

            csvFileReader.Open(file, Encoding.UTF8, true);
            csvFileReader.RemoveTabs = true;
            csvFileReader.TrimSpaces = true;
            try
            {   // the CsvFileReader.Open() can throw an exception
                // The first line is treated as column names, so cells below are fetched by header
                // text.
                csvFileReader.HasColumnsNames = true;

                // The extra-column check runs once, after the first row that stores any text.
                bool checkLanguages = true;
                while (csvFileReader.ReadNextLine())
                {
                    typeString = csvFileReader["Type"];
                    if (string.IsNullOrEmpty(typeString))
                    {
                        errorContext.ReportError(this.Location, ErrorType.Error, string.Format(SystemConfigResources.DiagnosticsCsvNoType, csvFileReader.Linenumber));
                        continue;
                    }

                    // add the dictionary of messages for this type if it doesn't exist yet
                    IDiagnosticTranslationsPerType iDiagnosticTranslationsPerType;
                    // The per-type entry is created before the id and product checks. A row that
                    // fails later therefore still leaves the type entry behind, unless the product
                    // lacks the whole type.
                    if (!m_TranslationsPerTypeDict.TryGetValue(typeString, out iDiagnosticTranslationsPerType))
                    {
                        iDiagnosticTranslationsPerType = new DiagnosticTranslationsPerType(this, typeString);
                        m_TranslationsPerTypeDict[typeString] = iDiagnosticTranslationsPerType;
                    }

                    string messageIdString = csvFileReader["MessageId"];
                    if (string.IsNullOrEmpty(messageIdString))
                    {
                        errorContext.ReportError(iDiagnosticTranslationsPerType.Location, ErrorType.Error, string.Format(SystemConfigResources.DiagnosticsCsvNoMessageId, csvFileReader.Linenumber));
                        continue;
                    }
                    int messageId;
                    try
                    {
                        // Non-numeric text raises FormatException and the row is skipped. A number
                        // outside the Int32 range raises OverflowException, which the bare catch
                        // rethrows. It passes the outer GEException handler, closes the reader in
                        // finally and leaves Import.
                        messageId = Convert.ToInt32(messageIdString);
                    }
                    catch (FormatException)
                    {
                        errorContext.ReportError(iDiagnosticTranslationsPerType.Location, ErrorType.Error, string.Format(SystemConfigResources.DiagnosticsCsvInvalidMessageId, messageIdString, csvFileReader.Linenumber));
                        continue;
                    }
                    catch (GEException ge)
                    {
                        errorContext.ReportError(iDiagnosticTranslationsPerType.Location, ErrorType.Error, string.Format(SystemConfigResources.DiagnosticsCsvInvalidMessageId, messageIdString, csvFileReader.Linenumber) + ge.Message);
                        continue;
                    }
                    catch
                    {
                        throw;
                    }
                    string englishMessageTextProduct;
                    // When the product does not know the type at all, the whole per-type entry is
                    // dropped, including any translations it held from before this import. When
                    // only the id is unknown, just this row is skipped.
                    if (!GetProductMessage(typeString, messageId, out englishMessageTextProduct))
                    {   // this diagnostic does not exist in the product !?!?  Was it deleted after our impoprt or was it wrong to start with?
                        if (!MaxCaseEnglishDict.ContainsKey(typeString))
                        {   // The product is missing an entire type
                            m_TranslationsPerTypeDict.Remove(typeString); // don't set m_DiagnosticTranslationsChanged
                                                                          // so that we can keep reporting this error to the user
                                                                          // until the user e-mails us with a new Product.dll containing
                                                                          // this module type.
                            errorContext.ReportError(this.Location, ErrorType.Error,
                            string.Format(SystemConfigResources.DiagnosticsValidateNoTypeInProduct, typeString)
                            + string.Format(SystemConfigResources.DiagnosticsCsvLineNumber, csvFileReader.Linenumber));
                        }
                        else
                        {
                            errorContext.ReportError(iDiagnosticTranslationsPerType.Location, ErrorType.Error, string.Format(SystemConfigResources.DiagnosticsCsvInvalidTypeIdPair, typeString, messageId, csvFileReader.Linenumber));
                        }
                        continue;
                    }

                    // Created only after the product check has passed, so every stored message id
                    // exists in the product at import time.
                    IDiagnosticTranslationPerMessageId iDiagnosticTranslationPerMessageId;
                    if (!iDiagnosticTranslationsPerType.TranslationPerMessageIdDict.TryGetValue(messageId, out iDiagnosticTranslationPerMessageId))
                    {
                        iDiagnosticTranslationPerMessageId = new DiagnosticTranslationPerMessageId(iDiagnosticTranslationsPerType, messageId);
                        iDiagnosticTranslationsPerType.TranslationPerMessageIdDict[messageId] = iDiagnosticTranslationPerMessageId;
                    }

                    // Only the primary and alternate language columns are read, by display name.
                    // If the primary language is English, ImportDiagnosticText takes its English
                    // path and stores the product text.
                    bool foundPrimaryLanguage = ImportDiagnosticText(iDiagnosticTranslationPerMessageId, m_System.PrimaryLanguage.DisplayName, englishMessageTextProduct, csvFileReader, errorContext);
                    bool foundSecondLanguage = false;
                    if (m_System.AlternateLanguage != null)
                    {
                        foundSecondLanguage = ImportDiagnosticText(iDiagnosticTranslationPerMessageId, m_System.AlternateLanguage.DisplayName, englishMessageTextProduct, csvFileReader, errorContext);
                    }

                    // A row counts once, even when both languages were stored.
                    if (foundPrimaryLanguage || foundSecondLanguage)
                    {
                        numberOfDiagnosticsImported++;

                        if (checkLanguages)
                        {   // only once the first time
                            bool supportsSecLanguage = false;
                            if (m_System.AlternateLanguage != null)
                            {
                                supportsSecLanguage = true;
                            }
                            // Warns about each column that is not Type, MessageId, English or a
                            // configured language. Example: primary French, no alternate, and a
                            // German column gives one warning for German. When the alternate is
                            // unset, supportsSecLanguage makes the last test true without reading
                            // AlternateLanguage.
                            foreach (string columnName in csvFileReader.ColumnNames)
                            {
                                if (!columnName.Equals("Type", StringComparison.InvariantCultureIgnoreCase)
                                    && !columnName.Equals("MessageId", StringComparison.InvariantCultureIgnoreCase)
                                    && !columnName.Equals("English", StringComparison.InvariantCultureIgnoreCase)
                                    && !columnName.Equals(m_System.PrimaryLanguage.DisplayName, StringComparison.InvariantCultureIgnoreCase)
                                    && (!supportsSecLanguage || !columnName.Equals(m_System.AlternateLanguage.DisplayName, StringComparison.InvariantCultureIgnoreCase)))
                                {
                                    errorContext.ReportError(Location, ErrorType.Warning,
                                        string.Format(SystemConfigResources.DiagnosticsCsvNotKeepingLanguage, columnName));
                                }
                            }

                            checkLanguages = false;
                        }
                    }
                }
            }
            catch (GEException ex)
            {
                // Only the duplicate column-name exception is reported. Any other GEException is
                // rethrown. Either way, rows stored before the exception stay in place.
                if (ex.ExceptionBaseText == GEExceptionResources.DuplicateCsvColumnName)
                {
                    errorContext.ReportError(Location, ErrorType.Error, ex);
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Runs on every exit from the try block, including rethrows.
                csvFileReader.Close();
            }
            return numberOfDiagnosticsImported;
        }

        /// <summary>
        /// Non-English text is stored only when its cell is non-empty, and it is stored even when
        /// it fails placeholder validation. English is always processed, even with an empty cell.
        /// It is compared with the product text without regard to case: "SENSOR FAULT" against
        /// "Sensor fault" gives no warning. The product text is stored regardless, so the English
        /// entry always mirrors the product. A stored language is marked as supported, and the
        /// method returns true.
        /// </summary>
        bool ImportDiagnosticText(IDiagnosticTranslationPerMessageId iDiagnosticTranslationPerMessageId, string language,
            string englishMessageText, CsvFileReader csvReader, IErrorContext errorContext)
        {
            string messageText = csvReader[language];
            bool isEnglish = string.Equals(language, "English", StringComparison.InvariantCultureIgnoreCase);
            if (!string.IsNullOrEmpty(messageText) || isEnglish)
            {   // found a column for a language of interest
                IDiagnosticTranslationMessagePerLanguage iTranslationMessagePerLanguage;

                if (!iDiagnosticTranslationPerMessageId.TranslationPerLanguageDict.TryGetValue(language, out iTranslationMessagePerLanguage))
                {   // create a new one
                    iTranslationMessagePerLanguage = new DiagnosticTranslationMessagePerLanguage(iDiagnosticTranslationPerMessageId, language);
                    iDiagnosticTranslationPerMessageId.TranslationPerLanguageDict[language] = iTranslationMessagePerLanguage;
                }
                if (isEnglish)
                {   // english must exactly match the product Max case English text
                    if (!string.Equals(messageText, englishMessageText, StringComparison.InvariantCultureIgnoreCase))
                    {
                        errorContext.ReportError(iDiagnosticTranslationPerMessageId.Location, ErrorType.Warning, 
                            string.Format(SystemConfigResources.DiagnosticsCsvEnglishDoesntMatchProductText,
                            iDiagnosticTranslationPerMessageId.Parent.Type, iDiagnosticTranslationPerMessageId.MessageId, csvReader.Linenumber));
                    }
                    iTranslationMessagePerLanguage.MessageText = englishMessageText;
                }
                else
                {
                    if (!ValidateMessageText(englishMessageText, messageText))
                    {
                        errorContext.ReportError(iDiagnosticTranslationPerMessageId.Location, ErrorType.Error, 
                            string.Format(SystemConfigResources.DiagnosticsDifferentNumberOfParameters, iDiagnosticTranslationPerMessageId.Parent.Type, iDiagnosticTranslationPerMessageId.MessageId, language) +
                            string.Format(SystemConfigResources.DiagnosticsCsvLineNumber, csvReader.Linenumber));
                    }
                    iTranslationMessagePerLanguage.MessageText = messageText;
                }
                m_SupportedLanguagesDict[language] = true;
                return true;
            }

            return false;
        }

       /// <summary>
       /// For each of {0 through {4, $V, $B and $W, the translation must contain at least as many
       /// occurrences as the English text; extra occurrences are allowed. Then its { and } counts
       /// must be equal. Example: English "Value {0} exceeds {1}" and translation "Wert {0}" fails
       /// on {1}, with 1 against 0. A {10 also counts as {1, and {5 and above are covered only by
       /// the brace balance.
       /// </summary>
       private bool ValidateMessageText(string englishMessageText, string translatedMessageText)
       {
           if (NumberOfOccurrences("{0", englishMessageText) > NumberOfOccurrences("{0", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("{1", englishMessageText) > NumberOfOccurrences("{1", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("{2", englishMessageText) > NumberOfOccurrences("{2", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("{3", englishMessageText) > NumberOfOccurrences("{3", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("{4", englishMessageText) > NumberOfOccurrences("{4", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("$V", englishMessageText) > NumberOfOccurrences("$V", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("$B", englishMessageText) > NumberOfOccurrences("$B", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("$W", englishMessageText) > NumberOfOccurrences("$W", translatedMessageText))
           {
               return false;
           }

           if (NumberOfOccurrences("{", translatedMessageText) != NumberOfOccurrences("}", translatedMessageText))
           {   // Any occurrence of a '}' without a matching '{' in English is also dangerous.  Account for this here.
               return false;
           }

           return true;
       }

       /// <summary>
       /// Each hit restarts the search one character past its start, because the loop's i++ follows
       /// the assignment. Example: "a{0}{0}" with "{0" finds index 1, then index 4, then nothing,
       /// giving 2. Empty text gives 0 without searching.
       /// </summary>
       private int NumberOfOccurrences(string searchString, string text)
       {
           int numberOfOccurrences = 0;
           for (int i = 0; i < text.Length; i++)
           {
               i = text.IndexOf(searchString, i);
               if (i < 0)
               {
                   break;
               }
               numberOfOccurrences++;
           }

           return numberOfOccurrences;
       }

        /// <summary>
        /// The product scan runs at most once. Within a type, a repeated MsgId keeps the last
        /// description. Two types whose names differ only by case share one key, and the later one
        /// wins.
        /// </summary>
        private void ReadDiagnosticsfromDlls()
        {
            if (m_MaxCaseEnglishDict != null)
            {   // this is the first and only time we are going to read in diag info from the product
                return;
            }

            // The map is assigned before FindDiags runs. If the scan throws, later reads see this
            // empty map instead of retrying.
            m_MaxCaseEnglishDict = new Dictionary<string, Dictionary<int, string>>(StringComparer.InvariantCultureIgnoreCase);

            DiagnosticAlarmsHelper helper = new DiagnosticAlarmsHelper();

            // Find all of the types  
            IDictionary<string, DiagnosticAlarmsHelper.DiagRecord[]> types = helper.FindDiags();

            // For each type store the messages by message id
            foreach (KeyValuePair<string, DiagnosticAlarmsHelper.DiagRecord[]> pair in types)
            {
                Dictionary<int, string> dictPerType = new Dictionary<int, string>();
                for (int i = 0; i < pair.Value.Length; i++)
                {
                    dictPerType[pair.Value[i].MsgId] = pair.Value[i].Description;
                }
                m_MaxCaseEnglishDict[pair.Key] = dictPerType;
            }
        }

        /// <summary>
        /// This function generate a dictionary of all the modules (Common, VPRO, HPR5, etc.) that
        /// are use in a configuration. It loads the modules dynamically and cannot assume references
        /// </summary>
        private Dictionary<string, bool> GetDictionaryOfUsedIoModules(IErrorContext errorContext)
        {
            // Two reader objects are created by reflection so that no compile-time reference to
            // the device assembly is needed. If either fails, an error is reported and an empty
            // set is returned. For each MarkVIe or MarkVIeS device, the device kind is recorded,
            // its Device.xml is read, and the first four characters of each LAN module name are
            // added. Example: a module named ABCD12 adds ABCD. Names shorter than four characters
            // make Substring throw.
            Dictionary<string, bool> dictionaryOfIoModules = new Dictionary<string, bool>();

            IMarkVIeDevice iMarkVIeDevice = null;
            IMarkVIeSDevice iMarkVIeSDevice = null;
            try
            {
                iMarkVIeDevice = CreateNewMarkVIe();
                iMarkVIeSDevice = CreateNewMarkVIeS();
            }
            catch (Exception exception)
            {
                errorContext.ReportError(Location, ErrorType.Error, exception, SystemConfigResources.DiagnosticsCreateDeviceError);
                Trace.WriteLine("Could not create MarkVIeDevice or MarkVIeSDevice because: " + exception.Message);
                return dictionaryOfIoModules;
            }

            // Detect all the MarkVIe or MarkVIeS devices in a system
            foreach (IDeviceInfo deviceInfo in m_System.Devices)
            {
                object controllerDevice;
                if (deviceInfo.DeviceType == ComponentType.MarkVIe)
                {
                    dictionaryOfIoModules["MarkVIe"] = true;
                    // The device-kind key is recorded before the read. A device whose file is
                    // missing or unreadable still marks its kind, is reported as a warning, and
                    // contributes no modules.
                    if (! GetObjectFromXml(deviceInfo.Name, iMarkVIeDevice, errorContext, out controllerDevice))
                    {
                        continue;
                    }
                }
                else if (deviceInfo.DeviceType == ComponentType.MarkVIeS)
                {
                    dictionaryOfIoModules["MarkVIeS"] = true;
                    if (! GetObjectFromXml(deviceInfo.Name, iMarkVIeSDevice, errorContext, out controllerDevice))
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }

                // The object read from XML is used only as an IControllerDevice to list its
                // distributed I/O LAN modules, and is then disposed.
                if (controllerDevice != null)
                {
                    IControllerDevice iControllerDevice = controllerDevice as IControllerDevice;
                    if (iControllerDevice != null)
                    {
                        foreach (ILanModule iLanModule in iControllerDevice.DistributedIO.LanModules)
                        {
                            dictionaryOfIoModules[iLanModule.Name.Substring(0, 4)] = true;
                        }
                    }
                    ((IDisposable)iControllerDevice).Dispose(); 
                    controllerDevice = null;
                }
            }   // foreach (IDeviceInfo deviceInfo in m_System.Devices)
            // The two reader objects are disposed only after the loop completes, so an exception
            // inside the loop skips this step.
            if (iMarkVIeDevice != null)
            {
                ((IDisposable)iMarkVIeDevice).Dispose();
                iMarkVIeDevice = null;
            }
            if (iMarkVIeSDevice != null)
            {
                ((IDisposable)iMarkVIeSDevice).Dispose();
                iMarkVIeSDevice = null;
            }

            return dictionaryOfIoModules;
        }

   
        /// <summary>
        /// Builds the path as working directory, then device name, then Device.xml. A missing file
        /// or a read exception is reported as a warning and returns false; the exception case is
        /// also traced with its stack. On success, readObject is whatever XmlDocReader.ReadFile
        /// returned.
        /// </summary>
        private bool GetObjectFromXml(string deviceName, object readerObject, IErrorContext errorContext, out object readObject)
        {
            bool processed = false;
            readObject = null;

            string filePath = Path.Combine(m_System.WorkingDirectory, deviceName);
            filePath = Path.Combine(filePath, "Device.xml");
            if (File.Exists(filePath))
            {
                try
                {

                    readObject = XmlDocReader.ReadFile(filePath, null, readerObject);
                    processed = true;
                }
                catch (Exception e)
                {
                    errorContext.ReportError(Location, ErrorType.Warning, e,
                        string.Format(SystemConfigResources.DiagnosticsValidateDeviceOpenException, deviceName));

                    Trace.WriteLine("Exception reading " + filePath + " to build a list of all I/O modules used on this job.  " + e.GetType() + ": " +
                        e.Message + e.StackTrace);
                }
            }
            else
            {
                errorContext.ReportError(Location, ErrorType.Warning,
                        string.Format(SystemConfigResources.DiagnosticsValidateDeviceNotFound, deviceName));
            }

            return processed;
        }

        /// <summary>
        /// This function create instance of MarkVIeDevice
        /// </summary>
        private IMarkVIeDevice CreateNewMarkVIe()
        {
            // The assembly is loaded by name at run time. Assembly.GetType with only a name
            // returns null instead of throwing when the type is absent, so that failure surfaces
            // in Activator.CreateInstance below, where it is traced and rethrown.
            string assemblyName = "MarkVIeDeviceConfig";
            string className = "QuataTro.Config.Device.MarkVIeDevice";
            Assembly assem = null;
            Type classFactoryType = null;

            try
            {
                assem = Assembly.Load(assemblyName);
                classFactoryType = assem.GetType(className);
            }
            catch (Exception exp)
            {
                if (assem == null)
                {
                    Trace.WriteLine("Could not load " + assemblyName + " DLL: " + exp);
                }
                else
                {
                    Trace.WriteLine("Could not find type for class factory: " + exp);
                }
                throw;
            }

            Object retObject = null;
            try
            {
                // create an instance through the two-argument constructor, both arguments null
                // The two-element array passes two null arguments, which picks a two-parameter
                // constructor.
                retObject = Activator.CreateInstance(classFactoryType, new object[2]);
            }
            catch (Exception exp)
            {
                Trace.WriteLine("Could not create instance of class factory: " + exp);
                throw;
            }

            // The as cast yields null if the created type does not implement IMarkVIeDevice. That
            // null is then handed to GetObjectFromXml as the reader object.
            return retObject as IMarkVIeDevice;
        }

        /// <summary>
        /// This function create instance of MarkVIeSDevice
        /// </summary>
        private IMarkVIeSDevice CreateNewMarkVIeS()
        {
            // Same steps as CreateNewMarkVIe. Both types come from the same assembly, loaded by
            // name.
            string assemblyName = "MarkVIeDeviceConfig";
            string className = "QuataTro.Config.Device.MarkVIeSDevice";
            Assembly assem = null;
            Type classFactoryType = null;

            try
            {
                assem = Assembly.Load(assemblyName);
                classFactoryType = assem.GetType(className);
            }
            catch (Exception exp)
            {
                if (assem == null)
                {
                    Trace.WriteLine("Could not load " + assemblyName + " DLL: " + exp);
                }
                else
                {
                    Trace.WriteLine("Could not find type for class factory: " + exp);
                }
                throw;
            }

            Object retObject = null;
            try
            {
                // create an instance through the two-argument constructor, both arguments null
                retObject = Activator.CreateInstance(classFactoryType, new object[2]);
            }
            catch (Exception exp)
            {
                Trace.WriteLine("Could not create instance of class factory: " + exp);
                throw;
            }

            // The as cast yields null if the created type does not implement IMarkVIeSDevice.
            return retObject as IMarkVIeSDevice;
        }
        #region ILocatable Members

        public string LocatorID
        {
            // The resource-based name is joined to the system name with a colon, so each system's
            // list has a distinct locator element.
            get { return m_Name + ":" + m_System.Name; }
        }

        public Locator Location
        {
            // Appends this list's element to the system's locator.
            get { return m_System.Location.Add( LocatorID); }
        }

        /// <summary>
        /// The element at the given index must equal LocatorID, or the result is null. If the whole
        /// locator is this list's own, this list is returned. Otherwise the search moves to the
        /// next element and goes to the first per-type entry whose Location contains the locator.
        /// If none does, the result is null.
        /// </summary>
        public ILocatable Find(Locator loc, int index)
        {
            if( this.LocatorID != loc[index] ) return null;

            if( Location == loc.Location ) return this;

            index = index + 1;
            foreach (KeyValuePair<string, IDiagnosticTranslationsPerType> typeKv in m_TranslationsPerTypeDict)
            {   // for each type
                if (typeKv.Value.Location.Contains(loc))
                {
                    return typeKv.Value.Find(loc, index);
                }
            }

            // if here, no match
            return null;
        }

        /// <summary>
        /// The |= operator does not short-circuit, so every per-type entry is searched and adds its
        /// matches even after an earlier hit.
        /// </summary>
        public virtual bool Search(string searchText, HowToSearch howTo, SearchOptions options, SearchResults results)
        {
            bool bFound=false;

            // Search this
            if (SearchResults.SearchString(searchText, this.LocatorID, howTo, options))
            {
                results.Add(this);
                bFound = true;
            }

            foreach (KeyValuePair<string, IDiagnosticTranslationsPerType> typeKv in m_TranslationsPerTypeDict)
            {   // for each type
                bFound |= typeKv.Value.Search(searchText, howTo, options, results);
            }

            return bFound;
        }

        /// <summary>
        /// Replacement is not supported here. It always returns false with no undo record and no
        /// change effect.
        /// </summary>
        public bool Replace(string toBeReplaced, string toReplaceWith, HowToSearch howTo, SearchOptions options, SearchResults results, out IUndoRecord undoRecord, out ChangeEffectLevel changeEffect)
        {
            undoRecord = null;
            changeEffect = ChangeEffectLevel.None;

            return false;
        }
        #endregion
    }
}
