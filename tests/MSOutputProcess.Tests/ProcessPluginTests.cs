/*
 * Checks the output plug-in's parameter handling. A fresh copy holds the configured folders, the
 * default template with its seven print sections, and report format "1". Default parameters are
 * re-read from the template without touching the step's live copy. Under enhanced security, every
 * copy forces format "0" and the secured template, which includes a Signature section.
 */
using System.Collections;
using System.IO;
using Dralaren.GarmeNex.MSOutputProcess;
using Dralaren.GarmeNex.MSProcessBase;
using Xunit;

namespace MSOutputProcess.Tests
{
    /// <summary>
    /// Joining the shared settings collection keeps xUnit from running these tests in parallel with
    /// other tests in that collection, which change the same test settings.
    /// </summary>
    [Collection(SettingsCollection.Name)]
    public class ProcessPluginTests
    {
        // J9: the copy carries the settings' folders and the template's default sections.
        [Fact]
        public void ParameterCopyHoldsSettingsFoldersAndDefaultSections()
        {
            var plugin = new PEOutputProcessPlugin();
            var copy = (TransformParameters)plugin.GetTransformParametersCopy();

            Assert.Equal("Output/Reports", (string)copy["ReportFolder"]);
            Assert.Equal("Output/Spectra", (string)copy["ExportSpectraFolder"]);
            Assert.Equal("Output/Export", (string)copy["ExportResultFolder"]);
            Assert.Equal("Output/Export", (string)copy["ReadycheckExportResultFolder"]);
            // Only the file name is compared, because the template path's folder depends on where
            // the settings place templates.
            Assert.Equal("ProcessChainReport.xml", Path.GetFileName((string)copy["PrintReportTemplate"]));
            // The order here is the template's section order, so a change in the template's
            // ordering fails this assert.
            Assert.Equal(new[] { "StepHeader", "UserGraphOutput", "CompareBestHits", "SearchBestHits", "QuantResults", "QualitativeResults", "PeakTableResults" },
                ((ArrayList)copy["PrintSections"]).ToArray());
            // "1" is the plain default, unlike the "0" that enhanced security forces in the last
            // test.
            Assert.Equal("1", (string)copy["ReportFormat"]);
        }

        [Fact]
        public void DefaultParametersRereadTheTemplateSections()
        {
            var session = new Dralaren.GarmeNex.HostProgram.HostSession();
            var panel = new System.Windows.Forms.Panel();
            session.Plugin.Activate(panel);
            var display = (PEOutputSetupDisplay)panel.Controls[0];
            // Unticking select-all on the activated display empties PrintSections in the plug-in's
            // live parameters, and the next assert confirms this before the defaults are read.
            Display.Control<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(display, "ultraCheckIncludeAll").Checked = false;
            Assert.Empty((ArrayList)((TransformParameters)session.Plugin.GetTransformParametersCopy())["PrintSections"]);

            var defaults = (TransformParameters)session.Plugin.GetDefaultTransformParameters();

            // The defaults come back with all seven template sections even though the live copy's
            // list is now empty.
            Assert.Equal(7, ((ArrayList)defaults["PrintSections"]).Count);
            // Reading the defaults leaves the live copy as it was, so the defaults are a separate
            // set and not a reset.
            Assert.Empty((ArrayList)((TransformParameters)session.Plugin.GetTransformParametersCopy())["PrintSections"]);
        }

        [Fact]
        public void EnhancedSecurityForcesPdfAndKeepsEsOnlySections()
        {
            using (new TestSettings().Set("EnhancedSecurity", "true"))
            {
                var plugin = new PEOutputProcessPlugin();
                var copy = (TransformParameters)plugin.GetTransformParametersCopy();
                Assert.Equal("0", (string)copy["ReportFormat"]);
                Assert.Equal("ProcessChainReportES.xml", Path.GetFileName((string)copy["PrintReportTemplate"]));
                Assert.True(((ArrayList)copy["PrintSections"]).Contains("Signature"));

                // The edit goes only into this copy. The next copy still reads "0", so no copy can
                // switch an enhanced-security run away from PDF.
                copy["ReportFormat"] = "1";
                Assert.Equal("0", (string)((TransformParameters)plugin.GetTransformParametersCopy())["ReportFormat"]);
            }
        }
    }
}
