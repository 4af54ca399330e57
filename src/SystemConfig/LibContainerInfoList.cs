/*
 * Keeps an ordered list of library container records in an ArrayList, with lookup by position or
 * by case-insensitive name. Entries are held as ILibContainerInfo, so any implementation can be
 * added, and duplicates are not rejected. Name lookup returns the first match or null.
 */
using System.Collections;

using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
    public class LibContainerInfoList : ILibContainerInfoList
    {
        private ArrayList m_Libraries;

        /// <summary>
        /// size is only the starting capacity; the list starts empty.
        /// </summary>
        public LibContainerInfoList(int size)
        {
            m_Libraries = new ArrayList(size);
        }

        public ILibContainerInfo Add(ILibContainerInfo libInfo)
        {
            m_Libraries.Add(libInfo);
            return libInfo;
        }

        public ILibContainerInfo Add(ILibraryContainer lib)
        {
            // The wrapped record copies the library's system, name and type, so an unaccepted
            // library type throws here.
            LibContainerInfo libContainerInfo = new LibContainerInfo(lib);
            m_Libraries.Add(libContainerInfo);
            return libContainerInfo;
        }

        public bool Remove(string name)
        {
            ILibContainerInfo info = this[name];
            if (info == null)
                return false;
            // Only the first entry with a matching name is removed.
            m_Libraries.Remove(info);
            return true;
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return m_Libraries.GetEnumerator();
        }

        public ILibContainerInfo this[string name]
        {
            get
            {
                foreach (ILibContainerInfo info in m_Libraries)
                {
                    // The comparison ignores case with the invariant culture, so "lib1" finds
                    // "LIB1".
                    if (string.Compare(name, info.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        return info;
                }
                return null;
            }
        }

        public ILibContainerInfo this[int idx]
        {
            get
            {
                // An index outside 0..Count-1 throws from the ArrayList.
                return (ILibContainerInfo)m_Libraries[idx];
            }
        }
        #endregion

        public int Count
        {
            get
            {
                return m_Libraries.Count;
            }
        }

        public string[] Names
        {
            get
            {
                string[] names = new string[m_Libraries.Count];
                for (int i = 0; i < m_Libraries.Count; i++)
                {
                    // Names come out in insertion order, duplicates included.
                    names[i] = this[i].Name;
                }
                return names;
            }
        }
    }
}
