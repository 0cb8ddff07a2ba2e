/*
 * Checks this PC against product system requirements read from XML files and reports where it
 * falls short. At startup Form1 probes the machine once into a Computer, turns every Application
 * element in the Requirements folder into an App, and fills the year, product and reporting-level
 * lists. Picking a product runs App.Compare, which files each finding into a Results list, or a
 * per-display DisplayResult, at a severity looked up in MessageStrings.xml through UserStrings.
 * The form then prints findings up to the chosen level, writes the same findings to an XML file in
 * the temp folder, and shows that file in the embedded browser.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Management;

namespace WinFormsTestApp
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Prefix for the Requirements folder and for MessageStrings.xml. UserStrings reads it in
        /// its field initializer, so a change affects only UserStrings instances created
        /// afterwards.
        /// </summary>
        public static string strResourceDir = ".\\";
        public static bool bIgnoreBadXML = false;
        public static bool bIgnoreBadStringFormats = false;
        public Form1()
        {
            InitializeComponent();
            // When the current directory has no Requirements folder but one exists two levels up,
            // all resources are read from there instead.
            if ((Directory.Exists(strResourceDir + "Requirements") == false) && (Directory.Exists("..\\..\\Requirements\\")))
            {
                strResourceDir = "..\\..\\";
            }
            // populate our apps list from the requirements xml
            Apps = new List<App>();
            // The hardware probe runs once, here. Every later comparison reuses this snapshot, so
            // changes to the machine while the form is open are not seen.
            ComputerSystem = new Computer();

            ProcessorData.Text = ComputerSystem.Processors.ToString();
            // Putting the caret at the start keeps the read-only box scrolled to the top instead
            // of showing selected text.
            ProcessorData.Select(0, 0);
            List<string> years = new List<string>();

            // Read the product requirements
            if ((Directory.Exists(strResourceDir + "Requirements") == false) && (Directory.Exists("..\\..\\Requirements\\")))
            {
                strResourceDir = "..\\..\\";
            }
            // Created only after the resource directory is settled, because its initializer loads
            // MessageStrings.xml from strResourceDir.
            UserStrings Messages = new UserStrings();
            foreach (string strRequirementsFile in Directory.GetFiles(strResourceDir + "Requirements\\", "*.xml"))
            {
                // Any exception inside a file, such as malformed XML or a missing element that
                // makes App's constructor throw, silently abandons the rest of that file.
                // Applications already added from it stay in Apps, and the remaining files are
                // still read.
                try
                {
                    XDocument xdoc = XDocument.Load(strRequirementsFile);
                    foreach (XElement xe in xdoc.Descendants("Application"))
                    {
                        Apps.Add(new App(xe));
                        // The year is recorded only after its App was built without error, so a
                        // failing application adds no year. Repeated years are skipped.
                        if (years.Contains(xe.Attribute("ProductYear").Value) == false)
                        {
                            years.Add(xe.Attribute("ProductYear").Value);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Get a list of years (suites) that our products belong to
            years.Sort();
            // Sorting and then reversing lists the years newest first: "2016", "2019", "2017"
            // becomes "2019", "2017", "2016".
            years.Reverse();
            Year.Items.AddRange(years.ToArray());
            if (Year.Items.Count > 0)
            {
                // Setting the index raises Year_SelectedIndexChanged, which fills ProductList and
                // selects its first entry, which in turn runs a full analysis. That run happens
                // before ReportingLevel has any items, so its SelectedIndex is -1 and only
                // blocking findings are shown.
                Year.SelectedIndex = 0;
            }

            // Populate the Reporting Levels
            string strLevels = Messages.GetString("ERRORLEVEL_REPORTING");
            // The reporting levels come from one ';'-separated message. An item's position matches
            // the Level value it unlocks: position 0 shows blocking findings only, and each higher
            // position adds the next severity.
            ReportingLevel.Items.AddRange(strLevels.Split(";".ToCharArray()));
            // Selecting the last, most detailed level raises ReportingLevel_SelectedIndexChanged,
            // which repeats the startup analysis at that level. An empty message still splits into
            // one item, so the index is at least 0.
            ReportingLevel.SelectedIndex = ReportingLevel.Items.Count - 1;
        }

        /// <summary>
        /// Every product read from the Requirements files. The year list and product list are
        /// filtered views of it, and the selection handler searches it by year, name and bit depth.
        /// </summary>
        private List<App> Apps;
        /// <summary>
        /// The single hardware snapshot that every App is compared against.
        /// </summary>
        private Computer ComputerSystem;
        /// <summary>
        /// One product's minimum and recommended requirements, parsed from an Application element,
        /// together with the findings from its latest Compare. The same instance is reused for each
        /// analysis, so its findings must be cleared before Compare runs.
        /// </summary>
        public class App
        {
            /// <summary>
            /// Returns 0 when the attribute is absent or its text is not a valid unsigned integer.
            /// "512" gives 512, while "-1", "abc" and values above uint.MaxValue all give 0.
            /// </summary>
            public uint GetXMLAttributeUINT(XAttribute xAttrib)
            {
                uint n = 0;
                if (xAttrib != null)
                {
                    try
                    {
                        if (uint.TryParse(xAttrib.Value, out n) == false)
                        {
                            n = 0;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return n;
            }

            /// <summary>
            /// Same contract as GetXMLAttributeUINT, but for a double, parsed with the current
            /// culture's number format. An absent or unparsable attribute gives 0.0.
            /// </summary>
            public double GetXMLAttributeDouble(XAttribute xAttrib)
            {
                double n = 0.0;
                if (xAttrib != null)
                {
                    try
                    {
                        if (double.TryParse(xAttrib.Value, out n) == false)
                        {
                            n = 0.0;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return n;
            }
            public Processor RequiredProc { get; set; }
            public Processor RecommendedProc { get; set; }
            public Memory Memory { get; set; }
            public Display RequiredDisplay { get; set; }
            public Display RecommendedDisplay { get; set; }
            public List<OperatingSystem> OS { get; set; }
            public LogicalDrive RequiredHDD { get; set; } = new LogicalDrive();
            public LogicalDrive RecommendedHDD { get; set; } = new LogicalDrive();
            public InternetExplorer RequiredIE { get; set; } = new InternetExplorer();
            /// <summary>
            /// Stays null when the Application has no DOTNET element. CompareDOTNET treats null as
            /// having no .NET requirement.
            /// </summary>
            public DOTNETVersion RequiredDOTNET { get; set; }
            private UserStrings MessageStrings = new UserStrings();
            /// <summary>
            /// Application-wide findings grouped by severity. ProductList_SelectedIndexChanged
            /// clears this and refills it on every analysis.
            /// </summary>
            public Results results = new Results();
            /// <summary>
            /// Holds one DisplayResult per display adapter from the latest CompareDisplays.
            /// </summary>
            public DisplayResults DisplayResults = new DisplayResults();
            public string Name { get; set; } = "";
            public string ProductYear { get; set; } = "";
            public string strOSBitDepth { get; set; } = "";
            /// <summary>
            /// The Name, ProductYear and BitDepth attributes and the Processor, Memory and Displays
            /// sections, with their Minimum and Recommended children, must all exist. Missing any
            /// of them throws a NullReferenceException, which the form constructor's per-file catch
            /// absorbs. HDD, IEVersion and DOTNET are optional. Numeric attributes that are missing
            /// inside those sections become 0.
            /// </summary>
            public App(XElement xe)
            {
                //Attribues home
                Name = xe.Attribute("Name").Value;
                ProductYear = xe.Attribute("ProductYear").Value;
                strOSBitDepth = xe.Attribute("BitDepth").Value;

                // Minimum Processor Requirements
                RequiredProc = new Processor()
                {
                    dMaxClockSpeed = GetXMLAttributeDouble(xe.Element("Processor").Element("Minimum").Attribute("ClockSpeed")),
                    nLogicalCores = GetXMLAttributeUINT(xe.Element("Processor").Element("Minimum").Attribute("LogicalCores")),
                };

                // Recommended Processor Requirements
                RecommendedProc = new Processor()
                {
                    dMaxClockSpeed = GetXMLAttributeDouble(xe.Element("Processor").Element("Recommended").Attribute("ClockSpeed")),
                    nLogicalCores = GetXMLAttributeUINT(xe.Element("Processor").Element("Recommended").Attribute("LogicalCores")),
                };

                // Memory Requirements
                Memory = new Memory()
                {
                    nMinMemory = GetXMLAttributeUINT(xe.Element("Memory").Element("Minimum").Attribute("Memory")),
                    nRecommendedMemory = GetXMLAttributeUINT(xe.Element("Memory").Element("Recommended").Attribute("Memory")),
                };

                // Minimum Displays Requirements
                RequiredDisplay = new Display()
                {
                    strDirectXVersion = xe.Element("Displays").Element("Minimum").Attribute("DirectXVersion").Value,
                    nDedicatedMemory = GetXMLAttributeUINT(xe.Element("Displays").Element("Minimum").Attribute("DedicatedMemory")),
                    nBitsPerPixel = GetBitsPerPixel(xe.Element("Displays").Element("Minimum").Attribute("BitsPerPixel").Value),
                    nHorizontalResolution = GetXMLAttributeUINT(xe.Element("Displays").Element("Minimum").Attribute("HorizontalResolution")),
                    nVerticalResolution = GetXMLAttributeUINT(xe.Element("Displays").Element("Minimum").Attribute("VerticalResolution")),
                    nNumberDisplays = 0,
                    nTotalMemory = GetXMLAttributeUINT(xe.Element("Displays").Element("Minimum").Attribute("TotalMemory")),
                };

                // Recommended Displays Requirements
                RecommendedDisplay = new Display()
                {
                    strDirectXVersion = xe.Element("Displays").Element("Recommended").Attribute("DirectXVersion").Value,
                    nDedicatedMemory = GetXMLAttributeUINT(xe.Element("Displays").Element("Recommended").Attribute("DedicatedMemory")),
                    nBitsPerPixel = GetBitsPerPixel(xe.Element("Displays").Element("Recommended").Attribute("BitsPerPixel").Value),
                    nHorizontalResolution = GetXMLAttributeUINT(xe.Element("Displays").Element("Recommended").Attribute("HorizontalResolution")),
                    nVerticalResolution = GetXMLAttributeUINT(xe.Element("Displays").Element("Recommended").Attribute("VerticalResolution")),
                    nNumberDisplays = 0,
                    nTotalMemory = GetXMLAttributeUINT(xe.Element("Displays").Element("Recommended").Attribute("TotalMemory")),
                };

                // Each OperatingSystem element is one acceptable OS clause. It needs a Minimum
                // child carrying a Name attribute and a Maximum child, and CompareOperatingSystem
                // accepts the first clause that matches the machine.
                OS = new List<OperatingSystem>();
                // Required and Recommended Operating Systems are grouped in the XML as clauses
                foreach (XElement xeOSes in xe.Descendants("OperatingSystem"))
                {
                    // Create a "Required" OS cluase for this Operating System
                    OS.Add(new OperatingSystem()
                    {
                        nMinOSBuild = (int)GetXMLAttributeUINT(xeOSes.Element("Minimum").Attribute("OSBuild")),
                        nMaxOSBuild = (int)GetXMLAttributeUINT(xeOSes.Element("Maximum").Attribute("OSBuild")),
                        nOSMajor = (int)GetXMLAttributeUINT(xeOSes.Element("Minimum").Attribute("OSMajor")),
                        nOSMinor = (int)GetXMLAttributeUINT(xeOSes.Element("Minimum").Attribute("OSMinor")),
                        strOSString = xeOSes.Element("Minimum").Attribute("Name").Value,
                        strOSServicePack = "",
                        nOSBuild = 0,
                        nOSRevision = 0,
                        bWinNT = true,
                    }
                    );
                    // The KB names found under this OperatingSystem element are attached to the
                    // clause just appended, which is the last entry in the list.
                    foreach (XElement xeKB in xeOSes.Descendants("KB"))
                    {
                        OS[OS.Count - 1].KBsToCheck.Add(xeKB.Attribute("Name").Value);
                    }
                }

                // HDD Requirements
                if (xe.Element("HDD") != null)
                {
                    // Size is given in GiB and stored in bytes. "20" becomes 20 × 1,073,741,824 =
                    // 21,474,836,480, and "1.5" becomes 1,610,612,736.
                    RequiredHDD.nFreeSpace = System.Convert.ToUInt64(GetXMLAttributeDouble(xe.Element("HDD").Element("Minimum").Attribute("Size")) * System.Convert.ToUInt64(Math.Pow(2, 30)));
                    RecommendedHDD.nFreeSpace = System.Convert.ToUInt64(GetXMLAttributeDouble(xe.Element("HDD").Element("Recommended").Attribute("Size")) * System.Convert.ToUInt64(Math.Pow(2, 30)));
                }

                // IE Requirements
                if ((xe.Element("IEVersion") != null) && (xe.Element("IEVersion").Attribute("Version") != null))
                {
                    RequiredIE.strVersion = xe.Element("IEVersion").Attribute("Version").Value;
                    // Only the first two dotted parts are kept and parsed with the invariant
                    // culture, so "11.0.9600.16384" becomes 11.0 and "9" becomes 9.0.
                    RequiredIE.dVersion = Convert.ToDouble(String.Join(".", RequiredIE.strVersion.Split('.').Take(2)), System.Globalization.CultureInfo.InvariantCulture);
                }

                // .NET Framework Requirements
                if (xe.Element("DOTNET") != null)
                {
                    // A missing release attribute parses as 0, which is what marks it as not given
                    // in the checks below.
                    UInt32 nOld = GetXMLAttributeUINT(xe.Element("DOTNET").Attribute("ReleaseDWORD"));
                    UInt32 nNew = GetXMLAttributeUINT(xe.Element("DOTNET").Attribute("ReleaseDWORD_Native"));
                    // For an unsigned value, "<= 0" means "== 0". When neither release attribute
                    // holds a number, the Version attribute is used, and it must then be present.
                    if ((nOld <= 0) && (nNew == 0))
                    {
                        string strVersion = xe.Element("DOTNET").Attribute("Version").Value;
                        if (strVersion.Split(".".ToCharArray()).Length == 0)
                        {
                            nOld = 0;
                        }
                        else if (strVersion.Split(".".ToCharArray()).Length == 1)
                        {
                            // A one-part version gets a trailing zero: "4" becomes 40.
                            nOld = System.Convert.ToUInt32(strVersion.Split(".".ToCharArray())[0] + "0");
                        }
                        else
                        {
                            // Per MSDN http://msdn.microsoft.com/en-us/library/hh925568(v=vs.110).aspx
                            //      Because the Release value is a 4-byte integer (Int32 / DWORD), and .NET Framework 4.5.1 provides an additional entry 394271, 
                            //      you should not use a method such as Int32.TryParse(String) to convert the string to an integer.Instead, 
                            //      use ToUInt32(String, IFormatProvider) to ensure the cast to UInt32 (UInt32 / DWORD)
                            nOld = System.Convert.ToUInt32(strVersion.Split(".".ToCharArray())[0] + strVersion.Split(".".ToCharArray())[1]);
                        }
                        // With two or more parts, the code joins the first two parts as text:
                        // "4.5" becomes 45, "3.5" becomes 35, and "4.6.2" becomes 46. These codes
                        // stay under 1000, which CompareDOTNET takes as a request for an exact
                        // match.
                        RequiredDOTNET = new DOTNETVersion(strVersion);
                        // CompareDOTNET reads dwReleaseDWORD_Actual, so the derived code is stored
                        // here explicitly after construction.
                        RequiredDOTNET.dwReleaseDWORD_Actual = nOld;
                    }
                    else
                    {
                        // If only one release attribute is given, it stands for both values.
                        // Otherwise the smaller of the two becomes the requirement: 461808 and
                        // 461814 give 461808.
                        if (nNew == 0)
                        {
                            nNew = nOld;
                        }
                        if (nOld == 0)
                        {
                            nOld = nNew;
                        }
                        RequiredDOTNET = new DOTNETVersion((nNew < nOld ? nNew : nOld));
                    }
                }
            }

            /// <summary>
            /// Only the first processor's clock speed is compared, while the core check uses the
            /// machine-wide logical core total. The recommended speed is checked only when the
            /// required speed is met, so a slow processor gets a single speed finding.
            /// </summary>
            private string CompareProcessor(Computer computer)
            {
                string strResult = "";
                string strSubsystem = "Processor";
                if (RequiredProc.dMaxClockSpeed > computer.Processors.Processors[0].dMaxClockSpeed)
                {
                    // The percentage is the machine's speed as a share of the requirement, and the
                    // uint cast drops the fraction. For example, 2.4 against 3.0 gives 80, and
                    // 2.39 gives 79.
                    double dPercentMeasure = (100 * computer.Processors.Processors[0].dMaxClockSpeed) / RequiredProc.dMaxClockSpeed;
                    strResult = string.Format(MessageStrings.GetString("RequiredProcessorSpeed"), Name, RequiredProc.dMaxClockSpeed, computer.Processors.Processors[0].dMaxClockSpeed, ((uint)dPercentMeasure).ToString());
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredProcessorSpeed"));
                }
                else if (RecommendedProc.dMaxClockSpeed > computer.Processors.Processors[0].dMaxClockSpeed)
                {
                    double dPercentMeasure = (100 * computer.Processors.Processors[0].dMaxClockSpeed) / RecommendedProc.dMaxClockSpeed;
                    strResult = string.Format(MessageStrings.GetString("RecommendedProcessorSpeed"), Name, RecommendedProc.dMaxClockSpeed, computer.Processors.Processors[0].dMaxClockSpeed, ((uint)dPercentMeasure).ToString());
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RecommendedProcessorSpeed"));
                }

                // The core check runs whatever the speed outcome, and it compares against the
                // required count only.
                if (RequiredProc.nLogicalCores > computer.Processors.nTotalLogicalCores)
                {
                    strResult = string.Format(MessageStrings.GetString("RequiredProcessorCores"), Name, RequiredProc.nLogicalCores, computer.Processors.nTotalLogicalCores);

                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredProcessorCores"));
                    // When physical and logical core counts are equal, a second message is added
                    // under its own key and severity.
                    if (computer.Processors.nTotalPhysicalCores == computer.Processors.nTotalLogicalCores)
                    {
                        strResult = MessageStrings.GetString("RequiredProcessorCoresHyperthreading");
                        results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredProcessorCoresHyperthreading"));
                    }
                }

                // Returns the last message produced, which may be a core message rather than a
                // speed message. Compare ignores the return value, so the findings reach the form
                // only through results.
                return strResult;
            }

            private string CompareOperatingSystem(Computer computer)
            {
                // Get Minimum OS Requirements
                string strResult = "";
                string strSubsystem = "OS";
                bool bOSFound = false;
                string strAvailableOSes = "";
                string KBFailures = "";

                // strAvailableOSes is used only when no clause matched, and in that case it holds
                // every clause name, one per line.
                foreach (OperatingSystem OS in this.OS)
                {
                    strAvailableOSes += OS.strOSString + "\r\n";
                    // A clause matches when major and minor versions are equal and the build lies
                    // within the inclusive range. A clause for 10.0 with builds 10240 to 19045
                    // accepts 10.0 build 19041. If the Maximum element has no OSBuild attribute,
                    // the upper bound becomes 0 and only build 0 matches.
                    if (computer.OS.nOSMajor == OS.nOSMajor && computer.OS.nOSMinor == OS.nOSMinor &&
                        OS.nMinOSBuild <= computer.OS.nOSBuild && computer.OS.nOSBuild <= OS.nMaxOSBuild)
                    {
                        bOSFound = true;
                        foreach (string KB in OS.KBsToCheck)
                        {
                            // Each KB is looked for as plain text inside the output captured from
                            // SystemInfo.exe. Every missing KB becomes its own finding.
                            if (computer.OS.strAllInstalledKBs.Contains(KB) == false)
                            {
                                KBFailures = string.Format(MessageStrings.GetString("KbRequired"), Name, KB);
                                results.AddResult(KBFailures, strSubsystem, MessageStrings.GetLevel("KbRequired"));
                            }
                        }
                        // The first matching clause wins, and later clauses and their KBs are not
                        // examined.
                        break;
                    }
                }

                // Bit depths are compared as exact strings. A product marked "Any CPU" never
                // produces a bit-depth finding.
                if (strOSBitDepth != computer.OS.strOSBitDepth)
                {
                    if (strOSBitDepth != "Any CPU")
                    {
                        strResult = string.Format(MessageStrings.GetString("RequiredOSBitDepth"), Name, computer.OS.strOSBitDepth, strOSBitDepth, ProductYear);
                        results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredOSBitDepth"));
                    }
                }

                // This message replaces any bit-depth message in strResult, but both were already
                // added to results.
                if (!bOSFound)
                {
                    strResult = string.Format(MessageStrings.GetString("ValidOperatingSystems"), Name, strAvailableOSes);
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("ValidOperatingSystems"));
                }

                // The returned text is the last OS or bit-depth message followed by a line break,
                // then the last KB message. Compare does not use it.
                string strFullResult = "";
                if (strResult.Length != 0)
                {
                    strFullResult = strResult + "\r\n";
                }
                if (KBFailures.Length != 0)
                {
                    strFullResult += KBFailures;
                }
                return strFullResult;
            }
            private string CompareMemory(Computer computer)
            {
                // Get Memory Requirements
                string strResult = "";
                string strSubsystem = "Memory";
                // Both sides are compared as whole numbers, and the machine's figure comes from
                // GetTotalMemory in GiB, so the Memory attributes are read in the same unit. The
                // recommended amount is checked only when the minimum is met.
                if (Memory.nMinMemory > computer.nMemory)
                {
                    strResult = string.Format(MessageStrings.GetString("RequiredMemory"), Name, computer.nMemory, Memory.nMinMemory.ToString());
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredMemory"));
                }
                else if (Memory.nRecommendedMemory > computer.nMemory)
                {
                    strResult = string.Format(MessageStrings.GetString("RecommendedMemory"), Name, computer.nMemory, Memory.nRecommendedMemory.ToString());
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RecommendedMemory"));
                }
                return strResult;
            }
            /// <summary>
            /// For each display adapter, this creates a DisplayResult and runs the required checks
            /// and then the recommended checks into it. It also builds a summary string that
            /// Compare does not use.
            /// </summary>
            private string CompareDisplays(Computer computer)
            {
                // Get Display Requirements
                string strResult = "";
                string strDisplayResult = "";
                // This stays true only while every display meets both the required and the
                // recommended level, or when there are no displays. In that case the method returns
                // an empty string.
                bool bAllDisplaysMeetRecommended = true;
                string strDisplaysMeetRequired = "";
                string strDisplaysMeetRecommended = "";
                int nDisplayNum = 0;
                foreach (Display display in computer.DisplayAdapters.DisplayList)
                {
                    bool bMeetsRequired = false;
                    bool bMeetsRecommended = false;
                    string strDisplayTitle = string.Format(MessageStrings.GetString("DisplayIdentification"), Name, display.strAdapterName, display.strMonitor, display.strMonitorModel, display.strOutputType);


                    // Displays are numbered in enumeration order. Both CompareDisplay calls below
                    // write into this DisplayResult through the last list element, so its findings
                    // mix required and recommended severities.
                    DisplayResults.Display.Add(new DisplayResult(strDisplayTitle, nDisplayNum));
                    string strTextResults = CompareDisplay(display, RequiredDisplay, "Required", DisplayResults.Display[DisplayResults.Display.Count - 1]);

                    // A display counts as meeting a level only when the text returned by
                    // CompareDisplay contains that level's formatted no-issues message.
                    if (strTextResults.Contains(string.Format(MessageStrings.GetString("RequiredNoIssuesFound"), Name)))
                    {
                        bMeetsRequired = true;
                        strDisplaysMeetRequired += string.Format(MessageStrings.GetString("DisplayIdentification"), Name, display.strAdapterName, display.strMonitor, display.strMonitorModel, display.strOutputType);
                    }

                    string strTextResults2 = CompareDisplay(display, RecommendedDisplay, "Recommended", DisplayResults.Display[DisplayResults.Display.Count - 1]);
                    if (strTextResults2.Contains(string.Format(MessageStrings.GetString("RecommendedNoIssuesFound"), Name)))
                    {
                        bMeetsRecommended = true;
                        strDisplaysMeetRecommended += string.Format(MessageStrings.GetString("DisplayIdentification"), Name, display.strAdapterName, display.strMonitor, display.strMonitorModel, display.strOutputType);
                    }

                    // A display that meets the required level but not the recommended one adds its
                    // recommended findings to the required-only text.
                    if (bMeetsRequired && !bMeetsRecommended)
                    {
                        strDisplaysMeetRequired += strTextResults2;
                    }

                    // In the summary, a failing display contributes its required findings, and
                    // every other display contributes its recommended findings.
                    if (!bMeetsRequired)
                    {
                        strDisplayResult += strDisplayTitle + strTextResults;
                        bAllDisplaysMeetRecommended = false;
                    }
                    else
                    {
                        strDisplayResult += strDisplayTitle + strTextResults2;
                        bAllDisplaysMeetRecommended &= bMeetsRecommended;
                    }

                    nDisplayNum++;
                }
                // The summary uses the first case that holds: every display meets recommended (no
                // text), then some display meets recommended, then some display meets required,
                // and otherwise none meets required.
                if (bAllDisplaysMeetRecommended)
                {
                    strDisplayResult = "";
                }
                else if (strDisplaysMeetRecommended.Length > 0)
                {
                    strResult = string.Format(MessageStrings.GetString("SomeDisplaysMeetRecommended"), Name, strDisplaysMeetRecommended);
                }
                else if (strDisplaysMeetRequired.Length > 0)
                {
                    strResult = string.Format(MessageStrings.GetString("SomeDisplaysMeetRequired"), Name, strDisplaysMeetRequired);
                }
                else
                {
                    strResult = string.Format(MessageStrings.GetString("NoDisplaysMeetRequired"), Name, strDisplayResult);
                }

                return strResult;
            }
            /// <summary>
            /// Runs six checks against one standard. Each failure is added to displayResult under
            /// the key formed from the prefix and the check name: "Required" plus
            /// "VerticalResolution" gives "RequiredVerticalResolution". Returns the message of the
            /// last failing check, or "" when every check passes.
            /// </summary>
            private string CompareDisplay(Display display, Display DisplayStandard, string strGetStringPrefix, Form1.DisplayResult displayResult)
            {
                string strDisplayTitle = string.Format(MessageStrings.GetString("DisplayIdentification"), Name, display.strAdapterName, display.strMonitor, display.strMonitorModel, display.strOutputType);
                string strResult = "";

                // Check Horiztonal Resolution
                if (display.nHorizontalResolution < DisplayStandard.nHorizontalResolution)
                {
                    strResult = string.Format(MessageStrings.GetString(strGetStringPrefix + "HorizontalResolution"), Name, display.nHorizontalResolution, DisplayStandard.nHorizontalResolution);
                    displayResult.AddResult(strResult, MessageStrings.GetLevel(strGetStringPrefix + "HorizontalResolution"), strDisplayTitle);
                }

                // Check Vertical Resolution
                if (display.nVerticalResolution < DisplayStandard.nVerticalResolution)
                {
                    strResult = string.Format(MessageStrings.GetString(strGetStringPrefix + "VerticalResolution"), Name, display.nVerticalResolution, DisplayStandard.nVerticalResolution);
                    displayResult.AddResult(strResult, MessageStrings.GetLevel(strGetStringPrefix + "VerticalResolution"), strDisplayTitle);
                }

                // Check BitsPerPixel
                if (display.nBitsPerPixel < DisplayStandard.nBitsPerPixel)
                {
                    strResult = string.Format(MessageStrings.GetString(strGetStringPrefix + "BitsPerPixel"), Name, display.nBitsPerPixel, DisplayStandard.nBitsPerPixel);
                    displayResult.AddResult(strResult, MessageStrings.GetLevel(strGetStringPrefix + "BitsPerPixel"), strDisplayTitle);
                }

                // Check DirectX Support
                if (this.ConvertDirectXString(display.strDirectXVersion) < ConvertDirectXString(DisplayStandard.strDirectXVersion))
                {
                    // The DirectX versions were compared as numbers produced by
                    // ConvertDirectXString, but the message shows both original strings.
                    strResult = string.Format(MessageStrings.GetString(strGetStringPrefix + "DirectXVersion"), Name, display.strDirectXVersion, DisplayStandard.strDirectXVersion);
                    displayResult.AddResult(strResult, MessageStrings.GetLevel(strGetStringPrefix + "DirectXVersion"), strDisplayTitle);
                }

                // Check Dedicated Memory
                if (display.nDedicatedMemory < DisplayStandard.nDedicatedMemory)
                {
                    strResult = string.Format(MessageStrings.GetString(strGetStringPrefix + "DedicatedMemory"), Name, display.nDedicatedMemory, DisplayStandard.nDedicatedMemory);
                    displayResult.AddResult(strResult, MessageStrings.GetLevel(strGetStringPrefix + "DedicatedMemory"), strDisplayTitle);
                }

                // Check Total Memory
                if (display.nTotalMemory < DisplayStandard.nTotalMemory)
                {
                    strResult = string.Format(MessageStrings.GetString(strGetStringPrefix + "TotalMemory"), Name, display.nTotalMemory, DisplayStandard.nTotalMemory);
                    displayResult.AddResult(strResult, MessageStrings.GetLevel(strGetStringPrefix + "TotalMemory"), strDisplayTitle);
                }
                return strResult;
            }
            /// <summary>
            /// Free space passes when any logical drive reported by the machine exceeds the
            /// threshold. The drive does not have to be a particular one.
            /// </summary>
            private string CompareHDD(Computer computer)
            {
                // Assume now we are checking the OS installation drive - verify it has the appropriate free space
                string strResult = "";
                string strSubsystem = "HDD";
                List<string> HDDSizes = new List<string>();
                string strHDDSizes = "";
                bool bHDDRequiredPasses = false;
                bool bHDDRecommendedPasses = false;
                foreach (LogicalDrive HDD in computer.LogicalDrives.LogicalDrives)
                {
                    // The comparison is strict, so a drive with exactly the required free space
                    // does not pass.
                    if (RequiredHDD.nFreeSpace < HDD.nFreeSpace)
                    {
                        bHDDRequiredPasses = true;
                    }
                    if (RecommendedHDD.nFreeSpace < HDD.nFreeSpace)
                    {
                        bHDDRecommendedPasses = true;
                    }
                    // Each drive's free space is listed in GiB for the message: 53,687,091,200
                    // bytes is shown as 50.
                    HDDSizes.Add(string.Format(MessageStrings.GetString("HDDSizeString"), HDD.strName, HDD.nFreeSpace / Math.Pow(2, 30)));
                    strHDDSizes = strHDDSizes + HDDSizes[HDDSizes.Count - 1];
                }

                // Meeting the recommended amount gives no finding. Meeting only the required
                // amount gives the recommended-size finding, and anything else gives the
                // required-size finding. With no drives at all, the required-size finding is
                // reported with an empty size list.
                if (bHDDRecommendedPasses)
                {
                    strResult = "";
                }
                else if (bHDDRequiredPasses)
                {
                    strResult = string.Format(MessageStrings.GetString("HDDRecommendedSize"), Name, (RecommendedHDD.nFreeSpace / Math.Pow(2, 30)).ToString(), strHDDSizes);
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("HDDRecommendedSize"));
                }
                else
                {
                    strResult = string.Format(MessageStrings.GetString("HDDRequiredSize"), Name, (RequiredHDD.nFreeSpace / Math.Pow(2, 30)).ToString(), strHDDSizes);
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("HDDRequiredSize"));
                }
                return strResult;
            }
            private string CompareIE(Computer computer)
            {
                // Get IE Requirements
                string strResult = "";
                string strSubsystem = "IE";

                // Both sides are the major.minor doubles, so "11.0.9600" and "11.0.1" count as
                // equal.
                if (computer.IE.dVersion < RequiredIE.dVersion)
                {
                    strResult = string.Format(MessageStrings.GetString("RequiredIE"), Name, RequiredIE.strVersion, computer.IE.strVersion);
                    results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredIE"));
                }
                return strResult;
            }
            private string CompareDOTNET(Computer computer)
            {
                string strSubsystem = "DOTNET";
                string strResult = "";
                // No DOTNET element, or a derived code of 0, means there is no .NET requirement
                // and no finding.
                if (RequiredDOTNET == null || RequiredDOTNET.dwReleaseDWORD_Actual == 0)
                {
                    strResult = "";
                }
                else if (RequiredDOTNET.dwReleaseDWORD_Actual < 1000)
                {
                    // Codes under 1000 come from the Version attribute, such as 45 for "4.5". At
                    // least one installed entry must carry exactly that code.
                    bool found = computer.DOTNET.DOTNET_Versions.Find(f => (f.dwReleaseDWORD_Actual == RequiredDOTNET.dwReleaseDWORD_Actual)) != null;
                    if (!found)
                    {
                        strResult = string.Format(MessageStrings.GetString("RequiredDOTNET_Below4.5"), Name, RequiredDOTNET.strReleaseName, computer.DOTNET.InstalledDOTNETVersions());
                        results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredDOTNET_Below4.5"));
                    }
                }
                else
                {
                    // Larger values are release numbers, and any installed entry at or above the
                    // requirement satisfies it. For example, a requirement of 461808 is met by an
                    // installed 461814.
                    bool found = computer.DOTNET.DOTNET_Versions.Find(f => (f.dwReleaseDWORD_Actual >= RequiredDOTNET.dwReleaseDWORD_Actual)) != null;
                    if (!found)
                    {
                        strResult = string.Format(MessageStrings.GetString("RequiredDOTNET_4.5Above"), Name, RequiredDOTNET.strReleaseName, computer.DOTNET.InstalledDOTNETVersions());
                        results.AddResult(strResult, strSubsystem, MessageStrings.GetLevel("RequiredDOTNET_4.5Above"));
                    }
                }
                return strResult;
            }
            /// <summary>
            /// Turns a "major.minor" string into a number for ordering. Any string that does not
            /// split into exactly two parts gives 0.0, so "12" and "11.0.1" both give 0.
            /// </summary>
            private double ConvertDirectXString(string strDirectXVer)
            {
                string[] pieces = null;
                uint FirstValue = 0, SecondValue = 0;
                double theVersion = 0.0;

                pieces = strDirectXVer.Split(".".ToCharArray());
                if (pieces.Length != 2)
                {
                    return theVersion;
                }

                if (uint.TryParse(pieces[0], out FirstValue) == false)
                {
                    FirstValue = 0;
                }
                if (pieces.Length == 2)
                {
                    if (uint.TryParse(pieces[1], out SecondValue) == false)
                    {
                        SecondValue = 0;
                    }
                    // The minor part is divided by 16 raised to its digit count. "11.1" gives 11 +
                    // 1/16 = 11.0625, "12.0" gives 12, and "9.10" gives 9 + 10/256 = 9.0390625. A
                    // minor part that does not parse adds nothing.
                    theVersion = SecondValue / (Math.Pow(16, pieces[1].Length));
                }
                theVersion += FirstValue;
                return theVersion;
            }
            /// <summary>
            /// Splitting with an empty separator array splits on whitespace, so only the leading
            /// number counts. "32 bits" gives 32, and "" or "High" gives 0.
            /// </summary>
            private uint GetBitsPerPixel(string strBitsPerPixel)
            {
                uint bpp = 0;
                if (uint.TryParse(strBitsPerPixel.Split(new char[] { })[0], out bpp) == false)
                {
                    bpp = 0;
                }
                return bpp;
            }
            /// <summary>
            /// Runs every check against the snapshot. The checks only append to results and
            /// DisplayResults, so the caller must clear both beforehand, or the findings of
            /// successive runs pile up.
            /// </summary>
            public void Compare(Computer computer)
            {
                CompareOperatingSystem(computer);
                CompareProcessor(computer);
                CompareMemory(computer);
                CompareDisplays(computer);
                CompareHDD(computer);
                CompareIE(computer);
                CompareDOTNET(computer);
            }
        }
        private void ProductList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The product is found by year plus the "Name (BitDepth)" text that
            // Year_SelectedIndexChanged put in the list. Two applications with the same name, year
            // and bit depth resolve to the first one loaded.
            App selectedApp = Apps.Find(x => (x.ProductYear.Equals(Year.SelectedItem.ToString()) && (string.Format("{0} ({1})", x.Name, x.strOSBitDepth)).Equals(ProductList.SelectedItem.ToString())));
            if (selectedApp != null)
            {
                Form1.UserStrings Messages = new Form1.UserStrings();

                // Analyze System and produce Standard and Analysis output
                selectedApp.results.ClearResults();
                selectedApp.DisplayResults.ClearResults();
                // Clearing comes first because Compare only appends findings.
                selectedApp.Compare(ComputerSystem);

                // These strings can be populated with Standard output (below) or changed for the rendered output scenario
                string strBA = string.Format(Messages.GetString("NoBlockingIssues"), selectedApp.Name);
                string strEA = string.Format(Messages.GetString("NoErrorIssues"), selectedApp.Name);
                string strWA = string.Format(Messages.GetString("NoWarningIssues"), selectedApp.Name);
                string strIA = string.Format(Messages.GetString("NoInfoIssues"), selectedApp.Name);

                // For each severity that has findings, the heading plus those findings replaces
                // the default no-issues text.
                if (selectedApp.results.GetResultsCount(Level.Blocking) != 0)
                {
                    strBA = string.Format(Messages.GetString("BlockingIssues"), selectedApp.Name) + selectedApp.results.GetResults(Level.Blocking);
                }
                if (selectedApp.results.GetResultsCount(Level.Error) != 0)
                {
                    strEA = string.Format(Messages.GetString("ErrorIssues"), selectedApp.Name) + selectedApp.results.GetResults(Level.Error);
                }
                if (selectedApp.results.GetResultsCount(Level.Warning) != 0)
                {
                    strWA = string.Format(Messages.GetString("WarningIssues"), selectedApp.Name) + selectedApp.results.GetResults(Level.Warning);
                }
                if (selectedApp.results.GetResultsCount(Level.Info) != 0)
                {
                    strIA = string.Format(Messages.GetString("InfoIssues"), selectedApp.Name) + selectedApp.results.GetResults(Level.Info);
                }



                // Write .XML Debug Output
                XElement xe = new XElement("Application");
                // The root element's attributes identify the product. The severity sections and
                // display elements are added below it later.
                xe.Add(new XAttribute("Name", selectedApp.Name));
                xe.Add(new XAttribute("Year", selectedApp.ProductYear));
                xe.Add(new XAttribute("BitDepth", selectedApp.strOSBitDepth));
                // The stylesheet processing instruction makes the browser render the XML with
                // render.xsl from the same folder.
                XDocument xdResults = new XDocument(
                    new XProcessingInstruction("xml-stylesheet", "type='text/xsl' href='render.xsl'"),
                    xe
                    );

                // Blocking findings are always shown. Each higher index adds one severity, so
                // index 2 shows blocking, error and warning text, and an index of -1 during
                // startup shows blocking only.
                AnalysisResults.Text = strBA;
                if (ReportingLevel.SelectedIndex >= 1) AnalysisResults.Text += strEA;
                if (ReportingLevel.SelectedIndex >= 2) AnalysisResults.Text += strWA;
                if (ReportingLevel.SelectedIndex >= 3) AnalysisResults.Text += strIA;

                // Display findings are filtered with the same index that gates the application
                // text.
                DisplayAnalysis.Text = selectedApp.DisplayResults.GetResults(ReportingLevel.SelectedIndex);

                int nCriticalApplicationCount = 0, nCriticalDisplayCount = 0;
                // Critical means blocking plus error findings, taken from the application results
                // and from the displays.
                string strCriticalApplication = selectedApp.results.GetCriticalResults(out nCriticalApplicationCount);
                string strCriticalDisplays = selectedApp.DisplayResults.GetCriticalResults(out nCriticalDisplayCount);
                tbCriticalIssues.Clear();
                // When neither source has any critical findings, the box shows the
                // no-critical-issues message instead.
                if (nCriticalApplicationCount + nCriticalDisplayCount > 0)
                {
                    if (nCriticalApplicationCount > 0)
                    {
                        tbCriticalIssues.Text = strCriticalApplication;
                    }
                    if (nCriticalDisplayCount > 0)
                    {
                        tbCriticalIssues.Text += strCriticalDisplays;
                    }
                }
                else
                {
                    tbCriticalIssues.Text = string.Format(Messages.GetString("NoCriticalIssues"), selectedApp.Name);
                }

                // The application's findings are written first. Each display then adds its own
                // element and its findings into the same severity sections.
                xdResults = selectedApp.results.ToXML(xdResults);

                foreach (Form1.DisplayResult Display in selectedApp.DisplayResults.Display)
                {
                    xdResults = Display.ToXML(xdResults);
                }

                // One file per product, year and bit depth in the temp folder, overwritten on each
                // analysis. Name "Suite", year "2019" and bit depth "x64" give Suite_2019_x64.xml
                // there.
                string strXMLPath = string.Format("{0}{1}_{2}_{3}.xml", System.IO.Path.GetTempPath(), selectedApp.Name, selectedApp.ProductYear, selectedApp.strOSBitDepth);
                xdResults.Save(strXMLPath);

                // Render.xsl is copied from the current directory, not from strResourceDir, into
                // the temp folder, so the stylesheet reference in the saved file resolves.
                File.Copy(".\\Render.xsl", System.IO.Path.GetTempPath() + "Render.xsl", true);
                browser.Show();
                browser.WebBrowserShortcutsEnabled = false;

                // Each analysis switches the form to the rendered view and hides the level picker,
                // because that picker affects only the text boxes.
                ReportingLevel.Hide();
                ReportingLevelLabel.Hide();
                browser.Navigate("File://" + strXMLPath);
            }
        }
        private void Year_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The product list is rebuilt from Apps for the chosen year.
            ProductList.Items.Clear();
            foreach (App app in Apps)
            {
                if (app.ProductYear == Year.SelectedItem.ToString())
                {
                    // The "Name (BitDepth)" text here must match the lookup key in
                    // ProductList_SelectedIndexChanged, or no product will be found.
                    ProductList.Items.Add(string.Format("{0} ({1})", app.Name, app.strOSBitDepth));
                }
            }
            if (ProductList.Items.Count > 0)
            {
                // Selecting the first product raises ProductList_SelectedIndexChanged and so runs
                // a fresh analysis.
                ProductList.SelectedIndex = 0;
            }
        }

        private void AnalysisResults_TextChanged(object sender, EventArgs e)
        {

        }

        private void ReportingLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A level change runs the whole comparison again rather than just filtering the
            // earlier findings.
            ProductList_SelectedIndexChanged(sender, e);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 aboutBox = new AboutBox1();
            // The About box opens as a separate, non-modal window.
            aboutBox.Show();
        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void useSimpleOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The browser covers the area of the text boxes, so hiding it reveals the plain-text
            // results and brings back the level picker.
            browser.Hide();
            ReportingLevel.Show();
            ReportingLevelLabel.Show();
        }

        private void useRenderedOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            browser.Show();
            ReportingLevel.Hide();
            ReportingLevelLabel.Hide();
        }

        /// <summary>
        /// A one-time snapshot of the machine, gathered in the constructor and then only read by
        /// App's comparisons.
        /// </summary>
        public class Computer
        {
            public ProcessorInfo Processors;
            public uint nMemory;
            public OperatingSystem OS;
            public Displays DisplayAdapters;
            public InternetExplorer IE;
            public DOTNETVersions DOTNET;
            public HDD LogicalDrives;
            /// <summary>
            /// One GUID per snapshot, passed to both display probes below.
            /// </summary>
            public Guid SessionGuid = System.Guid.NewGuid();
            /// <summary>
            /// Probes run in a fixed order behind a progress window, and each step's status key is
            /// set before its probe starts. The window closes only if every probe returns.
            /// </summary>
            public Computer()
            {
                StartupProgress Progress = new StartupProgress();
                Progress.Show();
                Progress.SetStatus("GetProcessorInfo");
                Processors = new ProcessorInfo();
                Progress.SetStatus("GetMemory");
                nMemory = GetTotalMemory();
                Progress.SetStatus("GetOS");
                OS = new OperatingSystem();
                Progress.SetStatus("GetKBs");
                // The installed-KB text is the captured output of SystemInfo.exe, which
                // CompareOperatingSystem searches for KB names.
                RunEXE kbs = new RunEXE("SystemInfo.exe");
                OS.strAllInstalledKBs = kbs.strReturn;
                Progress.SetStatus("GetDisplayAdapters");
                DisplayAdapters = new Displays(SessionGuid);
                InfoFromDirectX dxinfo = new InfoFromDirectX(SessionGuid);
                Progress.SetStatus("GetHDDInfo");
                // Drive information is taken from the XML produced by the DirectX probe.
                LogicalDrives = new HDD(dxinfo.xdDirectX);
                Progress.SetStatus("GetIE");
                IE = new InternetExplorer();
                Progress.SetStatus("GetDOTNET");
                DOTNET = new DOTNETVersions();
                Progress.Close();
            }
            /// <summary>
            /// Reports total physical memory in whole GiB.
            /// </summary>
            private uint GetTotalMemory()
            {
                uint nMemory = 0;
                try
                {
                    ManagementObjectSearcher memoryQuery = new ManagementObjectSearcher("root\\CIMV2", "SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
                    foreach (ManagementObject Memory in memoryQuery.Get())
                    {
                        double dMemory;
                        if (double.TryParse(Convert.ToString(Memory["TotalPhysicalMemory"]), out dMemory))
                        {
                            // Bytes are divided by 2^30, and Convert rounds to the nearest whole
                            // number. 17,179,869,184 bytes gives 16, and 8,482,000,000 bytes
                            // (about 7.9) gives 8. When several objects are returned, the last one
                            // wins.
                            nMemory = Convert.ToUInt32(dMemory / (1024 * 1024 * 1024));
                        }
                    }
                }
                catch (ManagementException)
                {
                    // A WMI failure reports 1 GiB rather than 0.
                    nMemory = 1;
                }
                return nMemory;
            }
        }
        /// <summary>
        /// One finding, holding its message text and the subsystem label it came from.
        /// </summary>
        public class Result
        {
            public string strResult { get; set; } = "";
            public string strSubsystem { get; set; } = "";
            public Result()
            {

            }
        }

        /// <summary>
        /// The numeric values double as reporting-level thresholds: the form shows a severity when
        /// the selected index is at least its value.
        /// </summary>
        public enum Level
        {
            Blocking = 0,
            Error = 1,
            Warning = 2,
            Info = 3,
        }
        /// <summary>
        /// Findings kept in four lists by severity, each in the order added.
        /// </summary>
        public class Results
        {
            private List<Result> blocking = new List<Result>();
            private List<Result> errors = new List<Result>();
            private List<Result> warnings = new List<Result>();
            private List<Result> info = new List<Result>();
            public void ClearResults()
            {
                blocking.Clear();
                errors.Clear();
                warnings.Clear();
                info.Clear();
            }
            /// <summary>
            /// The subsystem label always has a space and the display name appended, so an
            /// application finding is stored as "Processor " and a display finding as "Display "
            /// followed by the display title. Any other Level value is dropped.
            /// </summary>
            public void AddResult(string strResult, string strSubsystem, Level Level, string strDisplayName = "")
            {
                if (Level == Level.Blocking)
                {
                    blocking.Add(new Result() { strResult = strResult, strSubsystem = strSubsystem + " " + strDisplayName });
                }
                if (Level == Level.Error)
                {
                    errors.Add(new Result() { strResult = strResult, strSubsystem = strSubsystem + " " + strDisplayName });
                }
                if (Level == Level.Warning)
                {
                    warnings.Add(new Result() { strResult = strResult, strSubsystem = strSubsystem + " " + strDisplayName });
                }
                if (Level == Level.Info)
                {
                    info.Add(new Result() { strResult = strResult, strSubsystem = strSubsystem + " " + strDisplayName });
                }
            }
            /// <summary>
            /// Concatenates the messages of one severity with nothing between them. An empty
            /// severity gives "".
            /// </summary>
            public string GetResults(Level level)
            {
                string strResult = "";
                if (level == Level.Blocking)
                {
                    foreach (Result result in blocking)
                    {
                        strResult += result.strResult;
                    }
                }
                if (level == Level.Error)
                {
                    foreach (Result result in errors)
                    {
                        strResult += result.strResult;
                    }
                }
                if (level == Level.Warning)
                {
                    foreach (Result result in warnings)
                    {
                        strResult += result.strResult;
                    }
                }
                if (level == Level.Info)
                {
                    foreach (Result result in info)
                    {
                        strResult += result.strResult;
                    }
                }
                return strResult;
            }
            /// <summary>
            /// Blocking text comes first, then error text. The out count is the sum of the two list
            /// sizes.
            /// </summary>
            public string GetCriticalResults(out int nCount)
            {
                string strResult = "";
                nCount = GetResultsCount(Level.Blocking) + GetResultsCount(Level.Error);
                if (nCount != 0)
                {
                    if (GetResultsCount(Level.Blocking) > 0) strResult = GetResults(Level.Blocking);
                    if (GetResultsCount(Level.Error) > 0) strResult += GetResults(Level.Error);
                }
                return strResult;
            }
            public int GetResultsCount(Level level)
            {
                int nCount = 0;
                if (level == Level.Blocking)
                {
                    nCount = blocking.Count;
                }
                if (level == Level.Error)
                {
                    nCount = errors.Count;
                }
                if (level == Level.Warning)
                {
                    nCount = warnings.Count;
                }
                if (level == Level.Info)
                {
                    nCount = info.Count;
                }


                return nCount;
            }
            /// <summary>
            /// Each severity section is created only if absent, with heading attributes taken from
            /// UserStrings. The same document can therefore pass through several Results in turn,
            /// and their entries share one section per severity.
            /// </summary>
            public XDocument ToXML(XDocument xdResults)
            {
                Form1.UserStrings Message = new Form1.UserStrings();
                if (xdResults.Element("Application").Element("Blocking") == null)
                {
                    xdResults.Element("Application").Add(new XElement("Blocking"));
                    xdResults.Element("Application").Element("Blocking").SetAttributeValue("Heading", Message.GetString("BlockingIssuesFound"));
                    xdResults.Element("Application").Element("Blocking").SetAttributeValue("HeadingNone", Message.GetString("NoBlockingIssuesFound"));
                    xdResults.Element("Application").Element("Blocking").SetAttributeValue("NoCriticalIssues", Message.GetString("NoCriticalIssuesFound"));
                }
                if (xdResults.Element("Application").Element("Errors") == null)
                {
                    xdResults.Element("Application").Add(new XElement("Errors"));
                    xdResults.Element("Application").Element("Errors").SetAttributeValue("Heading", Message.GetString("ErrorsFound"));
                    xdResults.Element("Application").Element("Errors").SetAttributeValue("HeadingNone", Message.GetString("NoErrorsFound"));
                }
                if (xdResults.Element("Application").Element("Warnings") == null)
                {
                    xdResults.Element("Application").Add(new XElement("Warnings"));
                    xdResults.Element("Application").Element("Warnings").SetAttributeValue("Heading", Message.GetString("WarningsFound"));
                    xdResults.Element("Application").Element("Warnings").SetAttributeValue("HeadingNone", Message.GetString("NoWarningsFound"));
                }
                if (xdResults.Element("Application").Element("Information") == null)
                {
                    xdResults.Element("Application").Add(new XElement("Information"));
                    xdResults.Element("Application").Element("Information").SetAttributeValue("Heading", Message.GetString("InformationFound"));
                    xdResults.Element("Application").Element("Information").SetAttributeValue("HeadingNone", Message.GetString("NoInformationFound"));
                }
                foreach (Form1.Result result in blocking)
                {
                    AddElement(result, "Blocking", xdResults, out xdResults);
                }
                foreach (Form1.Result result in errors)
                {
                    AddElement(result, "Errors", xdResults, out xdResults);
                }
                foreach (Form1.Result result in warnings)
                {
                    AddElement(result, "Warnings", xdResults, out xdResults);
                }
                foreach (Form1.Result result in info)
                {
                    AddElement(result, "Information", xdResults, out xdResults);
                }
                return xdResults;
            }
            /// <summary>
            /// Adds one Entry under the named section. The document is returned unchanged through
            /// the out parameter, so the loop variable keeps referring to the same document.
            /// </summary>
            private void AddElement(Form1.Result result, string strElement, XDocument xdIn, out XDocument xdResults)
            {
                xdResults = xdIn;
                XElement xeResult = new XElement("Entry");
                xeResult.SetAttributeValue("Subsystem", result.strSubsystem);
                xeResult.SetAttributeValue("Value", result.strResult);
                xdResults.Element("Application").Element(strElement).Add(xeResult);
            }
        }

        /// <summary>
        /// One DisplayResult per display adapter, rebuilt on each analysis.
        /// </summary>
        public class DisplayResults
        {
            public List<DisplayResult> Display = new List<DisplayResult>();
            private Form1.UserStrings MessageStrings = new Form1.UserStrings();
            public void ClearResults()
            {
                this.Display.Clear();
            }
            /// <summary>
            /// Lists the blocking and error findings of each display. If any display has none, the
            /// result is "" and the count is 0, so display problems count as critical only when
            /// every display has them. An empty list also gives "" and 0.
            /// </summary>
            public string GetCriticalResults(out int nCriticalCount)
            {
                string strResult = "";
                nCriticalCount = 0;
                bool bHasAnyentriesWithoutError = false;
                foreach (DisplayResult Display in this.Display)
                {
                    string strAdd = Display.strDisplayName + "\r\n";
                    int nIssueCount = Display.GetResultCount(Level.Blocking) + Display.GetResultCount(Level.Error);
                    nCriticalCount += nIssueCount;
                    if (nIssueCount != 0)
                    {
                        if (Display.GetResultCount(Level.Blocking) > 0)
                        {
                            strAdd += MessageStrings.GetString("DisplayBlocking") + Display.GetResults(Level.Blocking);
                        }
                        if (Display.GetResultCount(Level.Error) > 0)
                        {
                            strAdd += MessageStrings.GetString("DisplayError") + Display.GetResults(Level.Error);
                        }

                        strResult += strAdd;
                    }
                    else
                    {
                        bHasAnyentriesWithoutError = true;
                    }
                }
                if (bHasAnyentriesWithoutError)
                {
                    nCriticalCount = 0;
                    strResult = "";
                }
                return strResult;
            }
            /// <summary>
            /// Every display's title is written, even with no findings. The level gating matches
            /// the application text: nLevel 0 or -1 adds blocking only, and 3 adds all four
            /// severities.
            /// </summary>
            public string GetResults(int nLevel)
            {
                string strResult = "";
                foreach (DisplayResult Display in this.Display)
                {
                    strResult += Display.strDisplayName;
                    if (Display.GetResultCount(Level.Blocking) > 0)
                    {
                        strResult += MessageStrings.GetString("DisplayBlocking") + Display.GetResults(Level.Blocking);
                    }
                    if (nLevel >= 1)
                    {
                        if (Display.GetResultCount(Level.Error) > 0)
                        {
                            strResult += MessageStrings.GetString("DisplayError") + Display.GetResults(Level.Error);
                        }
                    }
                    if (nLevel >= 2)
                    {
                        if (Display.GetResultCount(Level.Warning) > 0)
                        {
                            strResult += MessageStrings.GetString("DisplayWarning") + Display.GetResults(Level.Warning);
                        }
                    }
                    if (nLevel >= 3)
                    {
                        if (Display.GetResultCount(Level.Info) > 0)
                        {
                            strResult += MessageStrings.GetString("DisplayInfo") + Display.GetResults(Level.Info);
                        }
                    }
                }
                return strResult;
            }
        }

        /// <summary>
        /// Findings for one display adapter, stored in a private Results under the "Display"
        /// subsystem.
        /// </summary>
        public class DisplayResult
        {
            private Results ResultsForThisDisplay { get; set; } = new Results();
            public DisplayResult(string strName, int nNum)
            {
                nDisplayNum = nNum;
                strDisplayName = strName;
            }
            private int nDisplayNum { get; set; }
            public string strDisplayName { get; set; }
            private bool bHasBlocking { get; set; }
            private bool bHasError { get; set; }
            private bool bHasWarning { get; set; }
            private bool bHasInfo { get; set; }
            public void AddResult(string strResult, Level Level, string strDisplayName)
            {
                if (Level == Level.Blocking)
                {
                    bHasBlocking = true;
                }
                if (Level == Level.Error)
                {
                    bHasError = true;
                }
                if (Level == Level.Warning)
                {
                    bHasWarning = true;
                }
                if (Level == Level.Info)
                {
                    bHasInfo = true;
                }
                // The display title passed in is appended to the "Display" subsystem label.
                ResultsForThisDisplay.AddResult(strResult, "Display", Level, strDisplayName);
            }
            public void ClearResults()
            {
                ResultsForThisDisplay.ClearResults();
                nDisplayNum = -1;
            }
            public string GetResults(Level level)
            {
                return ResultsForThisDisplay.GetResults(level);
            }
            public int GetResultCount(Level level)
            {
                return ResultsForThisDisplay.GetResultsCount(level);
            }
            /// <summary>
            /// Adds a Display element whose MeetsRequired and MeetsRecommended attributes are
            /// "True" or "False". MeetsRequired is "True" when there are no blocking or error
            /// findings, and MeetsRecommended also requires no warnings. The findings themselves go
            /// into the shared severity sections through Results.ToXML.
            /// </summary>
            public XDocument ToXML(XDocument xdIn)
            {
                Form1.UserStrings messageStrings = new Form1.UserStrings();
                XElement xeDisplay = new XElement("Display");
                xeDisplay.SetAttributeValue("Name", strDisplayName);
                xeDisplay.SetAttributeValue("MeetsRequired", ((ResultsForThisDisplay.GetResultsCount(Level.Blocking) + ResultsForThisDisplay.GetResultsCount(Level.Error) == 0)).ToString());
                xeDisplay.SetAttributeValue("MeetsRecommended", ((ResultsForThisDisplay.GetResultsCount(Level.Blocking) + ResultsForThisDisplay.GetResultsCount(Level.Error) + ResultsForThisDisplay.GetResultsCount(Level.Warning) == 0)).ToString());
                xdIn.Element("Application").Add(xeDisplay);
                return ResultsForThisDisplay.ToXML(xdIn);
            }

        }
        /// <summary>
        /// Looks up user-facing message text and severities in MessageStrings.xml. Each instance
        /// loads the file again from strResourceDir.
        /// </summary>
        public class UserStrings
        {
            private XDocument xdStringDoc = XDocument.Load(Form1.strResourceDir + "MessageStrings.xml");
            public string strLanguage { get; set; } = "";
            private string strDefaultLanguage = "";
            /// <summary>
            /// The chosen language and the fallback language both start as the file's
            /// DefaultLanguage attribute, which must exist.
            /// </summary>
            public UserStrings()
            {
                // Load Message Strings from xml file
                strLanguage = xdStringDoc.Element("MessageStrings").Attribute("DefaultLanguage").Value;
                strDefaultLanguage = xdStringDoc.Element("MessageStrings").Attribute("DefaultLanguage").Value;
            }
            /// <summary>
            /// The string identifier names a child of the root, and that child has one element per
            /// language. The selected language is tried first, then the default one. If both are
            /// missing, a sentence naming the missing identifier is returned instead of an
            /// exception, and callers pass that sentence to string.Format unchanged.
            /// </summary>
            public string GetString(string strStringToRetrieve)
            {
                string strRetVal = string.Format("Attempted to retrieve string identifier {0} in language {1}. String does not exist (in selected or default language).", strStringToRetrieve, strLanguage);
                if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve) != null)
                {
                    if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Element(strLanguage) != null)
                    {
                        strRetVal = xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Element(strLanguage).Value;
                    }
                    else if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Element(this.strDefaultLanguage) != null)
                    {
                        strRetVal = xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Element(strDefaultLanguage).Value;
                    }
                }
                return strRetVal;
            }
            /// <summary>
            /// Reads the Level attribute of the string's element. A missing element or attribute,
            /// or any value other than "Blocking", "Error" or "Warning", gives Info.
            /// </summary>
            public Form1.Level GetLevel(string strStringToRetrieve)
            {
                Level Retval = Level.Info;

                if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve) != null && xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Attribute("Level") != null)
                {
                    if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Attribute("Level").Value == "Blocking")
                    {
                        Retval = Level.Blocking;
                    }
                    if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Attribute("Level").Value == "Error")
                    {
                        Retval = Level.Error;
                    }
                    if (xdStringDoc.Element("MessageStrings").Element(strStringToRetrieve).Attribute("Level").Value == "Warning")
                    {
                        Retval = Level.Warning;
                    }
                }
                return Retval;
            }
        }
    }
}
