/*
 * Checks App.Compare one rule per test: OS clauses and KBs, bit depth, processor, memory, free
 * disk space, .NET, displays and browser, plus the XML report written by Results. Each test builds
 * an app from a requirement fragment through Helpers.App and sets only the facts that rule reads.
 * It then runs Compare and checks one level's text against messages built from the UserStrings
 * keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WinFormsTestApp;
using Xunit;

namespace WinFormsTestApp.Tests
{
    /// <summary>
    /// The comparison rules, through App.Compare on a Computer whose facts the test sets.
    /// </summary>
    public class CompareTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test and each theory row, so every test starts from
        /// a fresh Computer and only its own settings count.
        /// </summary>
        private readonly Form1.Computer computer = new Form1.Computer();
        private readonly Form1.UserStrings strings = new Form1.UserStrings();

        /// <summary>
        /// Expected findings come from the same keys the app uses, so a mismatch means a wrong key,
        /// wrong arguments or a wrong order, not changed wording.
        /// </summary>
        private string Message(string strKey, params object[] args)
        {
            return string.Format(strings.GetString(strKey), args);
        }

        /// <summary>
        /// Defaults to a 64 Bit OS with no KBs; strKBs is free text in which KB names are looked
        /// for, as in Hotfix(s): [01]: KB1 or KB1 KB2.
        /// </summary>
        private void SetOS(int nMajor, int nMinor, int nBuild, string strBitDepth = "64 Bit", string strKBs = "")
        {
            computer.OS.nOSMajor = nMajor;
            computer.OS.nOSMinor = nMinor;
            computer.OS.nOSBuild = nBuild;
            computer.OS.strOSBitDepth = strBitDepth;
            computer.OS.strAllInstalledKBs = strKBs;
        }

        /// <summary>
        /// Both clauses accept 10.0 from build 100 but end at builds 200 and 300. Builds 150 and
        /// 200 therefore match both clauses, and build 301 matches neither.
        /// </summary>
        private const string Windows10 =
            "<OperatingSystem><Minimum Name='Windows 10' OSMajor='10' OSMinor='0' OSBuild='100' /><Maximum OSBuild='200' /><KB Name='KB1' /><KB Name='KB2' /></OperatingSystem>" +
            "<OperatingSystem><Minimum Name='Windows 10 later' OSMajor='10' OSMinor='0' OSBuild='100' /><Maximum OSBuild='300' /><KB Name='KB3' /></OperatingSystem>";

        [Fact]
        public void AMatchingOSClauseReportsItsMissingKBs()
        {
            Form1.App app = Helpers.App(Windows10);
            SetOS(10, 0, 200, strKBs: "Hotfix(s): [01]: KB1");

            app.Compare(computer);

            // Only the first matching clause counts: KB3 of the second is not asked for.
            Assert.Equal(Message("KbRequired", "Product", "KB2"), app.results.GetResults(Form1.Level.Error));
            Assert.Equal("", app.results.GetResults(Form1.Level.Blocking));
        }

        [Fact]
        public void NoMatchingOSClauseIsBlocking()
        {
            Form1.App app = Helpers.App(Windows10);
            // Build 301 is above both maxima, so the blocking finding lists every clause's name,
            // each followed by a line break.
            SetOS(10, 0, 301);

            app.Compare(computer);

            Assert.Equal(Message("ValidOperatingSystems", "Product", "Windows 10\r\nWindows 10 later\r\n"), app.results.GetResults(Form1.Level.Blocking));
            Assert.Equal("", app.results.GetResults(Form1.Level.Error));
        }

        [Theory]
        [InlineData("32 Bit", true)]
        [InlineData("Any CPU", false)]
        [InlineData("64 Bit", false)]
        public void OnlyAnotherBitDepthIsBlocking(string strBitDepth, bool bBlocked)
        {
            Form1.App app = Helpers.App(Windows10, strBitDepth);
            // Build 150 with KB1 and KB2 satisfies the first clause, so the product's bit depth is
            // the only thing that can block. A 32 Bit product on a 64 Bit OS blocks, while Any CPU
            // or a matching depth passes.
            SetOS(10, 0, 150, "64 Bit", "KB1 KB2");

            app.Compare(computer);

            Assert.Equal(bBlocked ? Message("RequiredOSBitDepth", "Product", "64 Bit", strBitDepth, "2025") : "", app.results.GetResults(Form1.Level.Blocking));
        }

        private void SetProcessor(double dGHz, uint nPhysicalCores, uint nLogicalCores)
        {
            computer.Processors.Processors = new List<Processor> { new Processor() { dMaxClockSpeed = dGHz } };
            computer.Processors.nTotalPhysicalCores = nPhysicalCores;
            computer.Processors.nTotalLogicalCores = nLogicalCores;
        }

        [Fact]
        public void ProcessorSpeedBelowTheRequiredIsAnErrorAndBelowTheRecommendedAWarning()
        {
            string strProcessor = "<Processor><Minimum ClockSpeed='2.6' /><Recommended ClockSpeed='3.0' /></Processor>";
            Form1.App app = Helpers.App(strProcessor);
            SetProcessor(2.0, 1, 1);

            app.Compare(computer);

            // 2.0 of the required 2.6 GHz is 76.9 percent, reported as 76, so the percentage is
            // cut off rather than rounded. Falling below the minimum gives only the error, with no
            // warning against 3.0.
            Assert.Equal(Message("RequiredProcessorSpeed", "Product", 2.6, 2.0, "76"), app.results.GetResults(Form1.Level.Error));
            Assert.Equal("", app.results.GetResults(Form1.Level.Warning));

            app = Helpers.App(strProcessor);
            SetProcessor(2.7, 1, 1);
            app.Compare(computer);

            // 2.7 passes the 2.6 minimum but is 90 percent of the recommended 3.0, so only the
            // warning is given.
            Assert.Equal(Message("RecommendedProcessorSpeed", "Product", 3.0, 2.7, "90"), app.results.GetResults(Form1.Level.Warning));
            Assert.Equal("", app.results.GetResults(Form1.Level.Error));
        }

        /// <summary>
        /// Two logical cores fail the required four in both rows. The hyperthreading note is
        /// expected only when the physical and logical counts are equal (two and two), not for one
        /// physical core with two logical.
        /// </summary>
        [Theory]
        [InlineData(2u, 2u, true)]
        [InlineData(1u, 2u, false)]
        public void TooFewCoresAreAnErrorWithAHyperthreadingNote(uint nPhysical, uint nLogical, bool bNote)
        {
            Form1.App app = Helpers.App("<Processor><Minimum LogicalCores='4' /><Recommended LogicalCores='4' /></Processor>");
            SetProcessor(3.0, nPhysical, nLogical);

            app.Compare(computer);

            Assert.Equal(Message("RequiredProcessorCores", "Product", 4, nLogical), app.results.GetResults(Form1.Level.Error));
            Assert.Equal(bNote ? strings.GetString("RequiredProcessorCoresHyperthreading") : "", app.results.GetResults(Form1.Level.Info));
        }

        [Theory]
        [InlineData(4u, "RequiredMemory", 8, Form1.Level.Error)]
        [InlineData(8u, "RecommendedMemory", 16, Form1.Level.Warning)]
        public void MemoryBelowTheRequiredIsAnErrorAndBelowTheRecommendedAWarning(uint nMemory, string strKey, int nAsked, Form1.Level level)
        {
            Form1.App app = Helpers.App("<Memory><Minimum Memory='8' /><Recommended Memory='16' /></Memory>");
            computer.nMemory = nMemory;

            app.Compare(computer);

            Assert.Equal(Message(strKey, "Product", nMemory, nAsked), app.results.GetResults(level));
            // 4 is below the minimum of 8 and gives only the error. 8 equals the minimum, so it
            // passes that check and fails only the recommended 16. Either way exactly one finding
            // is made.
            Assert.Equal(1, app.results.GetResultsCount(Form1.Level.Error) + app.results.GetResultsCount(Form1.Level.Warning));
        }

        [Fact]
        public void AnHddPassesOnlyWithMoreFreeSpaceThanAsked()
        {
            const ulong GiB = 1ul << 30;
            Form1.App app = Helpers.App("<HDD><Minimum Size='10' /><Recommended Size='20' /></HDD>");
            // Free space of exactly 10 GiB, 10 × 1073741824 bytes, still fails the 10 GiB minimum,
            // so a drive needs strictly more than the size asked.
            computer.LogicalDrives.LogicalDrives = new List<LogicalDrive> { new LogicalDrive() { strName = "C:", nFreeSpace = 10 * GiB } };

            app.Compare(computer);

            Assert.Equal(Message("HDDRequiredSize", "Product", "10", Message("HDDSizeString", "C:", 10.0)), app.results.GetResults(Form1.Level.Error));

            app = Helpers.App("<HDD><Minimum Size='10' /><Recommended Size='20' /></HDD>");
            // One byte more passes the minimum but stays below the recommended 20, and the warning
            // shows the size unrounded, as 10 plus 1/1073741824 GiB.
            computer.LogicalDrives.LogicalDrives[0].nFreeSpace = 10 * GiB + 1;
            app.Compare(computer);

            Assert.Equal("", app.results.GetResults(Form1.Level.Error));
            Assert.Equal(Message("HDDRecommendedSize", "Product", "20", Message("HDDSizeString", "C:", 10.0 + 1.0 / GiB)), app.results.GetResults(Form1.Level.Warning));
        }

        [Theory]
        [InlineData("Version='3.5'", "3.5.30729.4926", false)]
        [InlineData("Version='3.5'", "4.0.30319", true)]
        [InlineData("ReleaseDWORD='461808'", "528040", false)]
        [InlineData("ReleaseDWORD='461808'", "394802", true)]
        public void DotNetBelow45MustMatchAndFrom45MayBeLater(string strAttribute, string strInstalled, bool bMissing)
        {
            Form1.App app = Helpers.App("<DOTNET " + strAttribute + " />");
            uint nRelease;
            // A plain number is taken as a release number, any other text as a version string.
            // 3.5.30729.4926 satisfies Version 3.5 but 4.0.30319 does not, while release 528040
            // satisfies 461808 and 394802 does not.
            computer.DOTNET.DOTNET_Versions = new List<DOTNETVersion> { uint.TryParse(strInstalled, out nRelease) ? new DOTNETVersion(nRelease) : new DOTNETVersion(strInstalled) };

            app.Compare(computer);

            string strKey = strAttribute.StartsWith("Version") ? "RequiredDOTNET_Below4.5" : "RequiredDOTNET_4.5Above";
            // The expected text reuses the app's own required name and the computer's installed
            // list, so the test checks only which key is chosen and whether the finding appears.
            string strFinding = Message(strKey, "Product", app.RequiredDOTNET.strReleaseName, computer.DOTNET.InstalledDOTNETVersions());
            Assert.Equal(bMissing ? strFinding : "", app.results.GetResults(Form1.Level.Error));
        }

        [Fact]
        public void EachDisplayCriterionIsCheckedAgainstBothLevels()
        {
            Form1.App app = Helpers.App("<Displays>" +
                "<Minimum HorizontalResolution='1024' VerticalResolution='768' BitsPerPixel='16' DirectXVersion='9.0' DedicatedMemory='256' TotalMemory='512' />" +
                "<Recommended HorizontalResolution='1920' VerticalResolution='1080' BitsPerPixel='32' DirectXVersion='11.1' DedicatedMemory='1024' TotalMemory='2048' /></Displays>");
            // Small fails all six minimums, its unknown DirectX version included; Fair meets every
            // minimum but falls short of every recommended value.
            computer.DisplayAdapters.DisplayList = new List<Display> {
                new Display() { strAdapterName = "Small", nHorizontalResolution = 800, nVerticalResolution = 600, nBitsPerPixel = 8, strDirectXVersion = "unknown", nDedicatedMemory = 128, nTotalMemory = 256 },
                new Display() { strAdapterName = "Fair", nHorizontalResolution = 1280, nVerticalResolution = 1024, nBitsPerPixel = 24, strDirectXVersion = "11.0", nDedicatedMemory = 512, nTotalMemory = 1024 },
            };

            app.Compare(computer);

            Form1.DisplayResult small = app.DisplayResults.Display[0], fair = app.DisplayResults.Display[1];
            // Findings come in a fixed order: horizontal, vertical, bits per pixel, DirectX,
            // dedicated and total memory, each with the installed value before the asked one.
            Assert.Equal(Message("RequiredHorizontalResolution", "Product", 800u, 1024u) + Message("RequiredVerticalResolution", "Product", 600u, 768u) +
                Message("RequiredBitsPerPixel", "Product", 8u, 16u) + Message("RequiredDirectXVersion", "Product", "unknown", "9.0") +
                Message("RequiredDedicatedMemory", "Product", 128u, 256u) + Message("RequiredTotalMemory", "Product", 256u, 512u), small.GetResults(Form1.Level.Error));
            Assert.Equal(0, fair.GetResultCount(Form1.Level.Error));
            Assert.Equal(Message("RecommendedHorizontalResolution", "Product", 1280u, 1920u) + Message("RecommendedVerticalResolution", "Product", 1024u, 1080u) +
                Message("RecommendedBitsPerPixel", "Product", 24u, 32u) + Message("RecommendedDirectXVersion", "Product", "11.0", "11.1") +
                Message("RecommendedDedicatedMemory", "Product", 512u, 1024u) + Message("RecommendedTotalMemory", "Product", 1024u, 2048u), fair.GetResults(Form1.Level.Warning));
        }

        [Theory]
        [InlineData("11.1.9600", true)]
        [InlineData("9.0", false)]
        public void ABrowserOlderThanTheRequiredIsAnError(string strRequired, bool bTooOld)
        {
            Form1.App app = Helpers.App("<IEVersion Version='" + strRequired + "' />");
            computer.IE.dVersion = 11.0;
            computer.IE.strVersion = "11.0.0.0";

            app.Compare(computer);

            // The installed 11.0 is older than 11.1.9600, so that row gives the error; against 9.0
            // it passes.
            Assert.Equal(bTooOld ? Message("RequiredIE", "Product", strRequired, "11.0.0.0") : "", app.results.GetResults(Form1.Level.Error));
        }

        [Fact]
        public void TheReportHeadsEachSectionWithItsOwnKey()
        {
            Form1.Results results = new Form1.Results();
            results.AddResult("noted ", "Processor", Form1.Level.Info);

            // Every level gets a section with its heading, even though only Information has an
            // entry. Blocking, Errors, Warnings and Information take the keys BlockingIssuesFound,
            // ErrorsFound, WarningsFound and InformationFound.
            XElement report = results.ToXML(new XDocument(new XElement("Application"))).Root;

            Assert.Equal(new[] { "BlockingIssuesFound", "ErrorsFound", "WarningsFound", "InformationFound" }.Select(strings.GetString),
                new[] { "Blocking", "Errors", "Warnings", "Information" }.Select(section => report.Element(section).Attribute("Heading").Value));
            Assert.Equal("noted ", report.Element("Information").Element("Entry").Attribute("Value").Value);
        }
    }
}
