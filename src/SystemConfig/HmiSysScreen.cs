using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

using QuataTro;
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
	#region HmiSysScreen

	/// <summary>
	/// Represents the master screen file, seen in the "Workstation Screens" list box on the HMI screen import dialog
	/// </summary>
	public class HmiSysScreen: IHmiSysScreen
	{
		/// <summary>
		/// Only Name and Source are saved as attributes; size, dates, CMS status and user are not
		/// written to XML.
		/// </summary>
		public const string XmlElementName = "HmiSysScreen";

		#region data
		private string m_Name;
		private string m_SourceFile;
		private long m_SizeMaster;
		private DateTime m_DateMaster;
		private string m_CMSStatus;
		private DateTime m_DateLocked;
		private string m_User;

		private HmiSysWsDeviceList m_HmiWorkstations;		// list of workstations

		private static PropertyModifiableInfoList m_PmiList;

		#endregion

		#region ctors
		public HmiSysScreen()
		{
			m_HmiWorkstations = new HmiSysWsDeviceList();
		}

		#endregion

		#region properties
		public string Name
		{
			get	{ return m_Name; }
			set	{ m_Name = value; }
		}


		public string SourceFile
		{
			get	{ return m_SourceFile; }
			set	{ m_SourceFile = value; }
		}


		public long Size_Master
		{
			get { return m_SizeMaster; }
			set { m_SizeMaster = value; }
		}


		public DateTime Date_Master
		{
			get { return m_DateMaster; }
			set { m_DateMaster = value; }
		}

		public string CMSStatus
		{
			get { return m_CMSStatus; }
			set { m_CMSStatus = value; }
		}

		public DateTime DateLocked
		{
			get { return m_DateLocked; }
			set { m_DateLocked = value; }
		}

		public string User
		{
			get { return m_User; }
			set { m_User = value; }
		}

		public IHmiSysWsDeviceList HmiWorkstations
		{
			get { return m_HmiWorkstations; }
		}

		#endregion
	
		#region Xml serialization methods
		/// <summary>
		/// Import xml attributes from current reader position
		/// </summary>
		/// <param name="reader"></param>
		public void ImportXmlAttributes(IXmlTextReaderEx reader)
		{
			// Missing attributes leave the current values in place instead of clearing them.
			if (reader.HasAttribute("Name"))
				Name = reader.AttrToString("Name");

			if(reader.HasAttribute("Source"))
				SourceFile = reader.AttrToString("Source");

		}

		/// <summary>
		/// Import an element
		/// </summary>
		public bool ImportXmlElement(IXmlTextReaderEx reader)
		{
			// Only workstation device elements are accepted; any other child returns false.
			if (reader.Name == "HmiSysWorkstationDev")
			{
				string strName = reader.AttrToString("Name");
				// get or create device list entry
				IHmiSysWsDevice workstation;
				if (! HmiWorkstations.Contains(strName))
				{
					// A workstation named in the file but not yet in the list is added here.
					workstation = HmiWorkstations.Add(strName);
				}
				else
				{
					workstation = HmiWorkstations[strName];
				}

				// workstation may not be in list
				if (workstation != null)
				{
					// say we don't need this info because the master file is there and has the workstation
					// in the list of workstations it is supposed to be used on
					// when we consolidate the lists of workstations later in the process, this will allow us to ignore master info
					workstation.Use = false;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Export xml attributes to current writer position
		/// </summary>
		/// <param name="writer"></param>
		public void ExportXmlAttributes(IXmlTextWriterEx writer)
		{
			writer.WriteAttr("Name", Name);
			writer.WriteAttr("Source", SourceFile);

		}

		/// <summary>
		/// Export nested element to current writer location
		/// </summary>
		public void ExportXmlElements(IXmlTextWriterEx writer)
		{
			// export child elements only for those workstations not in use
			// if a workstation is in use, its data is irrelevant because of the master screen file info
			IHmiSysWsDevice wsd;
			// Only workstations with Use false are written back, which matches how import marks
			// them.
			foreach (DictionaryEntry wsKvp in HmiWorkstations.Devices)
			{
				wsd = wsKvp.Value as IHmiSysWsDevice;
				if (wsd != null && ! wsd.Use)
				{
					writer.WriteStartElement("HmiSysWorkstationDev");
					writer.WriteAttr("Name", wsd.Name);
					writer.WriteEndElement();
				}
			}
		}
		#endregion Xml serialization methods


		#region IModifiable Members
		public PropertyModifiableInfo GetPropertyModifiableInfo(string propName, bool authorizeModify)
		{
			if (m_PmiList == null)
			{
				m_PmiList = new PropertyModifiableInfoList();
				m_PmiList.Add(new PropertyModifiableInfo("Name", Modifiable.Not));
				m_PmiList.Add(new PropertyModifiableInfo("Size_Master", Modifiable.Not));
				m_PmiList.Add(new PropertyModifiableInfo("Date_Master", Modifiable.Not));
				m_PmiList.Add(new PropertyModifiableInfo("CMSStatus", Modifiable.Not));
				m_PmiList.Add(new PropertyModifiableInfo("DateLocked", Modifiable.Not));
				m_PmiList.Add(new PropertyModifiableInfo("User", Modifiable.Not));
			}

			PropertyModifiableInfo pmi = m_PmiList[propName];
			// An unknown property name returns null; every listed property is always read-only.
			if (pmi == null)
				return null;

			return pmi;
		}

		#endregion
	
	}

	#endregion HmiSysScreen
}
