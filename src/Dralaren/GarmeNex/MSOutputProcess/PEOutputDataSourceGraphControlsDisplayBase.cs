/*
 * Supplies the graph images for an output step by asking other components for them rather than
 * drawing them itself. Most graph properties pass a fixed process name to the parent plugin's
 * IMSGraphProcessResults.LoadGraphOutput. The peak table graph is instead found through static
 * calls, made by reflection, on a display class loaded by its assembly-qualified name, and is then
 * rendered by MakeGraphOutput. Each property yields null when its source gives nothing usable. The
 * parent, width, height and renderObjectType values come from the base classes and are passed on
 * unchanged.
 */
using System;
using System.Collections.Generic;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.Support;
using PEDATASERVERLib;
using AxPEDATASERVERLib;
using System.Windows.Forms;
using System.Reflection;

namespace Dralaren.GarmeNex.MSOutputProcess
{
    /// <summary>
    /// Replaces the base class's stored user graph with graphs fetched on demand at the data
    /// source's current size and render type.
    /// </summary>
    class PEOutputDataSourceGraphControlsDisplayBase : PEOutputDataSourceOutput
    {
        public PEOutputDataSourceGraphControlsDisplayBase()
        {
        }

        public PEOutputDataSourceGraphControlsDisplayBase(IMSHost host, IMSGraph parent, List<NamedIDSet2C1I> spectra, 
            IMSTransformUI processTransformUI, IMSTransformUI chainTransformUI, string signerLoginID, 
            string signReason, string signComment, string signLocalTime, string signAuditPoint)
            : base(host, processTransformUI, chainTransformUI, parent, spectra, signerLoginID, signReason, signComment,
            signLocalTime, signAuditPoint)
        { }


        /// <summary>
        /// The dataset is marshalled as a COM interface and both numbers as 8-byte doubles.
        /// SetLastError keeps the native error code, so Marshal.GetLastWin32Error can read it after
        /// a call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("peftmathu.dll", EntryPoint = "DataSetY", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]

        internal static extern int DataSetY(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                PEDATASERVERLib.IDSet2C1I pUnkSrc,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
                double xValue,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
                out double yValue);


        public override GraphOutput UserGraphOutput
        {
            get
            {
                // Unlike PEOutputDataSourceOutput, which returns its stored GraphOutput, this asks
                // the parent plugin to render the spectrum graph now.
                return LoadGraphOutput("SpectrumGraph");
            }
        }

        public override GraphOutput CompareGraphOutput
        {
            get
            {
                return LoadGraphOutput("Process:Compare");
            }
        }

        public override GraphOutput SearchGraphOutput
        {
            get
            {
                return LoadGraphOutput("Process:Search");
            }
        }

        public override Dralaren.GarmeNex.Support.GraphOutput PeakTableGraphOutput
        {
            get
            {
                // Because the name is assembly-qualified, Type.GetType searches the MSProcesses
                // assembly for the type. This property reaches the display class only through
                // reflection.
                const string PeakTableProcessDisplayClass = "Dralaren.GarmeNex.MSProcesses.PEPeakTableProcessDisplay, MSProcesses";
                GraphOutput graphOutput = null;
                // Both static calls take the parent plugin's ID as their only argument, so the
                // peak table display is looked up per graph.
                object [] classParms = new object[]{(parent as IMSPlugin).ID};
                BindingFlags flagsCallStat = BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod;
                
                      Type type = Type.GetType(PeakTableProcessDisplayClass);
                      // The display is only looked up, never created. When none exists for this
                      // graph, the property returns null.
                      bool isInstanceExists2 = (bool)(type.InvokeMember("IsInstanceExistsByID", flagsCallStat, null, null, classParms));
                      if(isInstanceExists2)
                      {
                          IMSGsgraph32 instance2 = (type.InvokeMember("GetInstanceByGraphID", flagsCallStat, 
                              null, null, classParms)) as IMSGsgraph32;
                          // The display hands over its chart control, and MakeGraphOutput renders
                          // that control at the data source's width, height and render type.
                          AxGSGRAPH32Lib.AxGsgraph32 axGraph = instance2.Gsgraph32 as AxGSGRAPH32Lib.AxGsgraph32;
                          graphOutput = MakeGraphOutput(axGraph, width, height, renderObjectType);
                      }
                 return graphOutput;

            }
        }

        public override GraphOutput QuantGraphOutput
        {
            get
            {
                return LoadGraphOutput("Process:Quant");
            }
        }
          
        public override GraphOutput QualitativeGraphOutput
        {
            get
            {
                return LoadGraphOutput("Process:Qualitative");
            }
        }

        /// <summary>
        /// Returns null when the parent does not implement IMSGraphProcessResults or when its
        /// answer is not a GraphOutput. The parent is cast to IMSPlugin directly, so a parent of
        /// another type throws InvalidCastException.
        /// </summary>
        private GraphOutput LoadGraphOutput(string processName)
        {
            GraphOutput graphOutput = null;
            IMSPlugin plugin = (IMSPlugin)parent;

            IMSGraphProcessResults results = plugin as IMSGraphProcessResults;
            if (results != null)
            {
                object tempGraphOutput =results.LoadGraphOutput(processName, width,height, renderObjectType);
                // The plugin returns an object, so its type is checked before the cast, and
                // anything else leaves the result null.
                if(tempGraphOutput != null && tempGraphOutput is GraphOutput )
                {
                    graphOutput = tempGraphOutput as GraphOutput;
                }
            }
            return graphOutput;
        }

    }
}
