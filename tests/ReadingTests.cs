/*
 * Checks how the program reads its inputs: .NET requirements and versions, disk sizes, processor
 * totals, OS bit depth, the dxdiag files, logical disks, user strings and the critical summaries.
 * Each test builds the reader directly from a fragment, number, file or environment value and
 * checks the fields it fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using WinFormsTestApp;
using Xunit;

namespace WinFormsTestApp.Tests
{
    public class ReadingTests
    {
        /// <summary>
        /// ReleaseDWORD_Native wins over ReleaseDWORD when both are given, so 461814 gives way to
        /// 461808. A Version attribute becomes major × 10 + minor, so 3.5 is 35 and 4 is 40, though
        /// 4 alone is named 0.0.
        /// </summary>
        [Theory]
        [InlineData("<DOTNET ReleaseDWORD='461808' />", 461808u, "Later than 4.6.2")]
        [InlineData("<DOTNET ReleaseDWORD='461814' ReleaseDWORD_Native='461808' />", 461808u, "Later than 4.6.2")]
        [InlineData("<DOTNET Version='4' />", 40u, "0.0")]
        [InlineData("<DOTNET Version='3.5' />", 35u, "3.5")]
        public void AppReadsTheDotNetRequirement(string strElement, uint nRelease, string strName)
        {
            Form1.App app = Helpers.App(strElement);

            Assert.Equal(nRelease, app.RequiredDOTNET.dwReleaseDWORD_Actual);
            Assert.Equal(strName, app.RequiredDOTNET.strReleaseName);
        }

        [Fact]
        public void AppReadsHddSizesInGibAsBytes()
        {
            Form1.App app = Helpers.App("<HDD><Minimum Size='1.5' /><Recommended Size='x' /></HDD>");

            // 1.5 GiB is 1.5 × 1073741824 = 1610612736 bytes. The unreadable x gives 0, and with
            // no DOTNET element the requirement stays null.
            Assert.Equal(1610612736ul, app.RequiredHDD.nFreeSpace);
            Assert.Equal(0ul, app.RecommendedHDD.nFreeSpace);
            Assert.Null(Helpers.App().RequiredDOTNET);
        }

        /// <summary>
        /// Only the listed release numbers get a name. 394000, between 4.6 and 4.6.1, gets an empty
        /// name, while 528040, above the 4.6.2 number, is named Later than 4.6.2.
        /// </summary>
        [Theory]
        [InlineData(528040u, "Later than 4.6.2")]
        [InlineData(394806u, "4.6.2")]
        [InlineData(394254u, "4.6.1")]
        [InlineData(393295u, "4.6")]
        [InlineData(379893u, "4.5.2")]
        [InlineData(378675u, "4.5.1")]
        [InlineData(378389u, "4.5")]
        [InlineData(394000u, "")]
        public void ReleaseNumbersAreNamed(uint nRelease, string strName)
        {
            Assert.Equal(strName, new DOTNETVersion(nRelease).strReleaseName);
        }

        /// <summary>
        /// 4.0.30319 gives 4.0 and 40 from its first two parts; 4, with no minor part, gives 0.0
        /// and 0.
        /// </summary>
        [Theory]
        [InlineData("4.0.30319", "4.0", 40u)]
        [InlineData("2.0.50727.4927", "2.0", 20u)]
        [InlineData("4", "0.0", 0u)]
        public void VersionStringsGiveMajorAndMinor(string strVersion, string strName, uint nNumber)
        {
            DOTNETVersion version = new DOTNETVersion(strVersion);

            Assert.Equal(strName, version.strReleaseName);
            Assert.Equal(nNumber, version.dwReleaseDWORD_Actual);
        }

        [Fact]
        public void ProcessorTotalsStayTheSameOnEachReading()
        {
            // Reading the totals must not add to them, so two ToString calls on one object must
            // agree.
            ProcessorInfo processors = new ProcessorInfo();
            string strFirst = processors.ToString();

            Assert.Equal(strFirst, processors.ToString());
        }

        [Fact]
        public void A32BitProcessOn64BitWindowsRecordsA64BitOS()
        {
            // x86 together with PROCESSOR_ARCHITEW6432 set to AMD64 is what Windows gives a 32-bit
            // process on 64-bit Windows. The finally block restores the first variable and removes
            // the second, so later tests see the machine as it is.
            string strArchitecture = Environment.GetEnvironmentVariable("Processor_Architecture");
            Environment.SetEnvironmentVariable("Processor_Architecture", "x86");
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITEW6432", "AMD64");
            try
            {
                Assert.Equal("64 Bit", new OperatingSystem().strOSBitDepth);
            }
            finally
            {
                Environment.SetEnvironmentVariable("Processor_Architecture", strArchitecture);
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITEW6432", null);
            }
        }

        [Fact]
        public void DirectXReportGivesADisplayPerCard()
        {
            // A new GUID keeps both file names unique. The test writes dxdiag plus the GUID as
            // .xml and .txt in the temp folder, and InfoFromDirectX is given only the GUID to find
            // them.
            Guid guid = Guid.NewGuid();
            File.WriteAllText(Path.Combine(Path.GetTempPath(), "dxdiag" + guid + ".xml"), "<DxDiag><LogicalDisks /></DxDiag>");
            File.WriteAllLines(Path.Combine(Path.GetTempPath(), "dxdiag" + guid + ".txt"), new[] {
                "---------------", "Display Devices", "---------------",
                "  Card name: First Card", "  DDI Version: 12", "  Dedicated Memory: 2048 MB", "  Shared Memory: 1024 MB",
                "  Current Mode: 1920 x 1080 (32 bit) (60Hz)", "  Monitor Name: Wide Monitor", "",
                "  Card name: Second Card", "  Dedicated Memory: many MB", "  Current Mode: 800 x 600 (16 bit)", "",
                "-------------", "Sound Devices", "-------------" });

            InfoFromDirectX dx = new InfoFromDirectX(guid);
            List<Display> displays = dx.DisplayInfo();

            Assert.NotNull(dx.xdDirectX);
            Assert.Equal(2, displays.Count);
            // Cards come out in reverse order of the text, so the second card is first. Its many
            // MB reads as 0, and with no Monitor Name line its monitor is a dash.
            Assert.Equal("Second Card", displays[0].strAdapterName);
            Assert.Equal(0u, displays[0].nHorizontalResolution);
            Assert.Equal(0u, displays[0].nDedicatedMemory);
            Assert.Equal("-", displays[0].strMonitor);
            Display first = displays[1];
            Assert.Equal("First Card", first.strAdapterName);
            // The mode 1920 x 1080 (32 bit) (60Hz) gives the first four numbers. Total memory is
            // dedicated plus shared, 2048 + 1024 = 3072, and DDI Version 12 becomes the DirectX
            // version.
            Assert.Equal(new uint[] { 1920, 1080, 32, 60, 2048, 3072 }, new[] { first.nHorizontalResolution, first.nVerticalResolution, first.nBitsPerPixel, first.nRefreshRate, first.nDedicatedMemory, first.nTotalMemory });
            Assert.Equal("Wide Monitor", first.strMonitor);
            Assert.Equal("12", first.strDirectXVersion);
        }

        [Fact]
        public void HddReadsEachLogicalDisk()
        {
            HDD hdd = new HDD(XDocument.Parse("<DxDiag><LogicalDisks>" +
                "<LogicalDisk><DriveLetter>C:</DriveLetter><FreeSpace>5368709120</FreeSpace><MaxSpace>10737418240</MaxSpace><HardDriveIndex>1</HardDriveIndex></LogicalDisk>" +
                "<LogicalDisk><DriveLetter>D:</DriveLetter><FreeSpace>unknown</FreeSpace></LogicalDisk>" +
                "</LogicalDisks></DxDiag>"));

            Assert.Equal(2, hdd.LogicalDrives.Count);
            Assert.Equal("C:", hdd.LogicalDrives[0].strName);
            Assert.Equal(5368709120ul, hdd.LogicalDrives[0].nFreeSpace);
            Assert.Equal(10737418240ul, hdd.LogicalDrives[0].nMaxSpace);
            Assert.Equal(1u, hdd.LogicalDrives[0].nDriveIndex);
            // Unreadable free space and an absent MaxSpace both give 0; drive letter, sizes in
            // bytes and drive index come from each LogicalDisk.
            Assert.Equal(0ul, hdd.LogicalDrives[1].nFreeSpace);
            Assert.Equal(0ul, hdd.LogicalDrives[1].nMaxSpace);
        }

        [Fact]
        public void UserStringsFallBackForAMissingKey()
        {
            Form1.UserStrings strings = new Form1.UserStrings();

            // A missing key gives text containing the key and the Info level. The hyperthreading
            // note is Info and ValidOperatingSystems is Blocking.
            Assert.Contains("NoSuchKey", strings.GetString("NoSuchKey"));
            Assert.Equal(Form1.Level.Info, strings.GetLevel("NoSuchKey"));
            Assert.Equal(Form1.Level.Info, strings.GetLevel("RequiredProcessorCoresHyperthreading"));
            Assert.Equal(Form1.Level.Blocking, strings.GetLevel("ValidOperatingSystems"));
        }

        [Fact]
        public void CriticalResultsAreBlockingAndErrors()
        {
            Form1.Results results = new Form1.Results();
            results.AddResult("blocked ", "OS", Form1.Level.Blocking);
            results.AddResult("failed ", "Memory", Form1.Level.Error);
            results.AddResult("warned ", "HDD", Form1.Level.Warning);

            // Blocking texts then error texts are joined with no separator and counted, while
            // warnings are left out.
            Assert.Equal("blocked failed ", results.GetCriticalResults(out int nCount));
            Assert.Equal(2, nCount);
        }

        [Fact]
        public void DisplayCriticalResultsAreSuppressedWhileOneDisplayHasNone()
        {
            Form1.DisplayResults displays = new Form1.DisplayResults();
            displays.Display.Add(new Form1.DisplayResult("First\r\n", 0));
            displays.Display[0].AddResult("too small ", Form1.Level.Error, "First");

            Assert.Contains("too small ", displays.GetCriticalResults(out int nFailing));
            Assert.NotEqual(0, nFailing);

            displays.Display.Add(new Form1.DisplayResult("Second\r\n", 1));
            displays.Display[1].AddResult("low colour ", Form1.Level.Warning, "Second");

            // Once any display has no critical finding (here Second, with only a warning), the
            // display summary is empty with a count of 0.
            Assert.Equal("", displays.GetCriticalResults(out int nSuppressed));
            Assert.Equal(0, nSuppressed);
        }
    }
}
