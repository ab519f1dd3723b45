/*
 * Checks the setup display that the output plug-in shows. The tests cover its caption and tabs on
 * activation, and an edit writing its parameter while raising the settings-changed summary. They
 * also cover the template text reloading the section list, select-all toggling every section, and
 * Apply refusing a bad value with a message while selecting the tab that holds it. The rest covers
 * login permissions enabling report controls, stored format names mapping back to numbers, the
 * summary with nothing on, and the secured PDF as the only format under enhanced security.
 * Controls are reached by their private field names through Display.Control.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dralaren.GarmeNex.HostProgram;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSOutputProcess;
using Dralaren.GarmeNex.MSProcessBase;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace MSOutputProcess.Tests
{
    [Collection(SettingsCollection.Name)]
    public class SetupDisplayTests
    {
        // J1: the host's Output button activates the plug-in into its panel.
        [Fact]
        public void ActivationShowsTheCaptionedSetupDisplay()
        {
            var session = new HostSession();
            Assert.Equal("Output", session.Plugin.DisplayCaption);
            Assert.NotEmpty(session.Plugin.DisplayTooltip);
            Assert.NotNull(session.Plugin.LargeIcon);

            var panel = new Panel();
            session.Plugin.Activate(panel);

            // Activation puts exactly one control in the panel, and that control is the display
            // itself.
            var display = Assert.IsType<PEOutputSetupDisplay>(Assert.Single(panel.Controls.Cast<Control>()));
            var tabs = Display.Control<UltraTabControl>(display, "ultraTabControl1");
            Assert.Equal(new[] { "Ready Checks Export", "Results export", "Spectra export", "Report Template", "Report Options" },
                tabs.Tabs.Select(t => t.Text).ToArray());
            // Five tab texts and five pages, so every tab has its page.
            Assert.Equal(5, tabs.TabPages.Count);
        }

        // J2: an edit in the chain tab writes its parameter and raises the summary.
        [Fact]
        public void EditWritesItsParameterAndRaisesTheSummary()
        {
            var session = new HostSession();
            var display = Display.Of(session);
            var raised = new List<ProcessSettingsChangedEventArgs>();
            session.Step.ProcessSettingsChanged += (s, e) => raised.Add(e);

            var exportToFolder = Display.Control<UltraCheckEditor>(display, "ultraCheckEditor4");
            // Ticking the results export-to-folder box is the single edit that this test makes.
            exportToFolder.Checked = true;

            var parameters = (TransformParameters)session.Step.TransformParameters;
            Assert.True((bool)parameters["ExportResultToFolder"]);
            // Ticking the box also enables the folder text box that belongs to it.
            Assert.True(Display.Control<UltraTextEditor>(display, "ultraTextEditor3").Enabled);
            // Exactly one event is raised, and its summary names the newly enabled export.
            Assert.Contains("Export results to folder", Assert.Single(raised).ParametersSummary);
            Assert.Equal(raised[0].ParametersSummary, session.Step.ParametersSummary);
        }

        [Fact]
        public void TemplateTextReloadsTheSectionsAndSelectAllTicksThem()
        {
            var session = new HostSession();
            var display = Display.Of(session);
            // Turned off before the edits below, which the test expects to change the sections and
            // parameters.
            display.Initializing = false;
            var sections = Display.Control<DataTable>(display, "tblSections");
            var parameters = (TransformParameters)session.Step.TransformParameters;

            Display.Control<UltraTextEditor>(display, "ultraTextEditor1").Text = "ProcessChainReportES.xml";
            // The secured template gives four sections, with captions in column 1 of tblSections.
            Assert.Equal(new[] { "Output step", "Spectrum", "Quant results", "Peak table" }, sections.Rows.Cast<DataRow>().Select(r => (string)r[1]).ToArray());

            var selectAll = Display.Control<UltraCheckEditor>(display, "ultraCheckIncludeAll");
            selectAll.Checked = false;
            // Unticking select-all empties PrintSections and clears the tick in column 0 of every
            // row.
            Assert.Empty((ArrayList)parameters["PrintSections"]);
            Assert.All(sections.Rows.Cast<DataRow>(), r => Assert.False((bool)r[0]));
            selectAll.Checked = true;
            // Ticking it again brings back all four sections of this template.
            Assert.Equal(4, ((ArrayList)parameters["PrintSections"]).Count);
        }

        // J3: Apply refuses a bad setting on its tab with a message, and passes good settings.
        [Theory]
        [InlineData(3, "Template filename:", "SaveReport=True", "PrintReportTemplate=Missing.xml")]
        [InlineData(4, "Folder for reports:", "SaveReport=True", "ReportFolder=reports.txt")]
        [InlineData(1, "Folder for export results:", "ExportResultToFolder=True", "ExportResultFolder=results.csv")]
        [InlineData(1, "Filename:", "ExportResultToFile=True", "ExportResultToFilePathname=all.txt")]
        [InlineData(3, "Logo file:", "SaveReport=True", "PrintReportLogo=Templates/nologo.bmp")]
        public void ApplyRefusesABadSettingOnItsTab(int tab, string caption, params string[] values)
        {
            var session = new HostSession();
            // Each value is split at every '=' and only parts 0 and 1 are kept, so a value
            // containing '=' would be cut short.
            session.Reload(session.StoredRows(), values.ToDictionary(v => v.Split('=')[0], v => v.Split('=')[1]));
            var tabs = Display.Control<UltraTabControl>(Display.Of(session), "ultraTabControl1");

            using (var closer = new MessageBoxCloser())
            {
                // Apply returns false and shows exactly one message, whose caption names the bad
                // field.
                Assert.False(session.Step.ApplyChainSetup());
                Assert.Equal(new[] { caption }, closer.Captions.ToArray());
            }
            // The tab holding that field is selected: 3 for the template and logo, 4 for the
            // report folder, and 1 for results.
            Assert.Same(tabs.Tabs[tab], tabs.SelectedTab);
        }

        [Fact]
        public void ApplyPassesGoodSettings()
        {
            var session = new HostSession();
            session.Reload(session.StoredRows(), new Dictionary<string, string>
            {
                { "SaveReport", "True" }, { "ExportResultToFolder", "True" }, { "ExportResultToFile", "True" },
                { "ExportResultToFilePathname", "all.csv" }, { "ExportSpectra", "True" }, { "ReadyCheckExportResultToFolder", "True" }
            });
            using (var closer = new MessageBoxCloser())
            {
                // With every output on and a pathname ending .csv, Apply passes without any
                // message.
                Assert.True(session.Step.ApplyChainSetup());
                Assert.Empty(closer.Captions);
            }
        }

        // The login's permissions gate the report options: EditMethod the template panel and the save,
        // print and e-mail boxes; EditPrintSubset the spectra grids and their select-all.
        [Theory]
        [InlineData("EditPrintSubset", false, true)]
        [InlineData("EditMethod", true, false)]
        public void PermissionsGateTheReportOptions(string granted, bool editMethod, bool editPrintSubset)
        {
            // Each case grants only one permission, so each group of controls is seen both enabled
            // and disabled across the two cases.
            using (new TestSettings().Set("GrantedPermissions", granted))
            {
                var session = new HostSession();
                // SaveReport is on, so the report controls are gated only by permission.
                session.Reload(session.StoredRows(), new Dictionary<string, string> { { "SaveReport", "True" } });
                var display = Display.Of(session);
                foreach (string name in new[] { "panel1", "ultraCheckEditor1", "ultraCheckEditor2", "ultraCheckEmail" })
                    Assert.Equal(editMethod, Display.Control<Control>(display, name).Enabled);
                foreach (string name in new[] { "ultraGridSpectra", "ultraCheckEditor9", "ultraGridMultipleSpectra" })
                    Assert.Equal(editPrintSubset, Display.Control<Control>(display, name).Enabled);
            }
        }

        // Stored format names, in any form, come back as their numbers.
        [Theory]
        [InlineData("ExportSpectraFormat", "JCAMP-DX", "1")]
        [InlineData("ExportSpectraFormat", "ASCII", "4")]
        [InlineData("ExportSpectraFormat", "unknown", "3")]
        [InlineData("ExportResultFormat", "XLS", "1")]
        [InlineData("ReportFormat", "PDF", "0")]
        public void FormatNamesAreMappedBackToNumbers(string name, string stored, string number)
        {
            var session = new HostSession();
            session.Reload(session.StoredRows(), new Dictionary<string, string> { { name, stored } });
            // A name that is not recognised falls back to "3" for spectra, as "unknown" shows.
            Assert.Equal(number, (string)((TransformParameters)session.Step.TransformParameters)[name]);
        }

        [Fact]
        public void SummaryWithNothingSwitchedOnIsTheNoneText()
        {
            // A new session has every output switched off.
            Assert.Equal("No output", new HostSession().Step.ParametersSummary);
        }

        [Fact]
        public void EnhancedSecurityOffersTheSecuredPdfOnly()
        {
            using (new TestSettings().Set("EnhancedSecurity", "true"))
            {
                var combo = Display.Control<ComboBox>(Display.Of(new HostSession()), "comboBox1");
                // comboBox1 offers the report formats, and under enhanced security "Secured PDF"
                // is its only item.
                Assert.Equal(new object[] { "Secured PDF" }, combo.Items.Cast<object>().ToArray());
            }
        }
    }
}
