/*
 * Holds a set of folder names matched without regard to case. Each name is stored under its
 * upper-cased form as the key, with the original spelling kept as the value. Add overwrites an
 * existing key, so the latest spelling wins. Remove and Contains build the same key, so they match
 * any casing.
 */
using System;
using System.Collections;

namespace QuataTro.Config.SystemConfig
{
	public class FolderList
	{
		//-------------------------------------------------------
		private Hashtable	folders;
        /// <summary>
        /// The constructor replaces this default with its argument, which may be null.
        /// </summary>
        private string m_Name = "Unnamed";

		//-------------------------------------------------------
		public FolderList(string listName)
		{
			folders = new Hashtable();
            Name = listName;
        }

        //------------------------------------------------------
        #region Properties
        //------------------------------------------------------
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }
        //-------------------------------------------------------
        public int Count
		{
			get
			{
				return folders.Count;
			}
		}
        //-------------------------------------------------------
        public string[] Names
        {
            get 
            {
                if (Count == 0)
                {
                    // An empty list gives null, not an empty array, so callers must check for it.
                    return null;
                }
                string[] sRet = new string[Count];
                IDictionaryEnumerator enu = folders.GetEnumerator();
                int i = 0;
                while (enu.MoveNext())
                {
                    // Names come back as last added, in hash order, not insertion order; the
                    // folder is found by that name on a case-sensitive file system too.
                    sRet[i] = (string) enu.Value;
                    i ++;
                }
                return sRet;
            }
        }
        #endregion Properties

        //-------------------------------------------------------
        public void Add(string name)
		{
			// For example, Add("Pump") then Add("PUMP") keeps one entry whose value is "PUMP"; a
			// null name throws on ToUpper.
			string key = name.ToUpper();
			// Re-adding an existing name leaves a single entry.
			folders[key] = name;
		}

		//-------------------------------------------------------
		public bool Remove(string name)
		{
			string key = name.ToUpper();
			// An absent name returns false and leaves the table unchanged.
			if (!folders.Contains(key))
			{
				return false;
			}
			folders.Remove(key);
			return true;
		}

		//-------------------------------------------------------
		public bool Contains(string name)
		{
			return folders.Contains(name.ToUpper());
		}

	}//class
}//namespace
