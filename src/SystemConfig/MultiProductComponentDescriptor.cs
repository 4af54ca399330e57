/*
 * Describes a component that can hold several products, scanning the install root for its
 * ComponentType into a list of product types once, at construction. Each type folder with at least
 * one accepted version folder becomes a nested ProductTypeInfo with its name, folder, a
 * description from Product.txt and its version folder names. SetVersions later turns a chosen
 * type's versions into the ComponentOptions for the version choice, defaulting to the greatest
 * name.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

using Util = QuataTro.Util;
using Automation = QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
    public class MultiProductComponentDescriptor : ComponentDescriptor, Automation.IMultiProductComponentDescriptor
    {
        private ArrayList m_ProductTypesInfo = new ArrayList();

        public MultiProductComponentDescriptor(string name, Automation.ComponentType componentType,
            Automation.ComponentCategory componentCategory)
        {
            Name = name;
            ComponentType = componentType;
            ComponentCategory = componentCategory;
            // Application starts as the name of the Unknown controller application.
            Application = Automation.ControllerApplication.Unknown.ToString();

			// Must follow the ComponentType assignment because the scan picks its root from it. It
			// runs only here, so the list reflects the disk as it was at construction.
			InitProductTypes();
		}

        public ArrayList ProductTypesInfo
        {
            get { return m_ProductTypesInfo; }
        }

		private void InitProductTypes()
		{
			ProductTypeInfo wTypeInfo = null;
			string[] wDirs = new string[0];
			// Only the six types below have a root directory. Any other ComponentType has no
			// product types.
			if (ComponentType == Automation.ComponentType.Geometer)
			{
                // A missing root for any of these types throws ProductNotInstalled, so the
                // constructor fails rather than producing a descriptor without its directory.
                if (Directory.Exists(Util.InstallInfo.EX2100STDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.EX2100STDirectory);
				else
				{
					throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, ComponentType);
				}
			}
			else if (ComponentType == Automation.ComponentType.LS2100)
			{
                if (Directory.Exists(Util.InstallInfo.LS2100Directory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.LS2100Directory);
				else
				{
					throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, ComponentType);
				}
			}
            else if (ComponentType == Automation.ComponentType.LS2100E)
            {
                if (Directory.Exists(Util.InstallInfo.LS2100eDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.LS2100eDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, ComponentType);
                }
            }
            else if (ComponentType == Automation.ComponentType.MarkStation)
            {
                if (Directory.Exists(Util.InstallInfo.PowerConversionDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.PowerConversionDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, ComponentType);
                }
            }
            else if (ComponentType == Automation.ComponentType.EX2100)
            {
                if (Directory.Exists(Util.InstallInfo.EX2100eDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.EX2100eDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, ComponentType);
                }
            }
            else if (ComponentType == Automation.ComponentType.MarkStat)
            {
                if (Directory.Exists(Util.InstallInfo.MarkStatDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.MarkStatDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, ComponentType);
                }
            }

			//  GetDirectories returns a list of product types.  Find all product versions available
			//  for each type.
			foreach (string wDir in wDirs)
			{
				// Children of the root are product type folders, and their children are candidate
				// version folders.
				string[] wTypeDirs = Directory.GetDirectories(wDir);
                bool wNew = true;
                foreach (string wTypeDir in wTypeDirs)
				{
					string dName = Path.GetFileName( wTypeDir );
                    // The first ten characters, uppercased, must read V, two digits, dot, two
                    // digits, dot, two digits and a letter. For example "v02.10.05b_x" passes, and
                    // shorter names are skipped before Substring could throw.
                    if (dName.Length >= 10)
					{
						string dNameVersionType = Path.GetFileName( wTypeDir ).Substring(0,10);
						if (Regex.IsMatch(dNameVersionType.ToUpper(),@"^V\d{2}\.\d{2}\.\d{2}[A-Z]$") == true)
						{
							string wProductDesc = "";

							string[] wProductDescTxt = Directory.GetFiles(wTypeDir, "Product.txt");
							// Exactly one Product.txt is required; folders with none are ignored.
							if (wProductDescTxt.Length == 1)
							{
								wProductDesc = ReadProductDescriptionFile(wProductDescTxt[0]);

								// start new type
								if (wNew) 
								{
									wTypeInfo = new ProductTypeInfo(Path.GetFileName(wDir), wProductDesc, wDir);
									this.ProductTypesInfo.Add(wTypeInfo);
									wNew = false;
								}
								// Stores the full folder name, not the ten-character prefix that
								// was tested.
								wTypeInfo.ProductVersions.Add(dName);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads only the first line. An empty file gives null, and any exception gives an empty
		/// string, so one unreadable file does not stop the scan.
		/// </summary>
		private string ReadProductDescriptionFile(string sFilePath)
		{
			string wDescription = "";
			try
			{
				using (StreamReader wReader = new StreamReader(sFilePath))
				{
					wDescription = wReader.ReadLine();					
				}
			}
			catch (Exception)
			{
				//  This would most likely be caused by not being able to open the file to read.  Return
				//  a blank product description.
				return wDescription;
			}
			return wDescription;
		}

        public void SetVersions(Automation.IProductTypeInfo type)
        {
            // The new options default to the greatest version name under string comparison, for
            // example "V02.00.00A" over "V01.09.09Z".
            m_Versions = new ComponentOptions("Versions", 
                (string[])type.Versions.ToArray(typeof(string)));
        }

		/// <summary>
		/// Result of scanning one product type. ProductDirectory is the type folder.
		/// </summary>
		public class ProductTypeInfo : Automation.IProductTypeInfo
		{
			private string m_ProductName;
			private string m_ProductDescription;
            private string m_ProductDirectory;
			private ArrayList m_ProductVersions;

			public ProductTypeInfo(string productName, string productDesc, string productDirectory)
			{
				m_ProductName = productName;
				m_ProductDescription = productDesc;
                m_ProductDirectory = productDirectory;
                m_ProductVersions = new ArrayList();
			}

			/// <summary>
			/// Same list as ProductVersions, exposed through the interface.
			/// </summary>
			public ArrayList Versions
			{
				get { return m_ProductVersions; }
			}
            
            public string ProductName
            {
                get { return m_ProductName; }
            }

            public string ProductDescription
            {
                get { return m_ProductDescription; }
            }

            public string ProductDirectory
            {
                get { return m_ProductDirectory; }
            }

			public ArrayList ProductVersions
			{
				get { return m_ProductVersions; }
			}
			
		}
	}
}
