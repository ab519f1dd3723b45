// Stand-in for the host program's part (plain: it does the host's part and no more): the host
// with its plug-ins, the sample graphs with their points and process results, the data storage
// plug-in and the process chain that runs the output step. Read from the host's Samples/ folder.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.Support;

namespace Dralaren.GarmeNex.Host
{
    public class HostApplication : IMSHost, IMSHostPanels, IMSSynch
    {
        private readonly List<IMSPlugin> plugins = new List<IMSPlugin>();
        private string activeID = string.Empty;

        public HostApplication()
        {
            GuiContext = SynchronizationContext.Current ?? new SynchronizationContext();
        }

        public SynchronizationContext GuiContext { get; set; }
        public Control TopPanel { get; set; }

        /// <summary>Raised by FireSynch (the setup display's report-button state among others).</summary>
        public event EventHandler<SynchEventArgs> Synch;

        public void Register(IMSPlugin plugin) { plugins.Add(plugin); }
        public IEnumerable<IMSPlugin> Plugins { get { return plugins; } }

        public IMSPlugin FindPlugin(string id) { return plugins.FirstOrDefault(p => p.ID == id); }
        public IMSPlugin ActivePlugin { get { return FindPlugin(activeID); } }
        public void ToActivePlugin(string id) { activeID = id; }
        public List<IMSPlugin> FindChildPlugins(string parentId) { return plugins.Where(p => p.ParentID == parentId).ToList(); }

        public SampleGraph FindGraphByDataSet(string dataSetId)
        {
            return plugins.OfType<SampleGraph>().FirstOrDefault(g => g.DataSetId == dataSetId);
        }

        public void FireSynch(object sender, SynchEventArgs e) { Synch?.Invoke(sender, e); }

        /// <summary>Loads Samples/Sample.xml: the sample, its spectra, their points and process results,
        /// and the data storage's quant visibility rules.</summary>
        public static HostApplication Load(string samplesFolder, out DataSet readyCheck)
        {
            HostApplication host = new HostApplication();
            DataSet data = new DataSet();
            data.ReadXml(Path.Combine(samplesFolder, "Sample.xml"));
            host.Register(new DataStorage(host, data.Tables["QuantVisibility"]));
            foreach (DataRow g in data.Tables["Graphs"].Rows)
            {
                SampleGraph graph = new SampleGraph(host, (string)g["ID"], (string)g["DataSetId"], (string)g["DisplayName"], (string)g["ParentID"]);
                foreach (DataRow p in data.Tables["Points"].Select("GraphID = '" + graph.ID + "'", "X"))
                    graph.Points.Add(new KeyValuePair<double, double>((double)p["X"], (double)p["Y"]));
                foreach (DataRow r in data.Tables["ProcessTables"].Rows)
                {
                    DataTable source = data.Tables[(string)r["TableName"]];
                    DataRow[] rows = source.Select("GraphID = '" + graph.ID + "'");
                    if (rows.Length == 0)
                        continue;
                    DataTable table = source.Clone();
                    foreach (DataRow row in rows)
                        table.ImportRow(row);
                    graph.Result((string)r["Process"]).Result.Tables.Add(table);
                }
                foreach (DataRow c in data.Tables["ColumnCaptions"].Rows)
                    graph.Result((string)c["Process"]).SummaryReportColumnCaptionBases[(string)c["Column"]] = (string)c["Caption"];
                host.Register(graph);
            }
            host.ToActivePlugin(host.Plugins.OfType<SampleGraph>().First(g => g.ParentID.Length == 0).ID);
            readyCheck = new DataSet();
            readyCheck.ReadXml(Path.Combine(samplesFolder, "ReadyCheck.xml"));
            return host;
        }
    }

    public class ProcessResult : IMSProcessResult
    {
        public DataSet Result { get; } = new DataSet();
        public Dictionary<string, string> SummaryReportColumnCaptionBases { get; } = new Dictionary<string, string>();
    }

    /// <summary>A sample or one of its spectra: a graph with points and process results.</summary>
    public class SampleGraph : IMSPlugin, IMSGraph, IMSGraphProcessResults, IMSCallback
    {
        private readonly Dictionary<string, ProcessResult> results = new Dictionary<string, ProcessResult>();

        public SampleGraph(IMSHost host, string id, string dataSetId, string displayName, string parentId)
        {
            HostApplication = host;
            ID = id;
            DataSetId = dataSetId;
            DisplayName = displayName;
            ParentID = parentId;
        }

        public string ID { get; }
        public string DataSetId { get; }
        public string DisplayName { get; }
        public string ParentID { get; }
        public IMSHost HostApplication { get; }
        public List<KeyValuePair<double, double>> Points { get; } = new List<KeyValuePair<double, double>>();
        public IEnumerable<string> Processes { get { return results.Keys; } }

        /// <summary>Set by the host: it sets the event data to false to stop a run.</summary>
        public SendOrPostCallback MacroEventCallback { get; set; }

