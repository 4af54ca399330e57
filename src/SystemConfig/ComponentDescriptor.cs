/*
 * Describes one component by name, type and category, and keeps its list of installed version
 * choices taken from InstallInfo. The version list is loaded by the main constructor from the
 * component type. It is loaded again whenever LibraryType is set, and lazily by the Version setter
 * if no list exists yet. All of this shares m_Versions: Versions and Version read through it and
 * return an empty array or empty string while it is null. Each InitVersions overload replaces it
 * only when InstallInfo returns at least one version, so an empty lookup keeps whatever list was
 * there before.
 */
using System;
using QuataTro.Util;
using QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
#pragma warning disable 0169, 0649
    public class ComponentDescriptor : IComponentDescriptor
    {
        #region Data Members

        string                      m_Name;
        ComponentType               m_ComponentType;
        ComponentCategory           m_ComponentCategory;
        /// <summary>
        /// Null until some InitVersions call finds at least one installed version; the Versions,
        /// Version getter and Version setter all go through it.
        /// </summary>
        protected ComponentOptions  m_Versions;
        /// <summary>
        /// The main constructor sets this to ComponentType.Null; when it is not Null, the Version
        /// setter uses it instead of m_ComponentType for its lazy version lookup.
        /// </summary>
        protected ComponentType     m_LibraryType;
        string                      m_ComponentSubType;
        string                      m_Application;
        string                      m_SourceAssemblyNameOverride;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field unset, so m_Versions is null and Versions returns an empty array
        /// until a version lookup succeeds.
        /// </summary>
        public ComponentDescriptor() 
        {
        }

        public ComponentDescriptor(string name, ComponentType componentType, ComponentCategory componentCategory)
        {
            m_Name = name;
            m_ComponentType = componentType;
            m_ComponentCategory = componentCategory;
            // Application is stored as text, here the name of ControllerApplication.Unknown.
            Application = ControllerApplication.Unknown.ToString();
            m_LibraryType = ComponentType.Null;

            // Uses the enum overload, which applies no version filter; if nothing is installed for
            // this type, m_Versions stays null.
            InitVersions(componentType);
        }

        #endregion


        #region IComponentDescriptor Members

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
        public ComponentType ComponentType
        {
            get
            {
                return m_ComponentType;
            }
            set
            {
                m_ComponentType = value;
            }
        }
        public ComponentCategory ComponentCategory
        {
            get
            {
                return m_ComponentCategory;
            }
            set
            {
                m_ComponentCategory = value;
            }
        }
        /// <summary>
        /// Sets the component type that we will use to try to find the initial version
        /// if the desciptor does not already have one
        /// </summary>
        public virtual ComponentType LibraryType
        {
            get
            {
                return m_LibraryType;
            }
            set
            {
                // The versions are loaded before the field is stored; if the lookup finds none,
                // the earlier list is kept but m_LibraryType still changes.
                ComponentType libType = value;
                InitVersions(libType);
                m_LibraryType = libType;
            }
        }
        /// <summary>
        /// Holds a list of this version in our version registry whose default type matches our component type
        /// or if this is a library, whose default type matches our "insides" type, i.e. our library type
        /// </summary>
        public string[] Versions
        {
            get
            {
                if (m_Versions == null)
                {
                    // A fresh empty array is returned, so callers never get null from Versions.
                    return new string[0];
                }
                else
                {
                    return m_Versions.Choices;
                }
            }
        }
        public string Version
        {
            get
            {
                if (m_Versions == null)
                {
                    return "";
                }
                else
                {
                    return m_Versions.Choice;
                }
            }
            set 
            { 
                // The lookup goes through the string overload, so the VIe filter applies; e.g. a
                // VectraDevice with LibraryType Null passes "VectraDevice" and gets the filtered
                // list.
                if (m_Versions == null)
                {
                    // To handle a bug in versioninstalled.xml, use the library type for
                    // vectra devices so our list of versions will be the right one.
                    InitVersions(m_LibraryType != ComponentType.Null ? m_LibraryType.ToString() : m_ComponentType.ToString());
                }
                // With no installed versions, no value is one of the choices.
                if (m_Versions == null)
                {
                    // The GEException carries the rejected value and the property name "Version".
                    throw new GEException(ExceptionResources.InvalidOption, new object[] { value, "Version" });
                }

                m_Versions.Choice = value;
            }
        }

        /// <summary>
        /// Only the type string "VectraDevice" attaches DeviceUtil.MarkVIeVersionIsSupportedFilter
        /// as the callback; every other type passes null, and the second argument is always an
        /// empty string.
        /// </summary>
        public void InitVersions(string type)
        {
            InstallInfo.VersionIsSupportedCallbackDelegate hasCorrectVieVersion = null;
            if (type == ComponentType.VectraDevice.ToString())
            {
                hasCorrectVieVersion = DeviceUtil.MarkVIeVersionIsSupportedFilter;
            }

            string[] versions = 
                InstallInfo.Versions(type, "", hasCorrectVieVersion);

            if (versions != null && versions.Length > 0)
            {
                m_Versions = new ComponentOptions("Version", versions);
            }
        }

        /// <summary>
        /// Looks versions up by subtype through InstallInfo.SubTypeVersions, with no filter
        /// callback.
        /// </summary>
        public void InitVersions(string type, string subType)
        {
            string[] versions = InstallInfo.SubTypeVersions(type, subType);

            if (versions != null && versions.Length > 0)
            {
                m_Versions = new ComponentOptions("Version", versions);
            }
        }

        public string Application
        {
            get
            {
                return m_Application;
            }
            set
            {
                m_Application = value;
            }
        }

        /// <summary>
        /// Unlike the string overload, this one never passes a filter, so a VectraDevice gets its
        /// list unfiltered here.
        /// </summary>
        protected void InitVersions(ComponentType type)
        {
            string[] versions = 
                InstallInfo.Versions(type.ToString());

            if (versions != null && versions.Length > 0)
            {
                m_Versions = new ComponentOptions("Version", versions);
            }
        }
        #endregion

        public string SubType
        {
            get
            {
                return m_ComponentSubType;
            }
            set
            {
                m_ComponentSubType = value;
            }
        }

        public string SourceAssemblyNameOverride
        {
            get
            {
                return m_SourceAssemblyNameOverride;
            }
            set
            {
                m_SourceAssemblyNameOverride = value;
            }
        }

    }
#pragma warning restore 0169, 0649

}
