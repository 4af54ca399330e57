/*
 * Describes a library component whose versions are found on disk. Setting LibraryType chooses how
 * versions are initialised, and for product-based types it first scans an install root for product
 * type folders and their version subfolders. Each accepted type becomes a nested ProductTypeInfo
 * holding its name, its folder, a description read from Product.txt and the names of its version
 * folders. SetVersions then turns one type's version list into a ComponentOptions whose default is
 * the greatest version name.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

using Util = QuataTro.Util;
using Automation = QuataTro.Automation;

namespace QuataTro.Config.SystemConfig
{
	public class LibraryComponentDescriptor : ComponentDescriptor, Automation.ILibraryComponentDescriptor
	{
		/// <summary>
		/// Filled by InitProductTypes with ProductTypeInfo entries and cleared at the start of each
		/// scan.
		/// </summary>
		private ArrayList m_ProductTypesInfo = new ArrayList();

        public LibraryComponentDescriptor(string name, Automation.ComponentType componentType,
			Automation.ComponentCategory componentCategory)
		{
			Name = name;
			ComponentType = componentType;
			ComponentCategory = componentCategory;
		}

        public override Automation.ComponentType LibraryType
        {
            get
            {
                return m_LibraryType;
            }
            set
            {
                // The field is stored before branching because InitProductTypes reads LibraryType
                // to choose its root directory.
                m_LibraryType = value;
                if (m_LibraryType == Automation.ComponentType.Mark2_00 || m_LibraryType == Automation.ComponentType.Hpgl2_20 || 
                    m_LibraryType == Automation.ComponentType.TIF20)
                {
                    InitVersions(m_LibraryType);
                }
                else if (m_LibraryType == Automation.ComponentType.Geometer || m_LibraryType == Automation.ComponentType.MarkStat ||
                    m_LibraryType == Automation.ComponentType.EX2100 || m_LibraryType == Automation.ComponentType.LS2100E)
                {
                    // For these types the scan runs first so the product list exists. The loop
                    // then passes only the first product type's name to InitVersions and stops,
                    // and it calls nothing if the scan found no types.
                    InitProductTypes();
                    foreach (Automation.IProductTypeInfo productType in ProductTypesInfo)
                    {
                        InitVersions(m_LibraryType.ToString(), productType.ProductName);
						break;
                    }
				}
            }
        }

		public ArrayList ProductTypesInfo
		{
			get { return m_ProductTypesInfo; }
		}

        private void InitProductTypes()
		{
            // Cleared so that a repeated scan replaces earlier results instead of appending to
            // them.
            ProductTypesInfo.Clear();
            ProductTypeInfo wTypeInfo = null;
			string[] wDirs = null;
			if (LibraryType == Automation.ComponentType.Geometer)
			{
                // Each recognised type maps to one install root. A missing root throws
                // ProductNotInstalled before any folder is read.
                if (Directory.Exists(Util.InstallInfo.EX2100STDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.EX2100STDirectory);
				else
				{
					throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, LibraryType);
				}
			}
			else if (LibraryType == Automation.ComponentType.LS2100)
			{
                if (Directory.Exists(Util.InstallInfo.LS2100Directory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.LS2100Directory);
				else
				{
					throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, LibraryType);
				}
			}
            else if (LibraryType == Automation.ComponentType.MarkStation)
            {
                if (Directory.Exists(Util.InstallInfo.PowerConversionDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.PowerConversionDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, LibraryType);
                }
            }
            else if (LibraryType == Automation.ComponentType.EX2100)
            {
                if (Directory.Exists(Util.InstallInfo.EX2100eDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.EX2100eDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, LibraryType);
                }
            }
            else if (LibraryType == Automation.ComponentType.LS2100E)
            {
                if (Directory.Exists(Util.InstallInfo.LS2100eDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.LS2100eDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, LibraryType);
                }
            }
            else if (LibraryType == Automation.ComponentType.MarkStat)
            {
                if (Directory.Exists(Util.InstallInfo.MarkStatDirectory))
                    wDirs = Directory.GetDirectories(Util.InstallInfo.MarkStatDirectory);
                else
                {
                    throw new Automation.GEException(
                        Automation.ExceptionResources.ProductNotInstalled, LibraryType);
                }
            }
			//  GetDirectories returns a list of product types.  Find all product versions available
			//  for each type.
			foreach (string wDir in wDirs)
			{
				// Each child of the root is treated as a product type folder, and each of its
				// children as a candidate version folder.
				string[] wTypeDirs = Directory.GetDirectories(wDir);
                bool wNew = true;
                foreach (string wTypeDir in wTypeDirs)
				{
					string dName = Path.GetFileName( wTypeDir );
                    // Names shorter than ten characters are skipped before Substring could throw.
                    // Only the first ten characters are tested, uppercased, so "v01.02.03a_beta"
                    // passes as "V01.02.03A" while "V1.2.3A" fails.
                    if (dName.Length >= 10)
					{
						string dNameVersionType = Path.GetFileName( wTypeDir ).Substring(0,10);
						if (Regex.IsMatch(dNameVersionType.ToUpper(),@"^V\d{2}\.\d{2}\.\d{2}[A-Z]$") == true)
						{
							string wProductDesc = "";

							string[] wProductDescTxt = Directory.GetFiles(wTypeDir, "Product.txt");
							// A version folder counts only when it contains exactly one
							// Product.txt; otherwise it is skipped.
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
								// Later accepted versions reuse the record created above and are
								// stored as full folder names, in the order GetDirectories returns
								// them.
								wTypeInfo.ProductVersions.Add(dName);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the file's first line, which is null for an empty file because ReadLine returns
		/// null at end of stream. Any read failure returns an empty string instead of throwing.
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
            // Replaces the version options with the given type's version names, so the default
            // choice becomes the greatest of them. Every entry must be a string for the array
            // conversion to succeed.
            m_Versions = new ComponentOptions("Versions", 
                (string[])type.Versions.ToArray(typeof(string)));
        }

		/// <summary>
		/// Result of scanning one product type. ProductDirectory is the type folder, not a version
		/// folder.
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
			/// Versions and ProductVersions return the same list, so anything added through one is
			/// seen through the other.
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
