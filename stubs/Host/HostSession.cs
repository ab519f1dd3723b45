// Stand-in for the suite's host program (plain): the part that creates the Output process, its
// chain step and the sample, and runs the step; the window and --run use it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Dralaren.GarmeNex.Host;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSOutputProcess;
using Dralaren.GarmeNex.MSProcesses;
using Dralaren.GarmeNex.MSProcessBase;
using Dralaren.GarmeNex.Support;

namespace Dralaren.GarmeNex.HostProgram
{
    public class HostSession
    {
        /// <summary>The ready check runs as step 0 of the chain, the output as step 1.</summary>
        public const int ReadyCheckStep = 0;
        public const int OutputStep = 1;

        private readonly DataSet readyCheck;
        private int runs;

        public HostSession() : this(AppDomain.CurrentDomain.BaseDirectory) { }

        public HostSession(string folder)
        {
            Host = HostApplication.Load(Path.Combine(folder, "Samples"), out readyCheck);
            PEPeakTableProcessDisplay.Host = Host;
            Plugin = new PEOutputProcessPlugin();
            Plugin.Initialize(Host);
            Host.Register(Plugin);
            Sample = (SampleGraph)Host.ActivePlugin;
            Chain = new HostProcessChain(Host);
            Chain.AddSourceSpectra(OutputStep, Host.FindChildPlugins(Sample.ID).OfType<SampleGraph>());
            Step = new PEOutputTransformUI();
            Step.ProcessChain = Chain;
            Step.ChainTransformUI = Chain;
            Step.Initialize(Sample, "Output", Plugin, Chain.StepsSourceSpectra[OutputStep], Plugin.GetTransformParametersCopy());
            Chain.Steps[OutputStep] = Step;
        }

        public HostApplication Host { get; }
        public HostProcessChain Chain { get; }
        public PEOutputProcessPlugin Plugin { get; }
        public PEOutputTransformUI Step { get; }
        public SampleGraph Sample { get; }

        /// <summary>The step's parameters as the chain stores them.</summary>
        public DataTable StoredRows()
        {
            DataTable rows = new DataTable("ProcessStepParameters");
            rows.Columns.Add(ProcessStepParameterIDs.ProcessID, typeof(string));
            rows.Columns.Add(ProcessStepParameterIDs.Name, typeof(string));
            rows.Columns.Add(ProcessStepParameterIDs.Value, typeof(object));
            Step.GetChainParameters("Output", rows);
            return rows;
        }

        /// <summary>Replaces the named values of the stored rows (adding missing names) and reloads them.</summary>
        public void Reload(DataTable rows, IDictionary<string, string> values)
        {
            foreach (KeyValuePair<string, string> value in values)
            {
                DataRow row = rows.Select(ProcessStepParameterIDs.Name + " = '" + value.Key.Replace("'", "''") + "'").FirstOrDefault();
                if (row == null)
                    rows.Rows.Add("Output", value.Key, value.Value);
                else
                    row[ProcessStepParameterIDs.Value] = value.Value;
            }
            Step.Initialize(rows.Select());
        }

        /// <summary>Reporting mode: the sample and its spectra listed for selection.</summary>
        public void ShowReportControl(System.Windows.Forms.Panel panel)
        {
            ((TransformParameters)Step.TransformParameters)["ReportingOutput"] = "1";
            Step.ShowReportControl(panel);
        }

        /// <summary>Runs the output step once, with the ready-check results in the chain's cache.</summary>
        public bool Run()
        {
            Chain.RunningChainDataCache.Clear();
            Chain.RunningChainDataCache[ReadyCheckStep] = readyCheck.Copy();
            Chain.CurrentStepExecutionIndex = OutputStep;
            Chain.IsProcessing = true;
            List<NamedIDSet2C1I> processing = new List<NamedIDSet2C1I>(Chain.StepsSourceSpectra[OutputStep]);
            List<NamedIDSet2C1I> results = new List<NamedIDSet2C1I>();
            bool overwrite;
            try
            {
                return Step.RunTransformEx("Chain-1", "Run-" + (++runs), OutputStep, "Output run", ref processing, ref results, out overwrite, true);
            }
            finally
            {
                Chain.IsProcessing = false;
            }
        }

        /// <summary>The files the last run recorded per sample (sample id -> "report;results...").</summary>
        public Dictionary<string, string> RecordedFiles()
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            object entry;
            IMSFlowOutputProcessReportFileNames names = Chain.RunningChainDataCache.TryGetValue(OutputStep, out entry) ? entry as IMSFlowOutputProcessReportFileNames : null;
            if (names != null)
                foreach (KeyValuePair<string, object> name in names.GetOutputProcessReportFileNameDictionary())
                    if (name.Value is string && Host.FindPlugin(name.Key) != null)
                        files[Host.FindPlugin(name.Key).DisplayName] = (string)name.Value;
            return files;
        }
    }
}
