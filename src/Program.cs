/*
 * Gathers hardware and software facts about the local Windows machine and starts a WinForms form.
 * Processor data comes from WMI queries, OS data from Environment, .NET data from the registry,
 * the browser version from a WebBrowser control, and display and drive data from dxdiag.exe
 * reports that RunEXE writes into the temp folder. InfoFromDirectX runs dxdiag once per session
 * Guid, then serves the text report as trimmed lines to DisplayInfo and GetValue, and keeps the
 * XML report as a document of the kind HDD walks. Most classes do all their work in the
 * constructor, so building one blocks on the queries or child processes it needs, and results are
 * then read from public fields. Numbers that fail TryParse fall back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Reflection;
using System.Diagnostics;
using System.Xml.Linq;

namespace WinFormsTestApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before the first window is created, because
            // SetCompatibleTextRenderingDefault throws once any window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks on the message loop until this form closes.
            Application.Run(new Form1());
        }
    }

    /// <summary>
    /// Looks up a static property of SystemInformation by name through reflection and keeps its
    /// last result. Call GetSysInfoProperty first, then read GetPropString or GetPropObject, which
    /// return "" and null until a call has succeeded.
    /// </summary>
    class SysProperty
    {
        private object objRetval = null;
        private string strRetval = "";

        public object GetPropObject()
        {
            return objRetval;
        }

        public string GetPropString()
        {
            return strRetval;
        }

        /// <summary>
        /// Matches strPropName exactly and case-sensitively against the public property names, so
        /// "PrimaryMonitorSize" is found and "primarymonitorsize" is not. Returns true with both
        /// fields filled, or false with strRetval holding a message and objRetval left as any
        /// earlier call set it.
        /// </summary>
        public bool GetSysInfoProperty(string strPropName)
        {
            bool bRetval = true;
            PropertyInfo[] list = typeof(SystemInformation).GetProperties();
            PropertyInfo prop = null;

            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].Name == strPropName)
                {
                    prop = list[i];
                    break;
                }
            }
            try
            {
                // A static property takes null as the target and null as the index arguments.
                strRetval = prop.GetValue(null, null).ToString();
                objRetval = prop.GetValue(null, null);

            }
            catch (NullReferenceException)
            {
                // An unknown name leaves prop null, so the GetValue call above throws and ends
                // here; a property whose value is null also ends here, through ToString.
                bRetval = false;
                strRetval = "Undefined System Info Property " + strPropName + " referenced.\r\nException Handled";
            }
            return bRetval;
        }

    }

    /// <summary>
    /// Reads processor counts and per-processor details from WMI when constructed; ToString turns
    /// them into a CRLF-separated report.
    /// </summary>
    public class ProcessorInfo
    {
        public uint nPhysicalProcessors = 0;
        public uint nTotalPhysicalCores = 0;
        public uint nTotalLogicalCores = 0;
        public List<Processor> Processors = new List<Processor>();
        private List<int> list = new List<int>();

        public ProcessorInfo()
        {
            // The WMI queries run at once, so creating a ProcessorInfo blocks until they return.
            GetProcessorInfo();
        }
        public override string ToString()
        {
            string strRetVal = "";
            int nNumProc = 0;

            // The totals are summed here, not in GetProcessorInfo, afresh on each call.
            nTotalLogicalCores = 0;
            nTotalPhysicalCores = 0;
            foreach (Processor p in Processors)
            {
                nNumProc++;
                nTotalLogicalCores += p.nLogicalCores;
                nTotalPhysicalCores += p.nPhysicalCores;
                strRetVal += "Processor Number " + nNumProc.ToString() + "\r\n" +
                    p.strName + "\r\n" +
                    "Physical Cores: " + p.nPhysicalCores.ToString() + "\r\n" +
                    "Logical Cores: " + p.nLogicalCores.ToString() + "\r\n" +
                    "Current Clock Speed " + p.dCurrentClockSpeed.ToString() + "GHz" + "\r\n" +
                    "Maximum Clock Speed " + p.dMaxClockSpeed.ToString() + "GHz" + "\r\n\r\n";
            }

            // The summary is prepended because the totals are only known after the loop. Example:
            // two processors of 4 physical and 8 logical cores each give "Total Physical Cores: 8"
            // and "Total Logical Cores: 16".
            strRetVal = "Number of Processors: " + nPhysicalProcessors.ToString() + "\r\n" +
                "Total Physical Cores: " + nTotalPhysicalCores.ToString() + "\r\n" +
                "Total Logical Cores: " + nTotalLogicalCores.ToString() + "\r\n\r\n" + strRetVal;


            return strRetVal;
        }
        /// <summary>
        /// Each call appends one Processor per Win32_Processor instance without clearing
        /// Processors, so a second call after the constructor's lists every processor twice.
        /// bRetval is never changed, so the result is always true.
        /// </summary>
        public bool GetProcessorInfo()
        {
            bool bRetval = true;

            ManagementObjectSearcher Query = new ManagementObjectSearcher("Select * from Win32_ComputerSystem");

            foreach (ManagementObject WmiObj in Query.Get())
            {
                // The WMI value is a boxed uint32, so a direct uint cast unboxes it; with several
                // Win32_ComputerSystem instances the last one wins.
                nPhysicalProcessors = (uint)WmiObj["NumberOfProcessors"];
            }
            ManagementObjectSearcher ProcQuery = new ManagementObjectSearcher("Select * FROM WIN32_Processor");

            foreach (ManagementObject WmiObj in ProcQuery.Get())
            {
                double dMaxSpeed = 0.0, dCurSpeed = 0.0;

                // The value goes through ToString and TryParse, so text that does not parse
                // becomes 0.
                if (!double.TryParse(WmiObj["CurrentClockSpeed"].ToString(), out dCurSpeed))
                {
                    dCurSpeed = 0;
                }
                if (!double.TryParse(WmiObj["MaxClockSpeed"].ToString(), out dMaxSpeed))
                {
                    dMaxSpeed = 0;
                }

                // The WMI speeds are in MHz; dividing by 1000 gives the GHz that ToString prints,
                // so 3400 becomes 3.4.
                Processors.Add(new Processor()
                {
                    nLogicalCores = (uint)WmiObj["NumberOfLogicalProcessors"],
                    nPhysicalCores = (uint)WmiObj["NumberOfCores"],
                    dCurrentClockSpeed = dCurSpeed / 1000,
                    dMaxClockSpeed = dMaxSpeed / 1000,
                    strName = WmiObj["Name"].ToString()
                });
            }
            return bRetval;
        }
    }

    /// <summary>
    /// Holds one processor's details; GetProcessorInfo leaves dMinimumClockSpeed and
    /// dRecommendedClockSpeed at 0.
    /// </summary>
    public class Processor
    {
        public string strName { get; set; } = "";
        public uint nPhysicalCores { get; set; }
        public uint nLogicalCores { get; set; }
        public double dCurrentClockSpeed { get; set; }
        public double dMaxClockSpeed { get; set; }
        public double dMinimumClockSpeed { get; set; }
        public double dRecommendedClockSpeed { get; set; }
    }

    public class Memory
    {
        public uint nMinMemory { get; set; }
        public uint nRecommendedMemory { get; set; }
    }

    /// <summary>
    /// Snapshots the running OS version and bitness from Environment when constructed. bWinNT and
    /// pid keep their initialiser values rather than being read from Environment.OSVersion, and the
    /// constructor does not fill KBsToCheck or strAllInstalledKBs.
    /// </summary>
    public class OperatingSystem
    {
        public bool bWinNT { get; set; } = true;
        public string strOSString { get; set; } = "";
        public int nOSMajor { get; set; }
        public int nOSMinor { get; set; }
        public int nOSRevision { get; set; }

        public System.PlatformID pid { get; set; } = PlatformID.Win32NT;
        public string strOSServicePack { get; set; } = "";
        public int nOSBuild { get; set; }
        public int nMinOSBuild { get; set; }
        public int nMaxOSBuild { get; set; }
        public List<string> KBsToCheck { get; set; } = new List<string>();
        public string strAllInstalledKBs = "";
        public string strOSBitDepth = "";

        public OperatingSystem()
        {
            System.OperatingSystem os = Environment.OSVersion;
            strOSString = os.VersionString;
            nOSMajor = os.Version.Major;
            nOSMinor = os.Version.Minor;
            nOSRevision = os.Version.Revision;
            strOSServicePack = os.ServicePack;
            // Build is the third version part, so 10.0.14393.0 gives 14393; the build bounds start
            // wide open at 0 and 65535.
            nOSBuild = os.Version.Build;
            nMinOSBuild = 0;
            nMaxOSBuild = ushort.MaxValue;


            // Any value other than AMD64 or x86 is stored unchanged.
            // A 32-bit process on 64-bit Windows sees x86 here, and the OS's AMD64 in
            // PROCESSOR_ARCHITEW6432.
            if (Environment.GetEnvironmentVariable("Processor_Architecture") == "AMD64" || Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432") == "AMD64")
            {
                this.strOSBitDepth = "64 Bit";
            }
            else if (Environment.GetEnvironmentVariable("Processor_Architecture") == "x86")
            {
                this.strOSBitDepth = "32 Bit";
            }
            else
            {
                // When the variable is unset this stores null.
                this.strOSBitDepth = Environment.GetEnvironmentVariable("Processor_Architecture");
            }

        }
    }

    /// <summary>
    /// Collects one Display per video card from dxdiag output tied to SessionGuid.
    /// </summary>
    public class Displays
    {
        private InfoFromDirectX dxInfo;
        public List<Display> DisplayList = new List<Display>();

        public Displays(Guid SessionGuid)
        {
            // This may launch dxdiag.exe twice and waits for each run to exit before continuing.
            dxInfo = new InfoFromDirectX(SessionGuid);

            // Replaces the empty list from the field initialiser.
            DisplayList = dxInfo.DisplayInfo();
        }
    }

    /// <summary>
    /// Plain data for one adapter; DisplayInfo sets bInUse to true and leaves strStatus and
    /// nNumberDisplays at their defaults.
    /// </summary>
    public class Display
    {
        public string strDirectXVersion { get; set; } = "";
        public uint nDedicatedMemory { get; set; }
        public uint nSharedMemory { get; set; }
        public uint nTotalMemory { get; set; }
        public string strAdapterName { get; set; } = "";
        public string strStatus { get; set; } = "";
        public uint nHorizontalResolution { get; set; }
        public uint nVerticalResolution { get; set; }
        public uint nRefreshRate { get; set; }
        public uint nBitsPerPixel { get; set; }
        public string strVideoMode { get; set; } = "";
        public string strVideoProcessor { get; set; } = "";
        public string strDriverVersion { get; set; } = "";
        public string strMonitor { get; set; } = "";
        public string strOutputType { get; set; } = "";
        public string strMonitorModel { get; set; } = "";
        public bool bInUse { get; set; }
        public uint nNumberDisplays { get; set; }
    }

    /// <summary>
    /// Produces a text and an XML dxdiag report in the temp folder, keeps the text as trimmed lines
    /// for key lookups and the XML as an XDocument. Nothing in this class sets strDirectXVer or
    /// dDirectXVer.
    /// </summary>
    public class InfoFromDirectX
    {
        public string strDirectXVer;
        public double dDirectXVer;
        public XDocument xdDirectX;
        RunEXE dxDiagTxt;
        RunEXE dxDiagXML;
        private List<string> dxDiagList = new List<string>();

        public InfoFromDirectX(Guid SessionGuid)
        {
            // Path.GetTempPath ends in a directory separator, so the name is appended directly;
            // the Guid keeps files of different sessions apart.
            string strXMLpath = String.Format("{0}dxdiag{1}.xml", Path.GetTempPath(), SessionGuid);
            string strTXTpath = String.Format("{0}dxdiag{1}.txt", Path.GetTempPath(), SessionGuid);

            // A file left by an earlier run with the same Guid is reused, so dxdiag runs at most
            // once per Guid and report type while the files remain.
            if (!File.Exists(strXMLpath))
            {
                // /x writes XML and /t writes text; RunEXE waits for dxdiag to exit, so the file
                // checks below see the finished output.
                dxDiagXML = new RunEXE("dxdiag.exe", "/dontskip /whql:off /64bit /x \"" + strXMLpath + "\"");
            }
            if (!File.Exists(strTXTpath))
            {
                dxDiagTxt = new RunEXE("dxdiag.exe", "/dontskip /whql:off /64bit /t \"" + strTXTpath + "\"");
            }
            // If dxdiag produced nothing, dxDiagList stays empty and xdDirectX stays null.
            if (File.Exists(strTXTpath))
            {
                StreamReader strReader = File.OpenText(strTXTpath);
                string strRetLine;
                while ((strRetLine = strReader.ReadLine()) != null)
                {
                    // Trimming lets GetValue strip a key from the very start of each line.
                    dxDiagList.Add(strRetLine.Trim());
                }
                strReader.Close();
            }
            if (File.Exists(strXMLpath))
            {
                xdDirectX = XDocument.Load(strXMLpath);

            }
        }

        /// <summary>
        /// Builds one Display per "Card name:" block of the text report. The video part runs from
        /// the first "Card name:" line up to two lines before the "Sound Devices" line and is then
        /// cut into per-card sections.
        /// </summary>
        public List<Display> DisplayInfo()
        {
            List<Display> DisplayList = new List<Display>();
            // Find gives the first matching line and IndexOf its position; if no line matches,
            // IndexOf yields -1 and GetRange below throws ArgumentOutOfRangeException.
            int nFirstVideoCard = dxDiagList.IndexOf(dxDiagList.Find(x => x.Contains("Card name:")));
            int nFirstAudioCard = dxDiagList.IndexOf(dxDiagList.Find(x => x.Contains("Sound Devices"))) - 2;
            List<string> videoSection = dxDiagList.GetRange(nFirstVideoCard, nFirstAudioCard - nFirstVideoCard);
            List<List<string>> cardSections = new List<List<string>>();

            // Each pass cuts from the last "Card name:" line to the end of what is left. Example:
            // with card names at positions 0 and 5 of a 10-line section, the first pass takes 5–9
            // and the second 0–4, so the returned list holds the cards in reverse report order.
            // The section starts with a "Card name:" line, so each pass removes lines and the loop
            // ends.
            while (videoSection.Count() > 0)
            {
                int nIndexStart = videoSection.LastIndexOf(videoSection.FindLast(x => x.Contains("Card name:")));
                int nIndexLength = videoSection.Count() - nIndexStart;

                // if the "Last" item isn't found, use the first one...
                if (nIndexStart == -1)
                {
                    nIndexStart = videoSection.IndexOf(dxDiagList.Find(x => x.Contains("Card name:")));
                    nIndexLength = videoSection.Count();
                }
                cardSections.Add(videoSection.GetRange(nIndexStart, nIndexLength));

                videoSection.RemoveRange(nIndexStart, nIndexLength);
            }


            foreach (List<string> strDisplay in cardSections)
            {
                string strCurrentMode = GetValue("Current Mode:", strDisplay);
                // Splitting on the characters ( ) x space b i t H z leaves only the numbers, so
                // "1920 x 1080 (32 bit) (60Hz)" becomes 1920, 1080, 32 and 60; any other count of
                // parts leaves the four values at 0.
                string[] strValues = strCurrentMode.Split("()x bitHz".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                uint nHorizRes = 0;
                uint nVertRes = 0;
                uint nBitsPerPixel = 0;
                double dRefresh = 0;
                uint nDedicatedMem = 0;
                uint nSharedMem = 0;

                // TrimEnd strips trailing spaces, M and B characters, so "2048 MB" becomes "2048";
                // a missing key yields "-", which fails to parse and gives 0.
                if (!uint.TryParse(this.GetValue("Dedicated Memory:", strDisplay).TrimEnd(" MB".ToCharArray()), out nDedicatedMem))
                {
                    nDedicatedMem = 0;
                }
                if (!uint.TryParse(GetValue("Shared Memory:", strDisplay).TrimEnd(" MB".ToCharArray()), out nSharedMem))
                {
                    nSharedMem = 0;
                }

                if (strValues.Count() == 4)
                {
                    if (!uint.TryParse(strValues[0], out nHorizRes))
                    {
                        nHorizRes = 0;
                    }
                    if (!uint.TryParse(strValues[1], out nVertRes))
                    {
                        nVertRes = 0;
                    }
                    if (!uint.TryParse(strValues[2], out nBitsPerPixel))
                    {
                        nBitsPerPixel = 0;
                    }
                    if (!double.TryParse(strValues[3], out dRefresh))
                    {
                        dRefresh = 0;
                    }

                }

                // nTotalMemory adds the two parsed sizes, e.g. 2048 dedicated and 8000 shared give
                // 10048. Convert.ToUInt32 rounds the refresh rate to the nearest whole number.
                DisplayList.Add(new Display()
                {
                    strDirectXVersion = GetValue("DDI Version:", strDisplay),
                    nSharedMemory = nSharedMem,
                    nTotalMemory = nSharedMem + nDedicatedMem,
                    nDedicatedMemory = nDedicatedMem,
                    strAdapterName = GetValue("Card name:", strDisplay),
                    nHorizontalResolution = nHorizRes,
                    nVerticalResolution = nVertRes,
                    nBitsPerPixel = nBitsPerPixel,
                    nRefreshRate = Convert.ToUInt32(dRefresh),
                    strVideoMode = GetValue("Current Mode:", strDisplay),
                    strVideoProcessor = GetValue("Chip type:", strDisplay),
                    strDriverVersion = GetValue("Driver Version:", strDisplay),
                    strMonitor = GetValue("Monitor Name:", strDisplay),
                    strOutputType = GetValue("Output Type:", strDisplay),
                    strMonitorModel = GetValue("Monitor Model:", strDisplay),
                    bInUse = true,
                });
            }

            return DisplayList;
        }

        /// <summary>
        /// Returns the text after a key on the first line containing it, trimmed, so "Chip type: X"
        /// gives "X"; with no list given it searches the whole report. It removes as many leading
        /// characters as the key has, which yields the value only when the key starts the line.
        /// When no line matches, Find returns null and the resulting NullReferenceException becomes
        /// "-".
        /// </summary>
        public string GetValue(string strValueToRetrieve, List<string> ListToSearch = null)
        {
            if (ListToSearch == null)
            {
                ListToSearch = dxDiagList;
            }

            string strReturn = "";

            try
            {
                strReturn = ListToSearch.Find(x => x.Contains(strValueToRetrieve)).Trim().Remove(0, strValueToRetrieve.Length).Trim();
            }
            catch (System.NullReferenceException)
            {
                strReturn = "-";
            }
            return strReturn;
        }
    }



    /// <summary>
    /// Turns the LogicalDisks element of a dxdiag-style XML document into LogicalDrive entries.
    /// </summary>
    public class HDD
    {
        public List<LogicalDrive> LogicalDrives = new List<LogicalDrive>();

        private XDocument xdDirectX;

        public HDD(XDocument xdIn)
        {
            xdDirectX = xdIn;

            // Root.Element("LogicalDisks") must exist, or this throws NullReferenceException;
            // Descendants finds LogicalDisk elements at any depth below it.
            foreach (XElement LogDrive in xdDirectX.Root.Element("LogicalDisks").Descendants("LogicalDisk"))
            {
                // Each entry is added first and then filled through Last(), which is the entry
                // just added.
                LogicalDrives.Add(new LogicalDrive());
                // DriveLetter is required, while the three elements below are optional and leave
                // their field at 0 when absent.
                LogicalDrives.Last().strName = LogDrive.Element("DriveLetter").Value;
                if (LogDrive.Element("FreeSpace") != null)
                {
                    ulong nFree = 0;
                    // ulong holds values above 4,294,967,295; text that is not a plain
                    // non-negative integer gives 0.
                    if (!ulong.TryParse(LogDrive.Element("FreeSpace").Value, out nFree))
                    {
                        nFree = 0;
                    }
                    LogicalDrives.Last().nFreeSpace = nFree;
                }
                if (LogDrive.Element("MaxSpace") != null)
                {
                    ulong nMax = 0;
                    if (!ulong.TryParse(LogDrive.Element("MaxSpace").Value, out nMax))
                    {
                        nMax = 0;
                    }
                    LogicalDrives.Last().nMaxSpace = nMax;
                }
                if (LogDrive.Element("HardDriveIndex") != null)
                {
                    uint nHDIndex = 0;
                    if (!uint.TryParse(LogDrive.Element("HardDriveIndex").Value, out nHDIndex))
                    {
                        nHDIndex = 0;
                    }
                    LogicalDrives.Last().nDriveIndex = nHDIndex;
                }
            }
        }
    }

    public class LogicalDrive
    {
        public string strName { get; set; } = "";
        public ulong nFreeSpace { get; set; }
        public ulong nMaxSpace { get; set; }
        public uint nDriveIndex { get; set; }
    }

    /// <summary>
    /// Reads the WebBrowser control's version and splits it into four numeric parts plus a
    /// major.minor double.
    /// </summary>
    public class InternetExplorer
    {
        public string strVersion { get; set; } = "";
        public double dVersion { get; set; }
        public uint nMajor { get; set; }
        public uint nMinor { get; set; }
        public uint nSub { get; set; }
        public uint nBuild { get; set; }

        public InternetExplorer()
        {
            uint nTestMajor = 0, nTestMinor = 0, nTestSub = 0, nTestBuild = 0;
            // Creating a WebBrowser needs the calling thread to be STA. Version.ToString omits
            // undefined parts, and indexing [2] or [3] below throws IndexOutOfRangeException when
            // there are fewer than four.
            strVersion = new System.Windows.Forms.WebBrowser().Version.ToString();

            if (!uint.TryParse(strVersion.Split(".".ToArray<char>())[0], out nTestMajor))
            {
                nTestMajor = 0;
            }

            if (!uint.TryParse(strVersion.Split(".".ToArray<char>())[1], out nTestMinor))
            {
                nTestMinor = 0;
            }

            if (!uint.TryParse(strVersion.Split(".".ToArray<char>())[2], out nTestSub))
            {
                nTestSub = 0;
            }

            if (!uint.TryParse(strVersion.Split(".".ToArray<char>())[3], out nTestBuild))
            {
                nTestBuild = 0;
            }


            this.nMajor = nTestMajor;
            this.nMinor = nTestMinor;
            this.nSub = nTestSub;
            this.nBuild = nTestBuild;

            // The invariant culture makes '.' the decimal point; 11 and 0 give 11.0, while 11 and
            // 10 would give 11.1.
            this.dVersion = Convert.ToDouble(String.Format("{0}.{1}", nMajor, nMinor), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Lists installed .NET Framework versions from the registry: one entry per NDP subkey that has
    /// a Version value, plus one for the v4 Release number.
    /// </summary>
    public class DOTNETVersions
    {
        public List<DOTNETVersion> DOTNET_Versions { get; set; } = new List<DOTNETVersion>();

        public DOTNETVersions()
        {
            Microsoft.Win32.RegistryKey dotNetKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP");
            string[] dotNetVersions = dotNetKey.GetSubKeyNames();
            foreach (string dotNetVersion in dotNetVersions)
            {
                // Only names containing a dot pass, such as "v2.0.50727" or "v3.5", while "v4"
                // does not; v4 is read through its Release value below.
                if (dotNetVersion.Contains("."))
                {
                    Microsoft.Win32.RegistryKey cKey = dotNetKey.OpenSubKey(dotNetVersion);
                    string strVersion = (string)cKey.GetValue("Version", "");
                    // A subkey without its own Version value is read through its Client subkey;
                    // one with neither is skipped.
                    if (strVersion == "")
                    {
                        Microsoft.Win32.RegistryKey kClient = cKey.OpenSubKey(@"Client");
                        if (kClient != null)
                        {
                            strVersion = (string)kClient.GetValue("Version", "");
                            kClient.Close();
                        }
                    }
                    if (strVersion != "")
                    {
                        DOTNET_Versions.Add(new DOTNETVersion(strVersion));
                    }
                    cKey.Close();
                }
            }
            dotNetKey.Close();
            // Registry.GetValue returns the default 0 when the value is absent under an existing
            // key, and 0 skips the add.
            int nRelease = (int)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Client", "Release", 0);
            if (nRelease != 0)
            {
                DOTNET_Versions.Add(new DOTNETVersion((uint)nRelease));
            }
        }

        /// <summary>
        /// Writes each strReleaseName as ".NET name" plus CRLF; an empty list gives "".
        /// </summary>
        public string InstalledDOTNETVersions()
        {
            // Return which versions of .NET are installed.
            string retStr = "";
            foreach (DOTNETVersion DNV in DOTNET_Versions)
            {
                retStr += ".NET " + DNV.strReleaseName + "\r\n";
            }
            return retStr;
        }
    }
    public class DOTNETVersion
    {
        //4.6.2 is 394806

        public string strReleaseName { get; set; } = "";
        public uint dwReleaseDWORD_Actual { get; set; }
        /// <summary>
        /// Maps a Release number to a name. The checks run in order without else, so a later match
        /// overwrites an earlier one: 394806 meets the first two and ends as "4.6.2", 394900 stays
        /// "Later than 4.6.2", and a number in no range, such as 394500, leaves the name "".
        /// </summary>
        public DOTNETVersion(uint dwReleaseDWORD_In)
        {
            dwReleaseDWORD_Actual = dwReleaseDWORD_In;
            if (394806 <= dwReleaseDWORD_Actual)
            {
                strReleaseName = "Later than 4.6.2";
            }
            if ((394806 >= dwReleaseDWORD_Actual) && (394802 <= dwReleaseDWORD_Actual))
            {
                strReleaseName = "4.6.2";
            }
            if ((394271 >= dwReleaseDWORD_Actual) && (394254 <= dwReleaseDWORD_Actual))
            {
                strReleaseName = "4.6.1";
            }
            if ((393297 >= dwReleaseDWORD_Actual) && (393295 <= dwReleaseDWORD_Actual))
            {
                strReleaseName = "4.6";
            }
            if (dwReleaseDWORD_Actual == 379893)
            {
                strReleaseName = "4.5.2";
            }
            if ((dwReleaseDWORD_Actual == 378758) || (dwReleaseDWORD_Actual == 378675))
            {
                strReleaseName = "4.5.1";
            }
            if (dwReleaseDWORD_Actual == 378389)
            {
                strReleaseName = "4.5";
            }
        }

        /// <summary>
        /// Names a version by its first two dot-separated parts. Example: "3.5.30729.4926" gives
        /// "3.5" and 35, "2.0.50727.4927" gives "2.0" and 20. Build and revision are parsed only
        /// with exactly four parts and are not stored. A string without a dot gives "0.0" and 0.
        /// </summary>
        public DOTNETVersion(string strVersion)
        {
            uint nMajor = 0, nMinor = 0, nBuild = 0, nRevision = 0;
            if (strVersion.Split(".".ToCharArray()).Count() >= 2)
            {
                if (!uint.TryParse(strVersion.Split(".".ToCharArray())[0], out nMajor))
                {
                    nMajor = 0;
                }
                if (!uint.TryParse(strVersion.Split(".".ToCharArray())[1], out nMinor))
                {
                    nMinor = 0;
                }
            }
            if (strVersion.Split(".".ToCharArray()).Count() == 4)
            {
                if (!uint.TryParse(strVersion.Split(".".ToCharArray())[2], out nBuild))
                {
                    nBuild = 0;
                }
                if (!uint.TryParse(strVersion.Split(".".ToCharArray())[3], out nRevision))
                {
                    nRevision = 0;
                }
            }
            strReleaseName = String.Format("{0}.{1}", nMajor, nMinor);
            // The digits are written side by side, not weighted, so 4.10 gives 410 while 4.6 gives
            // 46.
            dwReleaseDWORD_Actual = Convert.ToUInt32(String.Format("{0}{1}", nMajor, nMinor));
        }
    }

    /// <summary>
    /// Runs a program with no visible window, captures its standard output and exit code, and
    /// blocks until it exits, all inside the constructor.
    /// </summary>
    public class RunEXE
    {
        public string strCmd { get; set; } = "";
        public string strArgs { get; set; } = "";
        public string strReturn { get; set; } = "";
        public int nExitCode { get; private set; }

        public RunEXE(string strCommand)
        {
            Initialize(strCommand, "");
        }

        public RunEXE(string strCommand, string strArguments)
        {
            Initialize(strCommand, strArguments);
        }

        private void Initialize(string strCommand, string strArguments)
        {
            this.strCmd = strCommand;
            this.strArgs = strArguments;
            // UseShellExecute must be false for RedirectStandardOutput to work; a program that
            // cannot be started makes Start throw before the try block.
            System.Diagnostics.Process prc = System.Diagnostics.Process.Start(new ProcessStartInfo()
            {
                Arguments = this.strArgs,
                FileName = this.strCmd,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
            });
            try
            {
                // Output is read to the end before WaitForExit, since waiting first can hang once
                // the child fills the output pipe and blocks writing.
                this.strReturn = prc.StandardOutput.ReadToEnd();

                prc.WaitForExit();
                this.nExitCode = prc.ExitCode;
            }
            finally
            {
                // Disposing releases the process handle; the output and exit code were already
                // copied into properties.
                if (prc != null) { prc.Dispose(); }
            }
        }
        /// <summary>
        /// Ordinal, case-sensitive test on the captured output, which is "" when the program wrote
        /// nothing.
        /// </summary>
        public bool ReturnContains(string strSubstring)
        {
            return strReturn.Contains(strSubstring);
        }
    }

}