        internal ProcessResult Result(string process)
        {
            ProcessResult result;
            if (!results.TryGetValue(process, out result))
                results[process] = result = new ProcessResult();
            return result;
        }

        public IMSProcessResult ProcessResult(string name)
        {
            ProcessResult result;
            return results.TryGetValue(name, out result) ? result : null;
        }

        /// <summary>The spectrum graph, or the graph of a process ("Process:Quant") that has run.</summary>
        public object LoadGraphOutput(string name, int width, int height, int renderObjectType)
        {
            if (name == "SpectrumGraph")
                return new GraphOutput(DisplayName, width, height);
            string process = name.StartsWith("Process:") ? name.Substring("Process:".Length) : name;
            return results.ContainsKey(process) ? new GraphOutput(DisplayName + " " + process, width, height) : null;
        }
    }

    public class DataStorage : IMSPlugin, IMSDataStorage
    {
        public const string StorageID = "59e77e29-f9e9-11da-99d7-00142250015e";
        private readonly DataTable quantVisibility;

        public DataStorage(IMSHost host, DataTable quantVisibility)
        {
            HostApplication = host;
            this.quantVisibility = quantVisibility;
        }

        public string ID { get { return StorageID; } }
        public string DisplayName { get { return "Data storage"; } }
        public string ParentID { get { return null; } }
        public IMSHost HostApplication { get; }
        public HashSet<Guid> Locked { get; } = new HashSet<Guid>();

        public DataTable GetDataTable(string name)
        {
            return name == MSQuantProcess.QuantsIDs.QuantVisibilityTable ? quantVisibility : null;
        }

        public void SetLockFlag(Guid datasetId, bool locked)
        {
            if (locked) Locked.Add(datasetId); else Locked.Remove(datasetId);
        }
    }

    /// <summary>The process chain: its steps, their source spectra and the running chain's cache.</summary>
    public class HostProcessChain : IMSProcessChain, IMSRunningProcessChainSupport, IMSChainTransformUIOutputSupport
    {
        private readonly HostApplication host;

        public HostProcessChain(HostApplication host)
        {
            this.host = host;
            ProcessChain = this;
        }

        /// <summary>The chain's steps by execution index.</summary>
        public Dictionary<int, IMSTransformUI> Steps { get; } = new Dictionary<int, IMSTransformUI>();
        public Dictionary<int, List<NamedIDSet2C1I>> StepsSourceSpectra { get; } = new Dictionary<int, List<NamedIDSet2C1I>>();
        public Dictionary<int, object> RunningChainDataCache { get; } = new Dictionary<int, object>();
        public int CurrentStepExecutionIndex { get; set; }
        public IMSProcessChain ProcessChain { get; set; }
        public bool IsProcessing { get; set; }

        /// <summary>The chain's own settings do not change here: the steps raise their own event.</summary>
        public void FireProcessSettingsChanged(object sender, ProcessSettingsChangedEventArgs e) { }

        /// <summary>The source spectra of a step: the spectra of the sample.</summary>
        public void AddSourceSpectra(int stepIndex, IEnumerable<SampleGraph> graphs)
        {
            StepsSourceSpectra[stepIndex] = graphs.Select(g => new NamedIDSet2C1I { dataSetId = g.DataSetId, DisplayName = g.DisplayName }).ToList();
        }

        public IMSChainTransformUIOutputSupport ChainTransformUI { get { return this; } }
        public IMSTransformUI ChainStepTransformUI(int stepIndex)
        {
            IMSTransformUI step;
            return Steps.TryGetValue(stepIndex, out step) ? step : null;
        }

        public IMSOutputSupport OutputSupport(List<NamedIDSet2C1I> spectra, bool topLevelGraph, IMSTransformUI process, IMSTransformUI chain)
        {
            IMSTransformUIOutputSupport step = ChainStepTransformUI(CurrentStepExecutionIndex) as IMSTransformUIOutputSupport;
            return step == null ? null : step.OutputSupport(spectra, topLevelGraph, process, chain);
        }

        public string LatestStepSpectrumDisplayName(string spectrumID)
        {
            SampleGraph graph = host.FindGraphByDataSet(spectrumID);
            return graph == null ? string.Empty : graph.DisplayName;
        }

        public string GUISpectrumID(NamedIDSet2C1I spectrum)
        {
            SampleGraph graph = host.FindGraphByDataSet(spectrum.dataSetId);
            return graph == null ? string.Empty : graph.ID;
        }

        /// <summary>The graph of the first spectrum (a graph's own id is taken too); with topLevelGraph its sample.</summary>
        public IMSGraph GraphPlugin(List<NamedIDSet2C1I> spectra, bool topLevelGraph)
        {
            string id = spectra[0].dataSetId;
            SampleGraph graph = host.FindGraphByDataSet(id) ?? host.FindPlugin(id) as SampleGraph;
            if (graph != null && topLevelGraph && graph.ParentID.Length > 0)
                graph = host.FindPlugin(graph.ParentID) as SampleGraph ?? graph;
            return graph;
        }
    }
}
