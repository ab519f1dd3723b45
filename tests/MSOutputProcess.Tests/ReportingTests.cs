/*
 * Exercises the report data source and report runs of the output step. Source turns on
 * ReportingOutput, asks OutputSupport for the data source of one graph, and the tests read its
 * properties by reflection with Read, as the report engine does. Spectrum finds a plug-in ID by
 * display name, and Results reaches into a spectrum's Quant process result so a test can change
 * the data and read the source again. Run-based tests write through a RunFolder and inspect the
 * report files it holds.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dralaren.GarmeNex.Host;
using Dralaren.GarmeNex.HostProgram;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSProcessBase;
using Dralaren.GarmeNex.MSQuantProcess;
using Dralaren.GarmeNex.Support;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace MSOutputProcess.Tests
{
    [Collection(SettingsCollection.Name)]
    public class ReportingTests
    {
        /// <summary>
        /// A stored list setting, with the section names joined by '|'. Unlike the template's
        /// default list, it names the peak table by its details and graph-output sections.
        /// </summary>
        private const string AllSections = "PrintSections=StepHeader|UserGraphOutput|CompareBestHits|SearchBestHits|QuantResults|QualitativeResults|PeakTableDetails|PeakTableGraphOutput";

        /// <summary>The report data source of one graph, read as the report engine reads it.</summary>
        private static object Source(HostSession session, string graphId)
        {
            ((TransformParameters)session.Step.TransformParameters)["ReportingOutput"] = "1";
            // Only the named graph's data set is passed in, so the returned source describes that
            // one spectrum.
            return session.Step.OutputSupport(new List<NamedIDSet2C1I> { new NamedIDSet2C1I { dataSetId = graphId } }, false, session.Step, session.Chain);
        }

        private static T Read<T>(object source, string property)
        {
            // GetProperty gives null for an unknown name, so a misspelt property fails with a
            // NullReferenceException. The cast unboxes value-type properties.
            return (T)source.GetType().GetProperty(property).GetValue(source, null);
        }

        private static string Spectrum(HostSession session, string name)
        {
            // First throws when no plug-in has the name. When several share a name, it takes the
            // first in the host's plug-in list.
            return session.Host.Plugins.First(p => p.DisplayName == name).ID;
        }

        private static DataTable Results(HostSession session, string name, string table)
        {
            // The merge test edits rows of this table and then calls Source again, so it relies on
            // this being the same table the data source reads.
            return ((SampleGraph)session.Host.FindPlugin(Spectrum(session, name))).ProcessResult("Quant").Result.Tables[table];
        }

        // J6: the report button lists the sample and its spectra; only the ticked ones are reported.
        [Fact]
        public void ReportingModeReportsOnlyTheSelectedSpectra()
        {
            using (var folder = new RunFolder())
            {
                var session = folder.Session("SaveReport=True", AllSections);
                var panel = new Panel();
                session.ShowReportControl(panel);
                var display = (Dralaren.GarmeNex.MSOutputProcess.PEOutputSetupDisplay)panel.Controls[0];
                var tabs = Display.Control<UltraTabControl>(display, "ultraTabControl1");
                // In reporting mode the first two tabs, ready-check export and results export, are
                // hidden.
                Assert.False(tabs.Tabs[0].Visible);
                Assert.False(tabs.Tabs[1].Visible);
                // Column 1 of the spectrum-report table holds the display names, listed in chain
                // order.
                Assert.Equal(new[] { "Spectrum A", "Spectrum B" },
                    Display.Control<DataTable>(display, "tblSingleSpectrumReports").Rows.Cast<DataRow>().Select(r => (string)r[1]).ToArray());

                // Unticking this select-all box unticks both spectra. The run then writes only the
                // sample report, which is named after the sample alone: "Sample 1.rtf" and no
                // "Sample 1_Spectrum A.rtf".
                Display.Control<UltraCheckEditor>(display, "ultraCheckEditor9").Checked = false;
                Assert.True(session.Run());

                Assert.Equal(new[] { "Sample 1.rtf" }, folder.Files("Reports"));
            }
        }

        // Two spectra of the chain with one display name: each is kept or dropped on its own.
        [Fact]
        public void SpectraSharingADisplayNameAreSelectedOneByOne()
        {
            using (var folder = new RunFolder())
            {
                var session = folder.Session("SaveReport=True", "ReportingOutput=1", "SelectedSpectrum=Spectrum B");
                // The twin shares the display name "Spectrum A" and the sample of the chain's
                // first spectrum.
                var twin = new SampleGraph(session.Host, "twin-graph", "twin-set", "Spectrum A", session.Sample.ID);
                session.Host.Register(twin);
                // Adding the twin to the output step's source spectra makes the run meet it like
                // any other spectrum.
                session.Chain.StepsSourceSpectra[HostSession.OutputStep].Add(new NamedIDSet2C1I { dataSetId = twin.DataSetId, DisplayName = twin.DisplayName });
                Assert.True(session.Run());
                // Only Spectrum B was selected by name. The single report shows that neither
                // spectrum named "Spectrum A" was reported, and that the twin did not add a report
                // of its own.
                Assert.Equal(new[] { "Sample 1_Spectrum B.rtf" }, folder.Files("Reports"));
            }
        }

        // J7: the report of a spectrum holds its result tables, merged quant results and peak rows.
        [Fact]
        public void ReportHoldsTheSampleResults()
        {
            using (var folder = new RunFolder())
            {
                var session = folder.Session("SaveReport=True", AllSections);
                // The report control is shown before the run, as in the reporting-mode test.
                session.ShowReportControl(new Panel());
                Assert.True(session.Run());

                string report = File.ReadAllText(folder["Reports/Sample 1_Spectrum A.rtf"]);
                // The expected text covers a best-hit name, a merged quant column and a value, a
                // status word, a peak position, and the peak-table graph. That graph is named
                // "Peak table " plus the graph ID, as PEPeakTableProcessDisplay names it.
                foreach (string expected in new[] { "Polystyrene film", "Styrene-butadiene", "PropertyValue_Protein", "13.3", "Accepted", "1602.1", "Peak table " + Spectrum(session, "Spectrum A") })
                    Assert.Contains(expected, report);
            }
        }

        [Fact]
        public void QuantResultsAreMergedWithOneColumnPerDetailProperty()
        {
            var session = new HostSession();
            DataTable quant = Read<DataTable>(Source(session, Spectrum(session, "Spectrum B")), "QuantResults");

            // From column 12 on there is one column per detail property and kind. Protein has
            // value and RMS error; Fat has value and units.
            Assert.Equal(new[] { "PropertyValue_Protein", "PropertyRMSError_Protein", "PropertyValue_Fat", "PropertyUnits_Fat" },
                quant.Columns.Cast<DataColumn>().Skip(12).Select(c => c.ColumnName).ToArray());
            // Captions are friendly labels that differ from the column names.
            Assert.Equal("Sample", quant.Columns["SampleNameID"].Caption);
            Assert.Equal("RMS error", quant.Columns["PropertyRMSError_Protein"].Caption);
            // Row 0 carries only Protein values, 14.3 with RMS error 0.21, so its Fat columns are
            // DBNull, shown here as null.
            Assert.Equal(new object[] { "14.3", "0.21", null, null }, quant.Rows[0].ItemArray.Skip(12).Select(v => v is System.DBNull ? null : v).ToArray());
            Assert.Equal("24.1", quant.Rows[1]["PropertyValue_Fat"]);

            // Two quant results of one property share its column; the later row keeps its other values.
            foreach (DataRow detail in Results(session, "Spectrum B", "QuantDetails").Select("RowID = 2"))
                detail["Property"] = "Protein";
            // After the rename, row 1's values move into the Protein columns: value 24.1 and units
            // %, both taken from that row.
            quant = Read<DataTable>(Source(session, Spectrum(session, "Spectrum B")), "QuantResults");
            Assert.Equal(new object[] { "24.1", "%" }, new[] { quant.Rows[1]["PropertyValue_Protein"], quant.Rows[1]["PropertyUnits_Protein"] });
        }

        // The quant results may hold the algorithm as its enum value or as its number.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void VisibilityRulesDecideTheQuantLayoutRows(bool algorithmAsEnum)
        {
            var session = new HostSession();
            if (algorithmAsEnum)
            {
                DataTable results = Results(session, "Spectrum A", "QuantResults");
                // Adds an object column holding the enum, drops the integer column, and takes over
                // its name. The data source then meets the same column name with a different type.
                DataColumn algorithm = results.Columns.Add("Algorithm", typeof(object));
                foreach (DataRow row in results.Rows)
                    row[algorithm] = (QuantAlgorithmType)(int)row["MethodAlgorithm"];
                results.Columns.Remove("MethodAlgorithm");
                algorithm.ColumnName = "MethodAlgorithm";
            }
            DataTable layout = Read<DataTable>(Source(session, Spectrum(session, "Spectrum A")), "QuantColumns");

            // Layout rows are grouped by rowID. Q1 lists the RMS error where Q2 lists units, and
            // both cases of the theory must give these same rows.
            Assert.Equal(new[] { "SampleNameID", "MethodName", "PropertyValue", "PropertyRMSError" },
                layout.Select("rowID = 'Q1'").Select(r => (string)r["key"]).ToArray());
            Assert.Equal(new[] { "SampleNameID", "MethodName", "PropertyValue", "PropertyUnits" },
                layout.Select("rowID = 'Q2'").Select(r => (string)r["key"]).ToArray());
            Assert.True((bool)layout.Select("rowID = 'Q1' AND key = 'PropertyValue'")[0]["multiple"]);
        }

        [Fact]
        public void PeakDetailsGiveOneRowPerPeakAndAreaHeightRowsSortByNumber()
        {
            var session = new HostSession();
            object source = Source(session, Spectrum(session, "Spectrum A"));

            DataTable peaks = Read<DataTable>(source, "PeakTableDetails");
            // One row per peak, written as X|Y: 1602.1 at 0.81, then 1493.4 at 0.55.
            Assert.Equal(new[] { "1602.1|0.81", "1493.4|0.55" }, peaks.Rows.Cast<DataRow>().Select(r => r["X"] + "|" + r["Y"]).ToArray());
            DataTable areas = Read<DataTable>(source, "PeakAreaHeightDetails");
            // PeakName 2 sorts before 10, so the sort is numeric. Sorted as text, "10" would come
            // first.
            Assert.Equal(new object[] { 2, 10 }, areas.Rows.Cast<DataRow>().Select(r => r["PeakName"]).ToArray());
            // Every peak-table result row belongs to process "1".
            Assert.All(Read<DataTable>(source, "PeakTableResults").Rows.Cast<DataRow>(), r => Assert.Equal("1", r["ProcessID"]));
        }

        [Fact]
        public void AMissingProcessGivesNoTable()
        {
            var session = new HostSession();
            // A graph registered with no process results at all.
            var blank = new SampleGraph(session.Host, "blank-graph", "blank-set", "Blank", session.Sample.ID);
            session.Host.Register(blank);
            object source = Source(session, blank.ID);

            // Sections whose process is missing come back as null.
            Assert.Null(Read<DataTable>(source, "CompareBestHits"));
            Assert.Null(Read<DataTable>(source, "PeakTableResults"));
            Assert.Null(Read<DataTable>(source, "PeakTableDetails"));
            Assert.Null(Read<GraphOutput>(source, "PeakTableGraphOutput"));
            Assert.Null(Read<GraphOutput>(source, "QuantGraphOutput"));
            // The quant tables are still returned, but with no rows.
            Assert.Empty(Read<DataTable>(source, "QuantResults").Rows);
            Assert.Empty(Read<DataTable>(source, "QuantColumns").Rows);
        }

        // J8: the data source shows the signer's login id from the security login.
        [Fact]
        public void SignatureShowsTheSignerResolvedThroughTheSecurityLogin()
        {
            using (var folder = new RunFolder())
            using (new TestSettings().Set("EnhancedSecurity", "true"))
            {
                // The run happens first, so the data source has a signature to show.
                var session = folder.Session("SaveReport=True");
                Assert.True(session.Run());
                string signature = Read<string>(Source(session, Spectrum(session, "Spectrum A")), "Signature");
                // The signature text holds both the signer's login id and the approval word.
                Assert.Contains("analyst01", signature);
                Assert.Contains("Approved", signature);
            }
        }
    }
}
