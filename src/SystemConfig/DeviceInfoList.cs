/*
 * Keeps an ordered list of DeviceInfo records in an ArrayList, looked up by position or by
 * case-insensitive name. Name lookup is a linear scan that returns the first match or null. Add
 * does not reject duplicates, and Remove uses the name lookup, so it removes only the first entry
 * with a matching name.
 */
using System.Collections;
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
    public class DeviceInfoList : IDeviceInfoList
    {
        private ArrayList devices;

        public DeviceInfoList()
        {
            // Ten is only the starting capacity; the list starts empty.
            devices = new ArrayList(10);
        }

        public IDeviceInfo Add(DeviceInfo devInfo)
        {
            devices.Add(devInfo);
            return devInfo;
        }

        public IDeviceInfo Add(IDevice dev, ISystem sys)
        {
            DeviceInfo devInfo = new DeviceInfo(dev);
            devices.Add(devInfo);
            return devInfo;
        }

        //---------------------------------------------------------------
        // Returns null if not found
        //---------------------------------------------------------------
        #region IEnumerable Members
        public IDeviceInfo this[string name]
        {
            get
            {
                foreach (DeviceInfo info in devices)
                {
                    // The comparison ignores case with the invariant culture, so "pump1" finds an
                    // entry named "PUMP1".
                    if (string.Compare(name, info.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        return info;
                }
                return null;
            }
        }

        public IDeviceInfo this[int idx]
        {
            get
            {
                // An index outside 0..Count-1 throws from the ArrayList.
                return (DeviceInfo)devices[idx];
            }
        }
        #endregion

        public bool Remove(string name)
        {
            // Only the first entry whose name matches is removed; later duplicates stay.
            IDeviceInfo info = this[name];
            if (info == null)
                return false;
            devices.Remove(info);
            return true;

        }
        public int Count
        {
            get
            {
                return devices.Count;
            }
        }

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return devices.GetEnumerator();
        }

        #endregion

        public string[] Names
        {
            get
            {
                string[] names = new string[devices.Count];
                for (int i = 0; i < devices.Count; i++)
                {
                    // Names come out in insertion order, one per entry, duplicates included.
                    names[i] = this[i].Name;
                }
                return names;
            }
        }
    }
}
