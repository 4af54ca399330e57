using System;
using System.Collections;
using System.Collections.Specialized;

using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
	/// <summary>
	/// Summary description for HmiSysWsDeviceList.
	/// Implements IHmiSysWsDeviceList.
	/// </summary>
	public class HmiSysWsDeviceList : IHmiSysWsDeviceList
	{
		protected IDictionary m_HmiSysWsDevices;

		public HmiSysWsDeviceList()
		{
			// Keyed by device name, so each workstation appears at most once per screen.
			m_HmiSysWsDevices = new HybridDictionary();
		}
		/// <summary>
		/// get the collection of device list
		/// </summary>
		public ICollection Devices
		{
			get
			{
				return m_HmiSysWsDevices;
			}
		}

		/// <summary>
		/// find an HmiSysWsDevice by name.
		/// </summary>
		public IHmiSysWsDevice Find(string name)
		{
			return m_HmiSysWsDevices[name] as IHmiSysWsDevice;
		}

		/// <summary>
		/// get an HmiSysWsDevice by name
		/// </summary>
		public IHmiSysWsDevice this[string name]
		{
			get
			{
				return m_HmiSysWsDevices[name] as IHmiSysWsDevice;
			}
		}

		/// <summary>
		/// add an HmiSysWsDevice by name
		/// </summary>
		public IHmiSysWsDevice Add(string name)
		{
			if (name.Length < 1)
				return null;

			HmiSysWsDevice device = new HmiSysWsDevice();
			device.Name = name;

			// Throws on a duplicate name; callers such as LoadDefaultHmiWorkstationsInList check
			// Contains first.
			m_HmiSysWsDevices.Add(name, device);
			return device;
		}

		/// <summary>
		/// Add the input dev to the list.
		/// </summary>
		/// <param name="dev">the device being added.</param>
		/// <returns>true or false depending whether the device is added.</returns>
		public bool Add(IHmiSysWsDevice dev)
		{
			if (dev.Name.Length < 1)
				return false;

			// Throws on a duplicate name rather than returning false; false is only returned for
			// an empty name.
			m_HmiSysWsDevices.Add(dev.Name, dev);
			return true;
		}
		/// <summary>
		/// remove an HmiSysWsDevice by name
		/// </summary>
		public void Remove(string name)
		{
			if (m_HmiSysWsDevices.Contains(name))
			{
				m_HmiSysWsDevices.Remove(name);
			}
		}
		/// <summary>
		/// check if the specified device name is in the list
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string name)
		{
			return m_HmiSysWsDevices.Contains(name);
		}
		/// <summary>
		/// Get the count of the devices
		/// </summary>
		public int Count
		{
			get
			{
				return m_HmiSysWsDevices.Count;
			}
		}
		/// <summary>
		/// Clear the collection.
		/// </summary>
		public void Clear()
		{
			m_HmiSysWsDevices.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			// Yields device objects, while Devices yields DictionaryEntry pairs.
			return m_HmiSysWsDevices.Values.GetEnumerator();
		}
	}
}
