/*
 * Drives complete runs of the output step through a host session and checks the files they leave.
 * RunFolder builds each session with every output folder and the all-results file under a new
 * temporary directory. It lets a test override any parameter with name=value strings, lists a
 * subfolder's files in name order, and deletes the directory on dispose. The tests cover reloading
 * stored parameters, naming of reports and exports, numbering of repeated files, cutting long
 * paths, appending to the results file, stopping mid-run, the errors table, running exports on the
 * GUI context, and enhanced-security signing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Dralaren.GarmeNex.HostProgram;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSProcessBase;
using Xunit;

namespace MSOutputProcess.Tests
{
    /// <summary>A host session whose outputs go to a folder of the test's own.</summary>
    internal sealed class RunFolder : IDisposable
    {
        /// <summary>
        /// The Guid in "N" format is 32 hex digits without dashes, so each RunFolder gets a
        /// directory of its own.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "msout-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The name may include a slash to reach into a subfolder, as in "Reports/Sample 1_Spectrum
        /// A.rtf".
        /// </summary>
        public string this[string name] { get { return System.IO.Path.Combine(Path, name); } }

        public HostSession Session(params string[] values)
        {
            var session = new HostSession();
            var all = new Dictionary<string, string>
            {
                { "ReportFolder", this["Reports"] }, { "ExportSpectraFolder", this["Spectra"] },
                { "ExportResultFolder", this["Results"] }, { "ExportResultToFilePathname", this["all.csv"] },
                { "ReadycheckExportResultFolder", this["ReadyCheck"] }
            };
            // Each value is split at its first '='. For example, "ReportFolder=a=b" sets
            // ReportFolder to "a=b". A later value replaces an earlier one or a folder default. A
            // value with no '=' makes IndexOf return -1, and Substring then throws.
            foreach (string value in values)
                all[value.Substring(0, value.IndexOf('='))] = value.Substring(value.IndexOf('=') + 1);
            // The session's own stored rows are reloaded together with these overrides.
            session.Reload(session.StoredRows(), all);
            return session;
        }

        public string[] Files(string folder)
        {
            // A folder the run never created gives an empty array instead of an exception, so a
            // test can assert that nothing was written.
            return Directory.Exists(this[folder]) ? Directory.GetFiles(this[folder]).Select(System.IO.Path.GetFileName).OrderBy(f => f).ToArray() : new string[0];
        }

        public void Dispose()
        {
            // The recursive delete removes every subfolder. Files placed beside the folder, such
            // as the .blocker file, are outside it and must be deleted by their test.
            if (Directory.Exists(Path))
                Directory.Delete(Path, true);
        }
    }

    [Collection(SettingsCollection.Name)]
    public class RunTests
    {
        private static TransformParameters Parameters(HostSession session)
        {
            return (TransformParameters)session.Step.TransformParameters;
        }

        // J4: the stored rows reload into the same settings, lists included.
        [Fact]
        public void StoredParametersReloadWithEveryValue()
        {
            var first = new HostSession();
            Parameters(first)["SaveReport"] = true;
            Parameters(first)["PrintSections"] = new ArrayList { "StepHeader", "QuantResults" };
            Parameters(first)["ReportFolder"] = "Monthly";
            // The stored rows are the form in which a step's settings are saved and reloaded.
            DataTable rows = first.StoredRows();

            var second = new HostSession();
            // An empty override dictionary means every value comes from the rows.
            second.Reload(rows, new Dictionary<string, string>());

            foreach (Parameter p in Parameters(first))
                Assert.Equal(p.Value == null ? "" : p.Value.ToString(), Parameters(second)[p.Name].ToString());
            Assert.True((bool)Parameters(second)["SaveReport"]);
            Assert.Equal(new object[] { "StepHeader", "QuantResults" }, ((ArrayList)Parameters(second)["PrintSections"]).ToArray());
            // SelectedSpectrum was never set, yet it reloads as an empty list rather than null.
            Assert.Empty((ArrayList)Parameters(second)["SelectedSpectrum"]);
        }

        // J5: one run writes the report and every export of both samples.
        [Fact]
        public void RunWritesReportsAndExportsForEachSample()
        {
            using (var folder = new RunFolder())
            {
                // Report format 0 gives PDF, and spectra format 1 gives JCAMP-DX with the .dx
                // extension.
                var session = folder.Session("SaveReport=True", "ReportFormat=0", "ExportSpectra=True", "ExportSpectraFormat=1",
                    "ExportResultToFolder=True", "ExportResultToFile=True", "ReadyCheckExportResultToFolder=True");

                Assert.True(session.Run());

                // Report names join sample and spectrum. Spectra and result files are named by
                // spectrum alone.
                Assert.Equal(new[] { "Sample 1_Spectrum A.pdf", "Sample 1_Spectrum B.pdf" }, folder.Files("Reports"));
                Assert.StartsWith("%PDF", File.ReadAllText(folder["Reports/Sample 1_Spectrum A.pdf"]));
                Assert.Equal(new[] { "Spectrum A.dx", "Spectrum B.dx" }, folder.Files("Spectra"));
                Assert.Contains("##XYDATA=(X++(Y..Y))", File.ReadAllText(folder["Spectra/Spectrum B.dx"]));
                Assert.Equal(new[] { "Spectrum A_Result.csv", "Spectrum B_Result.csv" }, folder.Files("Results"));
                Assert.Contains("Polystyrene film", File.ReadAllText(folder["Results/Spectrum A_Result.csv"]));
                string all = File.ReadAllText(folder["all.csv"]);
                // The single all-results file holds rows for both spectra, each starting with the
                // spectrum name and table name.
                Assert.Contains("Spectrum A,QuantResults", all);
                Assert.Contains("Spectrum B,QuantResults", all);
                // Ready-check export writes one file per check type.
                Assert.Equal(new[] { "EnergyCheckResults.csv", "NoiseCheckResults.csv" }, folder.Files("ReadyCheck"));

                var recorded = session.RecordedFiles();
                // Each spectrum records its report path and result path, joined by ';'.
                Assert.Equal(folder["Reports/Sample 1_Spectrum B.pdf"] + ";" + folder["Results/Spectrum B_Result.csv"], recorded["Spectrum B"]);
                Assert.Equal(folder["Reports/Sample 1_Spectrum A.pdf"] + ";" + folder["Results/Spectrum A_Result.csv"], recorded["Spectrum A"]);
            }
        }

        [Fact]
        public void RtfReportsAndResultsWithoutAReportAreRecordedPerSample()
        {
            using (var folder = new RunFolder())
            {
                var session = folder.Session("SaveReport=True", "ReportFormat=1");
                Assert.True(session.Run());
                Assert.StartsWith("{\\rtf1", File.ReadAllText(folder["Reports/Sample 1_Spectrum A.rtf"]));

                // The results folder is given with a trailing '/'.
                session = folder.Session("ExportResultToFolder=True", "ExportResultFormat=1", "ExportResultFolder=" + folder["Results"] + "/");
                Assert.True(session.Run());
                // With no report, the report part is empty and the entry starts with ';'. The
                // recorded result path has no doubled slash, and format 1 gives .xls.
                Assert.Equal(";" + folder["Results/Spectrum B_Result.xls"], session.RecordedFiles()["Spectrum B"]);
            }
        }

        [Fact]
        public void ExistingFilesGetNumberedNamesUnlessOverwriteIsOn()
        {
            using (var folder = new RunFolder())
            {
                var session = folder.Session("SaveReport=True", "ExportSpectra=True", "ExportSpectraFormat=0", "ExportResultToFolder=True");
                Assert.True(session.Run());
                Assert.True(session.Run());
                // The second run finds the files already there and adds _1 before the extension.
                // For example, "Sample 1_Spectrum A.rtf" becomes "Sample 1_Spectrum A_1.rtf".
                Assert.Equal(new[] { "Sample 1_Spectrum A.rtf", "Sample 1_Spectrum A_1.rtf", "Sample 1_Spectrum B.rtf", "Sample 1_Spectrum B_1.rtf" }, folder.Files("Reports"));
                // Spectra format 0 files have no extension, so _1 goes at the end of the name.
                Assert.Equal(new[] { "Spectrum A", "Spectrum A_1", "Spectrum B", "Spectrum B_1" }, folder.Files("Spectra"));

                session = folder.Session("ExportSpectra=True", "ExportSpectraFormat=0", "OverwriteExportSpectra=True", "ExportResultToFolder=True", "OverwriteExportResults=True");
                Assert.True(session.Run());
                // With overwrite on, the third run rewrites existing files, so there are still
                // four spectra and four result files.
                Assert.Equal(4, folder.Files("Spectra").Length);
                Assert.Equal(new[] { "Spectrum A_Result.csv", "Spectrum A_Result_1.csv", "Spectrum B_Result.csv", "Spectrum B_Result_1.csv" }, folder.Files("Results"));
            }
        }

        [Fact]
        public void LongReportPathsAreCutTo240CharactersWithTheExtension()
        {
            using (var folder = new RunFolder())
            {
                // The folder adds 182 characters to the temporary path. With the report name
                // added, the plain path passes 240 characters even for the shortest temporary
                // path.
                string deep = folder[new string('d', 100) + "/" + new string('e', 80)];
                var session = folder.Session("SaveReport=True", "ReportFolder=" + deep);
                Assert.True(session.Run());
                string[] reports = Directory.GetFiles(deep).OrderBy(f => f).ToArray();
                // The name is cut so the full path is exactly 240 characters while keeping ".rtf".
                Assert.Equal(240, reports[0].Length);
                Assert.EndsWith(".rtf", reports[0]);
                // Both spectra's names are cut to the same text. The second one then collides and
                // is numbered _1, like an existing file.
                Assert.Equal(reports[0].Replace(".rtf", "_1.rtf"), reports[1]);
            }
        }

        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 1)]
        public void OneResultsFileIsAppendedToOrStartedAnew(bool append, int samplesInFile)
        {
            using (var folder = new RunFolder())
            {
                // The run goes over both samples. Only the append setting decides whether the
                // second writer keeps the first one's rows.
                var session = folder.Session("ExportResultToFile=True", "AppendResultToFile=" + append);
                Assert.True(session.Run());
                string[] lines = File.ReadAllLines(folder["all.csv"]);
                // The header line starting "Sample,Table" is written once in either case.
                Assert.Equal(1, lines.Count(l => l.StartsWith("Sample,Table")));
                // Without append, each sample starts the file anew, so only the last sample's rows
                // remain.
                Assert.Equal(samplesInFile, lines.Skip(1).Select(l => l.Split(',')[0]).Distinct().Count());
            }
        }

        // The macro callback saying stop, or the chain no longer processing, ends the run after a sample.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RunStopsWhenTheMacroSaysStopOrTheChainStops(bool macroStops)
        {
            using (var folder = new RunFolder())
            {
                var session = folder.Session("SaveReport=True", "ExportSpectra=True");
                // This callback runs after a sample. Either setting the event data to false or
                // clearing IsProcessing ends the run.
                session.Sample.MacroEventCallback = state =>
                {
                    if (macroStops) ((SynchEventArgs)state).Data = false;
                    else session.Chain.IsProcessing = false;
                };
                // Run returns false and only Spectrum A's report is on disk. No spectrum was
                // exported, so the spectra export of that first sample did not happen either.
                Assert.False(session.Run());
                Assert.Equal(new[] { "Sample 1_Spectrum A.rtf" }, folder.Files("Reports"));
                Assert.Empty(folder.Files("Spectra"));
            }
        }

        [Fact]
        public void FailuresFillTheErrorsTable()
        {
            using (var folder = new RunFolder())
            {
                // A file stands at the path the results file needs as its folder, so creating
                // all.csv under it fails.
                File.WriteAllText(folder.Path + ".blocker", "");
                try
                {
                    var session = folder.Session("ExportResultToFile=True", "ExportResultToFilePathname=" + folder.Path + ".blocker/all.csv");
                    Assert.False(session.Run());
                    DataTable errors = session.Step.ChainExecutionErrors;
                    // The failure gives two error rows. The first names step index 2 and step name
                    // "Output".
                    Assert.Equal(2, errors.Rows.Count);
                    Assert.Equal(2, errors.Rows[0]["StepIndex"]);
                    Assert.Equal("Output", errors.Rows[0]["StepName"]);

                    // A new session with the default pathname runs cleanly, and the errors table
                    // starts empty again.
                    session = folder.Session("ExportResultToFile=True");
                    Assert.True(session.Run());
                    Assert.Empty(session.Step.ChainExecutionErrors.Rows.Cast<DataRow>());
                }
                finally
                {
                    File.Delete(folder.Path + ".blocker");
                }
            }
        }

        /// <summary>
        /// Counts Send calls and runs each callback at once on the calling thread, so no message
        /// loop is needed.
        /// </summary>
        private sealed class CountingContext : SynchronizationContext
        {
            public int Sends;
            public override void Send(SendOrPostCallback d, object state) { Sends++; d(state); }
        }

        [Fact]
        public void TouchModeRunsTheExportsOnTheGuiContext()
        {
            using (var folder = new RunFolder())
            using (new TestSettings().Set("TouchExecution", "true"))
            {
                var session = folder.Session("ExportResultToFolder=True", "ExportResultToFile=True", "ReadyCheckExportResultToFolder=True");
                var gui = new CountingContext();
                session.Host.GuiContext = gui;
                Assert.True(session.Run());
                // Two sends for each of the three exports switched on.
                Assert.Equal(2 + 2 + 2, gui.Sends);
                Assert.Equal(2, folder.Files("Results").Length);
            }
        }

        // J8: under enhanced security the run is signed once and writes secured reports.
        [Fact]
        public void EnhancedSecuritySignsOnceAndWritesSecuredReports()
        {
            using (var folder = new RunFolder())
            using (new TestSettings().Set("EnhancedSecurity", "true"))
            {
                var session = folder.Session("SaveReport=True");
                Assert.True(session.Run());
                // The first run stores the signer and the sign time as parameters.
                Assert.Equal("analyst", (string)Parameters(session)["signerUserID"]);
                string signedAt = (string)Parameters(session)["signLocalTime"];
                // Secured reports use the .spdf extension, each with a .md5 file beside it.
                Assert.Equal(new[] { "Sample 1_Spectrum A.spdf", "Sample 1_Spectrum A.spdf.md5", "Sample 1_Spectrum B.spdf", "Sample 1_Spectrum B.spdf.md5" }, folder.Files("Reports"));

                Assert.True(session.Run());
                // The second run keeps the first sign time and still has one signerUserID
                // parameter. Signing happens only once and adds no duplicate parameter.
                Assert.Equal(signedAt, (string)Parameters(session)["signLocalTime"]);
                Assert.Equal(1, Parameters(session).Cast<Parameter>().Count(p => p.Name == "signerUserID"));
            }
        }

        [Fact]
        public void NoSignerCancelsTheRunAndAuditsIt()
        {
            // An empty SignerUserID leaves the run without a signer, and the audit log goes to a
            // file in the run folder.
            using (var folder = new RunFolder())
            using (new TestSettings().Set("EnhancedSecurity", "true").Set("SignerUserID", "").Set("AuditLog", folder["audit.log"]))
            {
                var session = folder.Session("SaveReport=True");
                Assert.False(session.Run());
                // The run is cancelled before any report is written, and the audit log records
                // TransformCancelled.
                Assert.Empty(folder.Files("Reports"));
                Assert.Contains("TransformCancelled", File.ReadAllText(folder["audit.log"]));
            }
        }
    }
}
