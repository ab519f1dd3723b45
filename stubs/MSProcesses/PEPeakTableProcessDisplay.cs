// Stand-in for the suite's MSProcesses assembly: the registry of peak-table displays that the
// report data source finds by reflection. A graph has a peak-table display when it has a
// peak-table process result.
using System.Windows.Forms;
using AxGSGRAPH32Lib;
using Dralaren.GarmeNex.MSInterfaces;

namespace Dralaren.GarmeNex.MSProcesses
{
    public class PEPeakTableProcessDisplay : IMSGsgraph32
    {
        private readonly AxGsgraph32 graph;

        private PEPeakTableProcessDisplay(string graphId)
        {
            graph = new AxGsgraph32 { Name = "Peak table " + graphId };
        }

        public object Gsgraph32 { get { return graph; } }

        /// <summary>Finds the graph among the host's plug-ins through the host that is running.</summary>
        public static IMSHost Host { get; set; }

        public static bool IsInstanceExistsByID(string graphId)
        {
            IMSGraphProcessResults results = Host == null ? null : Host.FindPlugin(graphId) as IMSGraphProcessResults;
            return results != null && results.ProcessResult("PeakTable") != null;
        }

        public static IMSGsgraph32 GetInstanceByGraphID(string graphId)
        {
            return IsInstanceExistsByID(graphId) ? new PEPeakTableProcessDisplay(graphId) : null;
        }
    }
}
