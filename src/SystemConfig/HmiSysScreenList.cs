using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using QuataTro.Automation;
using QuataTro.Util;

namespace QuataTro.Config.SystemConfig
{
	/// <summary>
	/// Summary description for HmiSysScreenList.
	/// Implements IHmiSysScreenList.
	/// </summary>
	public class HmiSysScreenList : IHmiSysScreenList, IXmlSerialize, IXmlSerializable
	{
		// Constant.
		public const string XmlElementName = "HmiScreenFiles";

		// Data members.
		private ISystem m_System;
		/// <summary>
		/// Keyed by screen name, so a screen name appears at most once; Add throws on a duplicate
		/// name, while import skips duplicates.
		/// </summary>
		protected IDictionary m_HmiSysScreens;
		private string m_LastError;

		// List of HmiScrnFiles (IHmiScrnFileList) containing screens that are being used by this device and screens that aren't being used.
		IHmiScrnFileList m_DevScreenFileList;   // No saved data.

		/// <summary>
		/// Rebuilt from each workstation's HmiConfig.xml in Open, and changed by
		/// AdjustWorkstationsWithHMIsList; every screen's workstation list is kept in step with it.
		/// </summary>
		StringCollection m_WorkstationsWithHMIs;    // Saved data.

		// Data members that stores what has been modified on the system tree.
		StringCollection m_DevsModifiedBySys;
		StringCollection m_DevsModifiedByWs;

		/// <summary>
		/// Saved values for screen status to be used to determine added and deleted screens since the
		/// data was first loaded.
		/// </summary>
		IDictionary m_InitialScreenList;

		/// <summary>
		/// list of workstations that are HMIs that have the Enable flag in their HmiConfig.xml set (IE they have a <Feature "Hmi" "Enabled="1" line.
		/// </summary>
		public StringCollection WorkstationsWithHMIs
		{
			get
			{
				return m_WorkstationsWithHMIs;
			}
		}

		/// <summary>
		/// List of screens initially loaded.  This is used to determine whether anything
		/// has changed.
		/// </summary>
		public IDictionary InitialScreenList
		{
			get
			{
				return m_InitialScreenList;
			}
		}

		// Constructors.
		public HmiSysScreenList(ISystem theSystem)
		{
			m_System = theSystem;
			// HybridDictionary starts out as a small list and switches to a hash table as it
			// grows, so lookup stays cheap for both small and large screen lists.
			m_HmiSysScreens = new HybridDictionary();
			// One shared list that GetDeviceScreenList clears and refills on each call, so a
			// caller holding an earlier result sees it change.
			m_DevScreenFileList = new HmiScrnFileList(null);
			m_WorkstationsWithHMIs = new StringCollection();
			m_DevsModifiedBySys = new StringCollection();
			m_DevsModifiedByWs = new StringCollection();
			// Maps screen name to source file path, with "" when a screen has no source file; the
			// added and deleted checks compare against this.
			m_InitialScreenList = new ListDictionary();
			m_LastError = "";
		}

