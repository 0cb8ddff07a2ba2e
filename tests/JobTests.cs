/*
 * Drives the main window as a user would. Each test gets a freshly shown Form1, finds controls by
 * name, sets combo boxes or clicks menu items, and reads the text boxes, the saved XML report and
 * its rendered HTML. Afterwards every open window is closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Xsl;
using WinFormsTestApp;
using Xunit;

namespace WinFormsTestApp.Tests
{
    /// <summary>
    /// The program's jobs, through Form1 as Program starts it, on the stand-ins of stubs/.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// The window is shown in the constructor and tests read its boxes straight away, so they
        /// rely on showing it to run the analysis.
        /// </summary>
        private readonly Form1 form = new Form1();

        public JobTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            // OpenForms is copied first because closing a form removes it from that collection,
            // which would break enumerating it directly. This also closes any about box a test
            // left open.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Close();
            }
        }

        private T Find<T>(string strName) where T : Control
        {
            // Searches all nested controls; Single throws when the name is missing or used twice,
            // which fails the test at once.
            return (T)form.Controls.Find(strName, true).Single();
        }

        private void ClickMenu(string strName)
        {
            // Looks only at each top menu and its direct drop-down items, so an item in a deeper
            // submenu would not be found.
            Find<MenuStrip>("menuStrip1").Items.Cast<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>().Concat(new[] { menu }))
                .Single(item => item.Name == strName).PerformClick();
        }

        [Fact]
        public void StartFillsTheWindowFromThisComputerAndTheRequirements()
        {
            // The test command's temp folder has a space, which dxdiag's report paths must keep.
            Assert.Contains(" ", Path.GetTempPath());
            Assert.StartsWith("Number of Processors: ", Find<TextBox>("ProcessorData").Text);
            Assert.Contains("Processor Number 1", Find<TextBox>("ProcessorData").Text);
            Assert.Equal(new[] { "2025", "2022" }, Find<ComboBox>("Year").Items.Cast<string>());
            Assert.Equal(new[] { "Studio (64 Bit)", "Viewer (Any CPU)" }, Find<ComboBox>("ProductList").Items.Cast<string>());
            Assert.Equal("Studio (64 Bit)", Find<ComboBox>("ProductList").SelectedItem);
            Assert.Equal(4, Find<ComboBox>("ReportingLevel").Items.Count);
        }

        [Fact]
        public void ChoosingAProductAnalysesItAndSavesTheReport()
        {
            // The report is named by product, year and bit depth in the temp folder. It is deleted
            // first, so loading it proves this selection wrote it.
            string strReport = Path.Combine(Path.GetTempPath(), "Viewer_2025_Any CPU.xml");
            File.Delete(strReport);

            // Setting the index alone runs the analysis and saves the report; no button is
            // pressed.
            Find<ComboBox>("ProductList").SelectedIndex = 1;

            Assert.Contains("Viewer does not support this operating system", Find<TextBox>("tbCriticalIssues").Text);
            Assert.Contains("Blocking issues for Viewer", Find<TextBox>("AnalysisResults").Text);
            Assert.Contains("X screen", Find<TextBox>("DisplayAnalysis").Text);
            XDocument report = XDocument.Load(strReport);
            Assert.Equal("Viewer", report.Root.Attribute("Name").Value);
            // The subsystem name carries a trailing space: OS followed by a space.
            Assert.Contains(report.Root.Element("Blocking").Elements("Entry"), entry => entry.Attribute("Subsystem").Value == "OS ");
            Assert.NotEmpty(report.Root.Elements("Display"));

            XslCompiledTransform render = new XslCompiledTransform();
            render.Load(Path.Combine(Path.GetTempPath(), "Render.xsl"));
            StringWriter html = new StringWriter();
            render.Transform(strReport, null, html);
            Assert.Contains("<h2>Blocking issues</h2>", html.ToString());
            Assert.Contains("Viewer does not support this operating system", html.ToString());
        }

        [Fact]
        public void ALowerReportingLevelShowsFewerSections()
        {
            ComboBox level = Find<ComboBox>("ReportingLevel");
            string strAll = Find<TextBox>("AnalysisResults").Text;

            level.SelectedIndex = 0;

            // Each section's heading names the product.
            string strBlocking = Find<TextBox>("AnalysisResults").Text;
            // Split gives one more piece than there are headings, so Skip(1) counts them: one
            // heading at level 0, four with all levels.
            Assert.Single(strBlocking.Split(new[] { " for Studio" }, StringSplitOptions.None).Skip(1));
            Assert.Equal(4, strAll.Split(new[] { " for Studio" }, StringSplitOptions.None).Skip(1).Count());
        }

        [Fact]
        public void TheFileMenuSwitchesBetweenRenderedAndSimpleOutput()
        {
            ClickMenu("useSimpleOutputToolStripMenuItem");

            Assert.False(Find<WebBrowser>("browser").Visible);
            Assert.True(Find<ComboBox>("ReportingLevel").Visible);

            ClickMenu("useRenderedOutputToolStripMenuItem");

            Assert.True(Find<WebBrowser>("browser").Visible);
            Assert.False(Find<ComboBox>("ReportingLevel").Visible);
        }

        [Fact]
        public void AboutOpensTheAboutBoxAndExitClosesTheWindow()
        {
            ClickMenu("aboutToolStripMenuItem");

            AboutBox1 about = Application.OpenForms.OfType<AboutBox1>().Single();
            Assert.Equal("About System Requirements Analysis", about.Text);
            ((Button)about.Controls.Find("okButton", true).Single()).PerformClick();
            Assert.Empty(Application.OpenForms.OfType<AboutBox1>());

            ClickMenu("exitToolStripMenuItem");

            // Exit disposes the window rather than only hiding it.
            Assert.True(form.IsDisposed);
        }
    }
}
