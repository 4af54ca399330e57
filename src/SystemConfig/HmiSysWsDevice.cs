using System;
using System.Windows.Forms;

using QuataTro;
using QuataTro.Automation;


namespace QuataTro.Config.SystemConfig
{
	#region HmiSysWsDevice

	/// <summary>
	/// Represents an Hmi workstation or device that may exist. Having an exist status of false does not mean the workstation
	/// cannot be used with the project. The workstation may simply not exists on the workstation that this project was imported
	/// from. This will be used to determine the list of workstations that a screen is compatible with the project
	/// </summary>
	public class HmiSysWsDevice : IHmiSysWsDevice
	{
		#region data
		private string m_Name;
		private bool m_Use;
		private string m_Status;
		private HmiScreenFileStatus m_StatusCode;
		private long m_Size;
		private DateTime m_Date;
		private DateTime m_DateLocked;
		private string m_CMSStatus;
		private string m_User;
		#endregion

		#region IIndentableXmlObj Members
		public DateTime Date
		{
			get { return m_Date; }
			set { m_Date = value; }
		}
		public long Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		#endregion

		#region IHmiDevice Members

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		public bool Use
		{
			get { return m_Use; }
			set { m_Use = value; }
		}
		public string Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		}
		public HmiScreenFileStatus StatusCode
		{
			get { return m_StatusCode; }
		}
		#endregion
	
		#region nonabstract methods
		/// <summary>
		/// Sets the status values in a hmi screens workstation list
		/// in comparison with the master screen
		/// </summary>
		/// <param name="sfMaster"></param>
		public void SetStatus(IHmiSysScreen sfMaster)
		{
			// Reset first so that an early return with no master leaves the status as unknown.
			m_StatusCode = HmiScreenFileStatus.Unknown;
			Status = "unknown";

			if (sfMaster == null)
			{
				return;
			}

			// local and master file not there
			else if (Size <= 0 && sfMaster.Size_Master <= 0)
			{
				m_StatusCode = HmiScreenFileStatus.NotThere;
				Status = "No Local or Master";
				return;
			}

			// local file there, master file not there
			else if (Size > 0 && sfMaster.Size_Master <= 0)
			{
				m_StatusCode = HmiScreenFileStatus.LocalThereNoMaster;
				Status = "Local but no Master";
				return;
			}

			// local file not there, but master file exists
			else if (Size <= 0 && sfMaster.Size_Master > 0)
			{
				m_StatusCode = HmiScreenFileStatus.MasterThereNoLocal;
				Status = "Master but no Local";
				return;
			}

				// local file date does not match master
			else if (Date != sfMaster.Date_Master)
			{
				m_StatusCode = HmiScreenFileStatus.LocalOutOfDate;
				Status = "Out of Date";
				return;
			}

			// local file size does not match master
			else if (Size != sfMaster.Size_Master)
			{
				m_StatusCode = HmiScreenFileStatus.LocalOutOfDate;
				Status = "Out of Date";
				return;
			}

			// local file date and size match master
			m_StatusCode = HmiScreenFileStatus.LocalReady;
			Status = "Up to Date";
			return;
		}

		
		/// <summary>
		/// Stores a status code worked out elsewhere instead of comparing with a master, and
		/// derives the display text from it.
		/// </summary>
		public void SetFileStatusData(long fileSizeLocal, DateTime fileDateLocal, HmiScreenFileStatus fileStatusCode)
		{
			Date = fileDateLocal;
			Size = fileSizeLocal;
			m_StatusCode = fileStatusCode;

			switch (m_StatusCode)
			{
				case HmiScreenFileStatus.LocalThereNoMaster:
					Status = "Local but no Master";
					break;
				case HmiScreenFileStatus.MasterThereNoLocal:
					Status = "Master but no Local";
					break;
				case HmiScreenFileStatus.NotThere:
					Status = "No Local or Master";
					break;
				case HmiScreenFileStatus.LocalOutOfDate:
					Status = "Out of Date";
					break;
				case HmiScreenFileStatus.LocalReady:
					Status = "Up to Date";
					break;
				// Any unlisted code, including Unknown, shows "unknown".
				default:
					Status = "unknown";
					break;
			}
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

		#endregion nonabstract methods
	}

	#endregion HmiSysWsDevice
}