		/// <summary>
		/// adjusts the m_DevsModifiedBySys to save flag indicating that the workstation's screen list was modified by the Sys Editor.  This flag is used in determining
		/// whether to replace or not replace the .HmiDevsInfo.xml file when saving changes to the filesystem.
		/// <summary>
		/// <param name="wsName"> workstation name - unique identifier.  </param>
		/// <param name="set"> 1: set modified flag.  0: reset modified flag.  -1: just test modified flag.  Others just test (no adjustment). </param>
		/// <returns> boolean indicating whether the device was modified in the Sys Editor.  </returns>
		public bool WsModifiedBySys(String wsName, int set)
		{
			// A null or empty name never touches the set and always reports false.
			if ( m_DevsModifiedBySys == null || (wsName == null || wsName.Length < 1) )
				return false;  // Most error conditions return false.
			// Any positive value sets the flag and any negative value only tests it, so values
			// such as 2 or -5 behave like 1 or -1.
			if (set > 0)
			{
				if ( ! m_DevsModifiedBySys.Contains(wsName))
					m_DevsModifiedBySys.Add(wsName);
				return true;
			}
			else if (set == 0)
			{
				if (m_DevsModifiedBySys.Contains(wsName))
					m_DevsModifiedBySys.Remove(wsName);
				return false;
			}
			else // (set < 0)  Used to test existing value.
			{
				if ( m_DevsModifiedBySys.Contains(wsName))
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// adjusts the m_DevsModifiedByWs to save flag indicating that the workstation's screen list was modified by the Ws Editor.  This flag is used in determining
		/// whether to replace or not replace the .HmiDevsInfo.xml file when saving changes to the filesystem.
		/// <summary>
		/// <param name="wsName"> workstation name - unique identifier.  </param>
		/// <param name="set"> 1: set modified flag.  Default/omit: reset modified flag (since all changes are written to file at once). </param>
		/// <returns> boolean indicating whether the device was modified in the Ws Editor.  </returns>
		public bool WsModifiedByWs(String wsName, int set)
		{
			// Same rules as WsModifiedBySys, but applied to the separate Ws editor set; the two
			// flags are independent.
			if ( m_DevsModifiedByWs == null || (wsName == null || wsName.Length < 1) )
				return false;  // Most error conditions return false.
			if (set > 0)
			{
				if ( ! m_DevsModifiedByWs.Contains(wsName))
					m_DevsModifiedByWs.Add(wsName);
				return true;
			}
			else if (set == 0)
			{
				if (m_DevsModifiedByWs.Contains(wsName))
					m_DevsModifiedByWs.Remove(wsName);
				return false;
			}
			else // (set < 0)  Used to test existing value.
			{
				if ( m_DevsModifiedByWs.Contains(wsName))
					return true;
				else
					return false;
			}
		}


		
		/// <summary>
		/// Get a list of unique device names from HmiDevScreens.
		/// <returns>
		///		List of all HmiDevScreens object unique names.  If there are no HmiDevScreens objects,
		///		an empty list is returned (list.Count = 0).
		/// </returns>
		public StringCollection GetUniqueDeviceNames()
		{
			StringCollection uniqueNamesList = new StringCollection();

			foreach(DictionaryEntry de in Screens)
			{
				IHmiSysScreen screen = de.Value as IHmiSysScreen;
				if(screen != null)
				{
					foreach (DictionaryEntry devicePair in screen.HmiWorkstations.Devices)
					{
						IHmiSysWsDevice dev = devicePair.Value as IHmiSysWsDevice;
						// A workstation used by several screens is listed once; the Contains check
						// costs time proportional to the list size on each device.
						if(dev != null && ! uniqueNamesList.Contains(dev.Name))
						{
							uniqueNamesList.Add(dev.Name);
						}
					}
				}
			}
			return uniqueNamesList;
		}

		/// <summary>
		/// Get a list of screens for a device, that use or may use the device.
		/// 
		/// <para>
		/// The return list is typically used by the HmiScreenFiles.LoadFromFS() list.
		/// LoadFromFS() takes a list of screens (IHmiScrnFileList) and checks the
		/// filesystem and loads status for those screens, such as status (modified,
		/// checked out) and modified dates.  Therefore you want to call this method
		/// and retrieve the outpul list to pass that to LoadFromFS().  That list
		/// may be a subset (2/3) including only screens that are being used as the
		/// screen for that device.
		/// </para>
		/// 
		/// <para>
		/// If allScreens == false, a list of only screens that apply to this device are returned (that is, all of the screens in which "Use" is true, indicating
		/// that that screen file is checked off for inclusion for this device).  Otherwise a screen that is unchecked (not included for that device) may be included 
		/// if there is a .hmi available for that screen.  This is important to make sure we don't get rid of an available screen because somebody unchecked
		/// that screen.  When the screen is still in the .Screens directoy of that layout, uncheking the screen will still make this app show the screen
		/// as modified/added/deleted (because the box is checked/unchecked), but the filesystem information (at the server level) may not be modified so we
		/// do not want to delete that available screen.  
		/// 
		/// <para>
		/// This also applies to load time when there is a need to scan the filesystem and load the memory object(s) with
		/// current filesystem info for modified (screens that are available, but no longer are being downloaded to that
		/// device) and added (screens added for that device).
		/// </para>
		/// 
		/// 
		/// <param name="allScreens"> boolean indicating whether we should return all screens
		///									(used,unused) or only those being used.  Yes means all, no mean
		///									just those being used (file:Use = true.</param>
		/// </summary>
		public IHmiScrnFileList GetDeviceScreenList(string hmiDevName, bool allScreens)
		{
				if(m_DevScreenFileList == null)
					return null;

				// Clearing first keeps screens from an earlier call or an earlier device out of
				// this result.
				m_DevScreenFileList.Clear();

				foreach(DictionaryEntry de in Screens)
				{
					IHmiSysScreen screen = de.Value as IHmiSysScreen;
					if(screen != null)
					{
						foreach (DictionaryEntry devicePair in screen.HmiWorkstations.Devices)
						{
							IHmiSysWsDevice sysDev = devicePair.Value as IHmiSysWsDevice;
							if(sysDev != null)
							{
								if (sysDev.Use || allScreens)
								{
									// A screen already in the list is not added again.
									if(!m_DevScreenFileList.Contains(screen.Name))
									{
										if(hmiDevName == sysDev.Name)
										{
											try
											{
												// Add on the file list may throw, for instance on a
												// duplicate screen name; the catch only traces it,
												// so that one screen is left out and the loop goes
												// on.
												IHmiScrnFile hmi = m_DevScreenFileList.Add(screen.Name);
												hmi.SetFileStatusData(sysDev.Size, sysDev.Date,
													screen.Size_Master, screen.Date_Master,
													sysDev.StatusCode, sysDev.Use);
												// .StatusText is set by StatusCode.

												hmi.SetFileCheckoutData(screen.DateLocked, screen.CMSStatus, screen.User);
											}
											catch (Exception ex)
											{
												Trace.WriteLine("Exception setting IHmiScrnfile .Use property for device/screen '" 
													+ hmiDevName + "/" + screen.Name
													+ "' in HmiSysScreenList.GetDeviceScreenList(). Probably becuase not allowed to modify .Use (read only).  Message: "
													+ ex.Message);
											}
										}
									}
								}
							}
						}
					}
				}
				return m_DevScreenFileList;
		}


		/// <summary>
		/// Get a single IHmiSysWsDevice based on device name and screen name.
		/// </summary>
		/// <param name="screenName"> screen name </param>
		/// <param name="deviceName"> device name </param>
		/// <returns></returns>
		public IHmiSysWsDevice GetDeviceScreen(string screenName, string deviceName)
		{
			foreach(DictionaryEntry de in Screens)
			{
				IHmiSysScreen screen = de.Value as IHmiSysScreen;
				if(screen != null)
				{
					// The first screen with a matching name is the only one searched; a null is
					// returned when either the screen or the device is absent.
					if (screen.Name != screenName)
					{
						continue;
					}

					foreach (DictionaryEntry devicePair in screen.HmiWorkstations.Devices)
					{
						IHmiSysWsDevice sysDev = devicePair.Value as IHmiSysWsDevice;
						if(sysDev != null)
						{
							if (sysDev.Name == deviceName)
							{
								return sysDev;
							}

						}
					}
				}
			}

			return null;
		}

	
		/// <summary>
		/// Retrieve a list of all workstations that have <Feature "Hmi" "Enabled"="1" flag,
		///	which is their opportunity to embed HMI graphics.
		/// </summary>
		/// <returns> list of all workstations in the System list tha thave HMI flag enabled.  </returns>
		private StringCollection GetListofWorkstationsThatAreHMIs()
		{
			StringCollection workstations = new StringCollection();

			// Create an instance of the HmiConfig feature to check for the Enable flag 
			IHmiConfig hmiCfg = null;
			try
			{
				// If the HmiConfig type cannot be loaded, no workstation is treated as an HMI, and
				// an empty list comes back rather than an exception.
				hmiCfg = CreateNewHmiConfig();
			} 
			catch (Exception ex)
			{
				Trace.WriteLine("Could not create HmiConfig because: " + ex.Message);
				return workstations;
			}

			foreach( IDeviceInfo dev in m_System.Devices)
			{
				if (dev.DeviceType != ComponentType.Workstation) continue;

				// DeviceInfo object has pathname to device, and filename doesn't contain a path.
				string hmiConfigPath = Path.Combine(m_System.WorkingDirectory, dev.Name);
				hmiConfigPath = Path.Combine(hmiConfigPath, "HmiConfig.xml");

				// Check if the HmiConfig.xml file exists before trying to load.  Doing this (checking file exists first) since most workstations won't even have the hmiconfig.xml file.
				if (File.Exists(hmiConfigPath))
				{
					try 
					{
						// One HmiConfig instance is reused for every workstation, so each read
						// overwrites the values from the one before. Enabled is trusted only when
						// the reader returned that same instance.
						object readObject = XmlDocReader.ReadFile(hmiConfigPath, null, hmiCfg);
						if (readObject != null && readObject == hmiCfg)
						{
							// Check if it's enabled.
							if (hmiCfg.Enabled)
							{
								workstations.Add(dev.Name);
							}
						}
					}
					catch (Exception ex)
					{
						Trace.WriteLine("Error reading " + hmiConfigPath + " to see if Hmi feature enabled.  Reanson: " + ex.Message + ".  Skip this workstation.");
						// If we can't load a device just consider it not a Hmi.  Continue on.
					}
				}
			}

			return workstations;
		}


		
		/// <summary>
		/// Allows the string m_WorkstationsWithHMIs collection to be modified.  This list is the list of workstations that have
		/// <Feature "Hmi" "Enabled"> set to 1.  We can't rely on the HmiConfig object nor the HmiConfig.xml file being there on file load time.  So the list has to be explicit
		/// and modified for operations like list load, list save, and adding/removing/repopulating the editor screen list that's displayed to the user.
		/// </summary>
		/// <param name="name"> device name </param>
		/// <param name="bEnable"> boolean indicating whether to set or remove the Enabled flag.  (ie. "Enabled:=0"</param>
		/// <returns>Success or failure.</returns>
		public  bool AdjustWorkstationsWithHMIsList(string name, bool bEnable)
		{
			// A null name throws here, not false. The return value reports false when nothing
			// changed, meaning an already present add or an already absent remove.
			if (name.Length <= 0) return false;
			if (bEnable)
			{
				if (WorkstationsWithHMIs.Contains(name))  return false;  // Already contained in list.

				WorkstationsWithHMIs.Add(name);
			}
			else
			{
				if (! WorkstationsWithHMIs.Contains(name)) return false; // Already removed.

				WorkstationsWithHMIs.Remove(name);
			}

			// Screens are re-synced after any change so that an enabled workstation is added to
			// every screen and a disabled one is dropped from every screen.
			LoadDefaultHmiWorkstationsInList();
			
			return true;
		}


		/// <summary>
		/// Reload (after adjusting) the default HMI workstation list for screens that are new and for deleted workstations where an HMI ceased to exist.
		/// </summary>
		/// <returns></returns>
		public bool LoadDefaultHmiWorkstationsInList()
		{
			if (WorkstationsWithHMIs == null) return false;

			// Loop on m_WorkstationsWithHMIs and make sure that they are included in all screens.
			foreach (string workstation in WorkstationsWithHMIs)
			{
				foreach (DictionaryEntry de in Screens)
				{
					IHmiSysScreen screen = de.Value as IHmiSysScreen;
					if (screen == null) continue;

					// Verify if the hmi workstation is included in the screen's devices.
					if (! screen.HmiWorkstations.Contains(workstation))
					{
						// New entries default to Use = true, so a newly enabled workstation shows
						// every screen until someone unchecks them.
						IHmiSysWsDevice device = screen.HmiWorkstations.Add(workstation);
						device.Use = true;      // Default this device to be using the new screen.
					}
				}
			}

			// Check that non-HMI are excluded.  Loop on each screen.
			foreach (DictionaryEntry de in Screens)
			{
				IHmiSysScreen screen = de.Value as IHmiSysScreen;
				if (screen == null) continue;

				// Restart loop on while internal condition loop not done.
				bool matchesLoop = false;
				// Removing during foreach would invalidate the enumerator, so the scan breaks
				// after each removal and restarts. For n stale devices this takes n + 1 passes.
				while (! matchesLoop)
				{
					matchesLoop = true;
					foreach (IHmiSysWsDevice sysDev in screen.HmiWorkstations)
					{
						if (! WorkstationsWithHMIs.Contains(sysDev.Name))
						{
							screen.HmiWorkstations.Remove(sysDev.Name);
							matchesLoop = false;
							break;
						}
					}
				}
			}

			return true;
		}


		private IHmiConfig CreateNewHmiConfig()
		{
			// Load configuration that we need.
			string assemblyName = "WorkstationDeviceConfig";
			string className = "QuataTro.Config.Device.HmiConfig";

			// The assembly is loaded by name at run time, so this file has no compile-time
			// reference to the device config library; a missing DLL surfaces as an exception here.
			Assembly assembly = null;
			Type hmiConfigType = null;

			try
			{
				assembly = Assembly.Load (assemblyName);
				hmiConfigType = assembly.GetType (className);
			}
			catch (Exception ex)
			{
				if (assembly == null)
				{
					Trace.WriteLine("Could not load " + assemblyName + " DLL: " + ex);
				}
				else
				{
					Trace.WriteLine("Could not find type for class factory: " + ex);
				}
				throw; // Just rethrow as the error will be shown to user plus it's caught by the caller of this method.
			}

			// now instantiate it so we can pass it to ReadFile.
			object instance = null;
			try
			{
				object[] constructorArgs = new object[1];
				// The constructor is called with one null argument, so the type must have a
				// one-parameter constructor that accepts null.
				constructorArgs[0] = null;

				instance = Activator.CreateInstance(
					hmiConfigType, constructorArgs);
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Could not create instance of class factory: " + ex);
				throw;
			}

			// If the created object does not implement IHmiConfig, null is returned; the caller
			// then dereferences it inside its per-file catch.
			return instance as IHmiConfig;
		}

		/// <summary>
		/// The last error message.
		/// </summary>
		public string LastError
		{
			get{return m_LastError;}
			set{m_LastError = value;}
		}

		/// <summary>
		/// Whether screens have been added since the last time screens were saved.
		/// </summary>
		public bool ScreensAddedSinceSave
		{
			get
			{
				// The count check is only a shortcut. With equal counts, a rename still shows up
				// in the name check below.
				if (Screens.Count > InitialScreenList.Count)
					return true;  // If there are more items currently it must mean items have been added.

				// Verify whether each item is contained. 
				foreach (DictionaryEntry de in Screens)
				{
					IHmiSysScreen scrn = de.Value as IHmiSysScreen;
					if (scrn != null && ! InitialScreenList.Contains(scrn.Name))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Whether screens have been deleted since the last time screens were saved.
		/// </summary>
		public bool ScreensDeletedSinceSave
		{
			get
			{
				if (Screens.Count < InitialScreenList.Count)
					return true;
				foreach (DictionaryEntry de in InitialScreenList)
				{
					string name = de.Key as string;
					if (name != null && ! Contains(name))
					{
						return true;
					}
				}
				return false;
			}
		}


		public StringCollection GetListAddedScreens()
		{
			// Returns null, not an empty collection, when nothing was added, so callers must test
			// for null.
			StringCollection col = null;
			foreach (DictionaryEntry de in Screens)
			{
				IHmiSysScreen scrn = de.Value as IHmiSysScreen;
				if (scrn != null && ! InitialScreenList.Contains(scrn.Name))
				{
					if (col == null)
						col = new StringCollection();
					col.Add(scrn.Name);
				}
			}
			return col;
		}

		/// <summary>
		/// Get a list of screens deleted hash table containing the screen name
		/// and pathname to the screen.
		/// </summary>
		/// <returns></returns>
		public IDictionary GetListDeletedSceens()
		{
			// Returns null when nothing was deleted. Entries with a "" path are still included,
			// because only a null value is skipped.
			IDictionary col = null;
			foreach (DictionaryEntry de in InitialScreenList)
			{
				string key = de.Key as string;
				string value = de.Value as string;

				if (key != null && value != null &&
					! Contains(key))
				{
					if (col == null)
					{
						col = new ListDictionary();
					}

					col.Add(key, value);
				}
			}
			return col;
		}

		/// <summary>
		/// Verify that the user right is granted for this object, and prompt otherwise.
		/// </summary>
		/// <param name="right">AccessRight to be verified.</param>
		/// <param name="authorize">Authorization prompt flag.</param>
		/// <returns>true of right is granted, false otherwise.</returns>
		public bool CanAccess(AccessRight right, bool authorize)
		{
			return (m_System != null && m_System.CanAccess(right, authorize));
		}

		/// <summary>
		/// Get an HmiSysScreen by name.
		/// </summary>
		public IHmiSysScreen this[string name]
		{
			get
			{
				return m_HmiSysScreens[name] as IHmiSysScreen;
			}
		}

		/// <summary>
		/// Get the collection of object list.
		/// </summary>
		public ICollection Screens
		{
			get
			{
				return m_HmiSysScreens;
			}
		}

		/// <summary>
		/// Find an HmiSysScreen by name.
		/// </summary>
		public IHmiSysScreen Find(string name)
		{
			return m_HmiSysScreens[name] as IHmiSysScreen;
		}

		/// <summary>
		/// Add an HmiSysScreen by name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns>HmiSysScreen object</returns>
		public IHmiSysScreen Add(string name)
		{
			if (name.Length < 1)
				return null;

			// Throws on a duplicate name, through Dictionary.Add, before the screen is stored. A
			// null name throws at the Length check.
			HmiSysScreen screen = new HmiSysScreen();
			screen.Name = name;

			m_HmiSysScreens.Add(name, screen);

			// Update any new screens that are added with the currently valid HMI workstations.
			LoadDefaultHmiWorkstationsInList();

			return screen;
		}

		/// <summary>
		/// Add HmiSysScreen object if the name doesn't exist
		/// The user object has to create a valid object name.
		/// </summary>
		/// <param name="screen">the screen object to be added</param>
		/// <returns>The HmiSysScreen object being added.</returns>
		public IHmiSysScreen Add(IHmiSysScreen screen)
		{
			if (screen.Name.Length < 1)
				return null;

			m_HmiSysScreens.Add(screen.Name, screen);

			// Update any new screens that are added with the currently valid HMI workstations.
			LoadDefaultHmiWorkstationsInList();
			return screen;
		}


		#region IHmiSysScreenList methods.
		/// <summary>
		/// Add HmiSysScreen object if the name doesn't exist
		/// The user object has to create a valid object name.
		/// </summary>
		/// <param name="screen">the screen object to be added</param>
		/// <returns>The HmiSysScreen object being added.</returns>
		IHmiSysScreen IHmiSysScreenList.Add(IHmiSysScreen screen)
		{
			// The interface entry points prompt for write authorization; the public overloads skip
			// the check.
			if (!CanAccess(AccessRight.Write, true))
				return null;

			return Add(screen);
		}

		IHmiSysScreen IHmiSysScreenList.Add(string name)
		{
			if (!CanAccess(AccessRight.Write, true))
				return null;

			return Add(name);
		}


		/// <summary>
		/// Add HmiSysScreen object if the name doesn't exist
		/// The user object has to create a valid object name.
		/// </summary>
		/// <param name="screen">the screen object to be added</param>
		/// <returns>The HmiSysScreen object being added.</returns>
		private IHmiSysScreen AddForImport(IHmiSysScreen screen)
		{
			if (screen.Name.Length < 1)
				return null;

			// Import bypasses LoadDefaultHmiWorkstationsInList, because the HMI workstation list
			// is only rebuilt after the whole file is read in Open.
			m_HmiSysScreens.Add(screen.Name, screen);
			return screen;
		}

		/// <summary>
		/// Remove an HmiSysScreen by name.
		/// </summary>
		/// <param name="name"></param>
		public void Remove(string name)
		{
			if (m_HmiSysScreens.Contains(name))
			{
				m_HmiSysScreens.Remove(name);
			}
		}

		void IHmiSysScreenList.Remove(string name)
		{
			if (!CanAccess(AccessRight.Write, true))
				return;

			Remove(name);
		}


		#endregion

		/// <summary>
		/// Check whether a screen is on the list.
		/// </summary>
		/// <param name="name">The name of the screen.</param>
		/// <returns></returns>
		public bool Contains(string name)
		{
			return m_HmiSysScreens.Contains(name);
		}

		public int Count
		{
			get
			{
				return m_HmiSysScreens.Count;
			}
		}
		public void Clear()
		{
			m_HmiSysScreens.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates screen objects, while the Screens property enumerates DictionaryEntry
			// pairs; callers must match the element type.
			return m_HmiSysScreens.Values.GetEnumerator();
		}		

		// Lead/unload functions.
		public static string FileName
		{
			get
			{
				return XmlElementName + ".xml";
			}
		}

		public virtual void Save()
		{
			string fileName = m_System.WorkingDirectory;
			DirectoryInfo di = new DirectoryInfo(fileName);
			// create path if one doesn't exist
			if ( ! di.Exists )
				di.Create();

			fileName = Path.Combine(m_System.WorkingDirectory, FileName);

			// Written before InitialScreenList is reset, so if the write throws, the added and
			// deleted state still reflects the last good save.
			XmlDocWriter.WriteToFile(this, fileName, XmlOptions.None);

			// After the save, reset the initial lists of screens and file path for the next time.
			// used for determining whether screens have changed.  
			InitialScreenList.Clear();
			foreach (DictionaryEntry de in Screens)
			{
				IHmiSysScreen scrn = de.Value as IHmiSysScreen;
				if (scrn != null)
				{
					if (scrn.SourceFile == null || scrn.SourceFile.Length <= 0)
						InitialScreenList.Add(scrn.Name, "");
					else
						InitialScreenList.Add(scrn.Name, scrn.SourceFile);
				}
			}
		}

		public virtual void Open()
		{
			// Load system lists.
			string fileName = Path.Combine(m_System.WorkingDirectory, FileName);

			// A missing file leaves the list, the initial snapshot and the HMI workstation list
			// unchanged.
			if ( !File.Exists(fileName) )
				return;
			XmlDocReader.ReadFile(fileName, null, this);

			// After the open, reset the initial lists of screens and file path for the next time.
			// used for determining whether screens have changed.
			if (Screens.Count > 0)
			{
				InitialScreenList.Clear();
				foreach (DictionaryEntry de in Screens)
				{
					IHmiSysScreen scrn = de.Value as IHmiSysScreen;
					if (scrn != null)
					{
						if (scrn.SourceFile == null || scrn.SourceFile.Length <= 0)
							InitialScreenList.Add(scrn.Name, "");
						else
							InitialScreenList.Add(scrn.Name, scrn.SourceFile);
					}
				}

				// Get a list of HMI workstations across all devices.  Even after doing this, individaulw orkstations should verify whether
				// the Feature Enables = "1", and save that data to the HmiConfig.xml file, contained in each workstation.
				m_WorkstationsWithHMIs = this.GetListofWorkstationsThatAreHMIs();
				// Must follow the reload of m_WorkstationsWithHMIs, so that screens from the file
				// gain enabled workstations and lose any that are not enabled.
				LoadDefaultHmiWorkstationsInList();
			}
		}
		#region IXmlSerialize Members

		public virtual void ImportXmlAttributes(IXmlTextReaderEx reader)
		{
		}

		public virtual bool ImportXmlElement(IXmlTextReaderEx reader)
		{
			if( reader.Name == "HmiSysScreen" )
			{
				HmiSysScreen screen = new HmiSysScreen();
				reader.Import(screen);

				// On a duplicate name in the file, the first entry wins and later ones are dropped
				// without notice.
				if(!m_HmiSysScreens.Contains(screen.Name))
				{
					AddForImport(screen);		
				}

				return true;
			}
			return false; 
		}
    
		public virtual void ExportXmlAttributes(IXmlTextWriterEx writer)
		{
		}

		public virtual void ExportXmlElements(IXmlTextWriterEx writer)
		{
			foreach (DictionaryEntry de in Screens)
			{
				// Only the concrete HmiSysScreen type is written; other IHmiSysScreen
				// implementations in the list are not saved.
				HmiSysScreen screen = de.Value as HmiSysScreen;
				if(screen != null)
				{
					writer.Export(screen, "HmiSysScreen");
				}
			}
		}

		#endregion
	}
}
