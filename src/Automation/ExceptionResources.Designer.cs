namespace QuataTro.Automation {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ExceptionResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ExceptionResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuataTro.Automation.ExceptionResources", typeof(ExceptionResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name &quot;{0}&quot; is already in the list..
        /// </summary>
        public static string AddNameInUse {
            get {
                return ResourceManager.GetString("AddNameInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The alternate language must be a neutral culture..
        /// </summary>
        public static string AlternateLanguageMustBeNeutralCulture {
            get {
                return ResourceManager.GetString("AlternateLanguageMustBeNeutralCulture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The alternate language {0} is not supported by the Software Data Base..
        /// </summary>
        public static string AlternateLanguageNotCompatibleWithSdb {
            get {
                return ResourceManager.GetString("AlternateLanguageNotCompatibleWithSdb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot create an object of type {0}..
        /// </summary>
        public static string CannotCreateObject {
            get {
                return ResourceManager.GetString("CannotCreateObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The component cannot be renamed: it was not found..
        /// </summary>
        public static string CantRenameDeviceNotFound {
            get {
                return ResourceManager.GetString("CantRenameDeviceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The component cannot be renamed: the name &quot;{0}&quot; is already in use..
        /// </summary>
        public static string CantRenameThisComponentDuplicateName {
            get {
                return ResourceManager.GetString("CantRenameThisComponentDuplicateName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device &quot;{0}&quot; does not exist..
        /// </summary>
        public static string DeviceDoesNotExist {
            get {
                return ResourceManager.GetString("DeviceDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device &quot;{0}&quot; was saved by a newer version of the tool..
        /// </summary>
        public static string DeviceSavedWithNewerTool {
            get {
                return ResourceManager.GetString("DeviceSavedWithNewerTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The EGD configuration server address is not valid: {0}.
        /// </summary>
        public static string EgdCfgServerInvalidServerAddress {
            get {
                return ResourceManager.GetString("EgdCfgServerInvalidServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot check the master file &quot;{0}&quot;: {1}.
        /// </summary>
        public static string ErrorCheckMasterFile {
            get {
                return ResourceManager.GetString("ErrorCheckMasterFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No EGD configuration was found for &quot;{0}&quot;..
        /// </summary>
        public static string ErrorGetIPAddrNoConfig {
            get {
                return ResourceManager.GetString("ErrorGetIPAddrNoConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no {0} network address for &quot;{1}&quot;..
        /// </summary>
        public static string ErrorGetIPAddrNoPdh {
            get {
                return ResourceManager.GetString("ErrorGetIPAddrNoPdh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system has no plant network, so &quot;{0}&quot; has no plant network address..
        /// </summary>
        public static string ErrorGetIPAddrNoPlantNet {
            get {
                return ResourceManager.GetString("ErrorGetIPAddrNoPlantNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error reading from the file &quot;{0}&quot;..
        /// </summary>
        public static string ErrorReadingFromFile {
            get {
                return ResourceManager.GetString("ErrorReadingFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file &quot;{0}&quot; does not exist..
        /// </summary>
        public static string FileDoesNotExist {
            get {
                return ResourceManager.GetString("FileDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; is not a valid option of {1}..
        /// </summary>
        public static string InvalidOption {
            get {
                return ResourceManager.GetString("InvalidOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system name is not valid: it may not contain &quot;{0}&quot;..
        /// </summary>
        public static string InvalidSystemName {
            get {
                return ResourceManager.GetString("InvalidSystemName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The library &quot;{0}&quot; does not exist..
        /// </summary>
        public static string LibraryDoesNotExist {
            get {
                return ResourceManager.GetString("LibraryDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The library &quot;{0}&quot; was saved by a newer version of the tool..
        /// </summary>
        public static string LibrarySavedWithNewerTool {
            get {
                return ResourceManager.GetString("LibrarySavedWithNewerTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The logon timeout must lie between {0} and {1}..
        /// </summary>
        public static string LogonTimeoutTooLarge {
            get {
                return ResourceManager.GetString("LogonTimeoutTooLarge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No master workstation is defined for the system..
        /// </summary>
        public static string MasterWorkstationNoDefinition {
            get {
                return ResourceManager.GetString("MasterWorkstationNoDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device file holds the device &quot;{0}&quot;, not &quot;{1}&quot;..
        /// </summary>
        public static string MismatchingDeviceName {
            get {
                return ResourceManager.GetString("MismatchingDeviceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name &quot;{0}&quot; is already in use..
        /// </summary>
        public static string NameInUse {
            get {
                return ResourceManager.GetString("NameInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No name was given..
        /// </summary>
        public static string NameNotSpecified {
            get {
                return ResourceManager.GetString("NameNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No class is installed for the device type {0}..
        /// </summary>
        public static string NoClassForDeviceType {
            get {
                return ResourceManager.GetString("NoClassForDeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No class is installed for the tool type {0}..
        /// </summary>
        public static string NoClassForToolType {
            get {
                return ResourceManager.GetString("NoClassForToolType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The primary language must be a neutral culture..
        /// </summary>
        public static string PrimaryLanguageMustBeNeutralCulture {
            get {
                return ResourceManager.GetString("PrimaryLanguageMustBeNeutralCulture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The primary language {0} is not supported by the Software Data Base..
        /// </summary>
        public static string PrimaryLanguageNotCompatibleWithSdb {
            get {
                return ResourceManager.GetString("PrimaryLanguageNotCompatibleWithSdb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The product {0} is not installed..
        /// </summary>
        public static string ProductNotInstalled {
            get {
                return ResourceManager.GetString("ProductNotInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The property {0} cannot be modified..
        /// </summary>
        public static string PropertyNotModifiable {
            get {
                return ResourceManager.GetString("PropertyNotModifiable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The passwords of the protection are corrupt..
        /// </summary>
        public static string ProtectionCorruptPasswords {
            get {
                return ResourceManager.GetString("ProtectionCorruptPasswords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The system &quot;{0}&quot; was saved by a newer version of the tool..
        /// </summary>
        public static string SystemSavedWithNewerTool {
            get {
                return ResourceManager.GetString("SystemSavedWithNewerTool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The tool &quot;{0}&quot; does not exist..
        /// </summary>
        public static string ToolDoesNotExist {
            get {
                return ResourceManager.GetString("ToolDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; is not a recognized library type..
        /// </summary>
        public static string UnrecognizedLibraryType {
            get {
                return ResourceManager.GetString("UnrecognizedLibraryType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value of {0} may not be empty..
        /// </summary>
        public static string ValueIsEmpty {
            get {
                return ResourceManager.GetString("ValueIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The value may not be less than {0}..
        /// </summary>
        public static string ValueNotLessThan {
            get {
                return ResourceManager.GetString("ValueNotLessThan", resourceCulture);
            }
        }
    }
}
