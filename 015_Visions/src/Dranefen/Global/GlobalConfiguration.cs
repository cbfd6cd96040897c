using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;

namespace Dranefen.Global
{
    /// <summary>
    /// The program's own settings: the main window, the start-up, the picture folders, updates and services.
    /// </summary>
    public sealed class GlobalConfiguration : Dranefen.General.Configuration
    {
        private TypedAddressList m_TypedAddresses;

        public GlobalConfiguration()
            : base("Visions")
        {
        }

        public override void LoadDefaults()
        {
            Parameters.SetDefaultParameter("FirstTime", bool.TrueString);
            Parameters.SetDefaultParameter("DontShowTipsOnStartup", bool.FalseString);
            Parameters.SetDefaultParameter("ApproveExitApplication", bool.TrueString);
            Parameters.SetDefaultParameter("MainFormWindowWidth", "1024");
            Parameters.SetDefaultParameter("MainFormWindowHeight", "768");
            Parameters.SetDefaultParameter("MainFormWindowLocationX", "-1");
            Parameters.SetDefaultParameter("MainFormWindowLocationY", "-1");
            Parameters.SetDefaultEnumParameter("MainFormWindowState", FormWindowState.Normal);
            Parameters.SetDefaultEnumParameter("ThumbnailsQuality", InterpolationMode.HighQualityBicubic);
            Parameters.SetDefaultParameter("UserColors", new string[0]);
            Parameters.SetDefaultParameter("SkinBaseColor", Color.SteelBlue.ToArgb().ToString(CultureInfo.InvariantCulture));
            Parameters.SetDefaultParameter("TotalThreads", Environment.ProcessorCount.ToString(CultureInfo.InvariantCulture));
            Parameters.SetDefaultParameter("PicturesFolders", new string[] { Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) });
            Parameters.SetDefaultEnumParameter("PrintUnits", Units.cm);
            Parameters.SetDefaultParameter("ShowFoldersWithImagesOnly", bool.TrueString);
            Parameters.SetDefaultParameter("CheckForUpdates", bool.TrueString);
            Parameters.SetDefaultParameter("CheckForNonFinalVersions", bool.FalseString);
            Parameters.SetDefaultParameter("ShowUpdateCheckErrors", bool.TrueString);
            Parameters.SetDefaultParameter("DaysToWaitTillNextUpdateCheck", "7");
            Parameters.SetDefaultParameter("LastUpdateCheck", DateTime.MinValue.ToString("o", CultureInfo.InvariantCulture));
            Parameters.SetDefaultParameter("ShowUpgradeNowForAddons", bool.TrueString);
            Parameters.SetDefaultParameter("ShowUpgradeNowOnClose", bool.TrueString);
            Parameters.SetDefaultParameter("ServicesBaseUrl", "http://www.vendor.example/");
        }

        /// <summary>The file that keeps the addresses typed into the program's address boxes.</summary>
        public static string GetTypedAddressesFilename()
        {
            return Path.Combine(Globals.CustomRoamingAppData, "TypedAddresses.txt");
        }

        /// <summary>The folder that holds the program's settings.</summary>
        public DirectoryInfo ConfigurationDirectory
        {
            get { return new DirectoryInfo(Globals.CustomRoamingAppData); }
        }

        /// <summary>The addresses typed into the program's address boxes.</summary>
        public TypedAddressList TypedAddresses
        {
            get
            {
                if (m_TypedAddresses == null)
                    m_TypedAddresses = TypedAddressList.Load(GetTypedAddressesFilename());
                return m_TypedAddresses;
            }
        }

        /// <summary>Whether the program runs for the first time (the folder scan wizard shows).</summary>
        public bool FirstTime
        {
            get { return GetBool("FirstTime"); }
            set { SetBool("FirstTime", value); }
        }

        public bool DontShowTipsOnStartup
        {
            get { return GetBool("DontShowTipsOnStartup"); }
            set { SetBool("DontShowTipsOnStartup", value); }
        }

        /// <summary>Whether closing the program asks first.</summary>
        public bool ApproveExitApplication
        {
            get { return GetBool("ApproveExitApplication"); }
            set { SetBool("ApproveExitApplication", value); }
        }

        public int MainFormWindowWidth
        {
            get { return GetInt("MainFormWindowWidth"); }
            set { SetInt("MainFormWindowWidth", value); }
        }

        public int MainFormWindowHeight
        {
            get { return GetInt("MainFormWindowHeight"); }
            set { SetInt("MainFormWindowHeight", value); }
        }

        public int MainFormWindowLocationX
        {
            get { return GetInt("MainFormWindowLocationX"); }
            set { SetInt("MainFormWindowLocationX", value); }
        }

        public int MainFormWindowLocationY
        {
            get { return GetInt("MainFormWindowLocationY"); }
            set { SetInt("MainFormWindowLocationY", value); }
        }

        public FormWindowState MainFormWindowState
        {
            get { return Parameters.GetEnumParameter<FormWindowState>("MainFormWindowState"); }
            set { Parameters.SetEnumParameter("MainFormWindowState", value); }
        }

        /// <summary>How thumbnails are scaled.</summary>
        public InterpolationMode ThumbnailsQuality
        {
            get { return Parameters.GetEnumParameter<InterpolationMode>("ThumbnailsQuality"); }
            set { Parameters.SetEnumParameter("ThumbnailsQuality", value); }
        }

        /// <summary>The custom colours of the colour dialogs.</summary>
        public int[] UserColors
        {
            get
            {
                string[] values = Parameters.GetParameterValues("UserColors");
                int[] colors = new int[values.Length];
                for (int i = 0; i < values.Length; i++)
                    colors[i] = int.Parse(values[i], CultureInfo.InvariantCulture);
                return colors;
            }
            set
            {
                int[] colors = value ?? new int[0];
                string[] values = new string[colors.Length];
                for (int i = 0; i < colors.Length; i++)
                    values[i] = colors[i].ToString(CultureInfo.InvariantCulture);
                Parameters.SetParameter("UserColors", values);
            }
        }

        /// <summary>The colour the skin is tinted with.</summary>
        public Color SkinBaseColor
        {
            get { return Color.FromArgb(GetInt("SkinBaseColor")); }
            set { SetInt("SkinBaseColor", value.ToArgb()); }
        }

        /// <summary>How many threads the filters use.</summary>
        public int TotalThreads
        {
            get { return GetInt("TotalThreads"); }
            set { SetInt("TotalThreads", value); }
        }

        /// <summary>The folders the user keeps pictures in.</summary>
        public List<string> PicturesFolders
        {
            get { return new List<string>(Parameters.GetParameterValues("PicturesFolders")); }
            set { Parameters.SetParameter("PicturesFolders", value.ToArray()); }
        }

        /// <summary>The units of the print dialogs.</summary>
        public Units PrintUnits
        {
            get { return Parameters.GetEnumParameter<Units>("PrintUnits"); }
            set { Parameters.SetEnumParameter("PrintUnits", value); }
        }

        public bool ShowFoldersWithImagesOnly
        {
            get { return GetBool("ShowFoldersWithImagesOnly"); }
            set { SetBool("ShowFoldersWithImagesOnly", value); }
        }

        /// <summary>Whether the program looks for updates when it starts.</summary>
        public bool CheckForUpdates
        {
            get { return GetBool("CheckForUpdates"); }
            set { SetBool("CheckForUpdates", value); }
        }

        public bool CheckForNonFinalVersions
        {
            get { return GetBool("CheckForNonFinalVersions"); }
            set { SetBool("CheckForNonFinalVersions", value); }
        }

        public bool ShowUpdateCheckErrors
        {
            get { return GetBool("ShowUpdateCheckErrors"); }
            set { SetBool("ShowUpdateCheckErrors", value); }
        }

        public int DaysToWaitTillNextUpdateCheck
        {
            get { return GetInt("DaysToWaitTillNextUpdateCheck"); }
            set { SetInt("DaysToWaitTillNextUpdateCheck", value); }
        }

        public DateTime LastUpdateCheck
        {
            get { return DateTime.Parse(Parameters.GetParameter("LastUpdateCheck"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
            set { Parameters.SetParameter("LastUpdateCheck", value.ToString("o", CultureInfo.InvariantCulture)); }
        }

        public bool ShowUpgradeNowForAddons
        {
            get { return GetBool("ShowUpgradeNowForAddons"); }
            set { SetBool("ShowUpgradeNowForAddons", value); }
        }

        public bool ShowUpgradeNowOnClose
        {
            get { return GetBool("ShowUpgradeNowOnClose"); }
            set { SetBool("ShowUpgradeNowOnClose", value); }
        }

        /// <summary>The base address of the vendor's web services and pages (updates, help, add-ons).</summary>
        public string ServicesBaseUrl
        {
            get { return Parameters.GetParameter("ServicesBaseUrl"); }
            set { Parameters.SetParameter("ServicesBaseUrl", value); }
        }

        private bool GetBool(string key)
        {
            return bool.Parse(Parameters.GetParameter(key));
        }

        private void SetBool(string key, bool value)
        {
            Parameters.SetParameter(key, value.ToString());
        }

        private int GetInt(string key)
        {
            return int.Parse(Parameters.GetParameter(key), CultureInfo.InvariantCulture);
        }

        private void SetInt(string key, int value)
        {
            Parameters.SetParameter(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Addresses typed into the program's address boxes, kept in a file, one a line.
    /// </summary>
    public sealed class TypedAddressList : List<string>
    {
        /// <summary>Reads the list from a file; an empty list when there is none.</summary>
        public static TypedAddressList Load(string filename)
        {
            TypedAddressList list = new TypedAddressList();
            if (File.Exists(filename))
                list.AddRange(File.ReadAllLines(filename));
            return list;
        }

        /// <summary>Writes the list to a file.</summary>
        public void Save(string filename)
        {
            File.WriteAllLines(filename, ToArray());
        }
    }
}
