/*
 * Acts as the plain output data source, which PEOutputTransformUI.OutputSupport builds when
 * reporting output is not requested. It forwards its constructor arguments to
 * PEOutputDataSourceResultsBase in that base's own order. It gives the step a caption read from
 * this assembly's string resources and returns the base's stored GraphOutput as the user graph.
 */
using System;
using System.Collections.Generic;
using Dralaren.GarmeNex.Support;
using Dralaren.GarmeNex.MSInterfaces;
using System.Reflection;

namespace Dralaren.GarmeNex.MSOutputProcess
{
    class PEOutputDataSourceOutput : PEOutputDataSourceResultsBase
    {
        public PEOutputDataSourceOutput()
        {
        }

        /// <summary>
        /// Watch the argument order: here parent and spectra come after the two transform UIs, but
        /// the base call takes them before the UIs.
        /// </summary>
        public PEOutputDataSourceOutput(IMSHost host, IMSTransformUI processTransformUI, IMSTransformUI chainTransformUI,
            IMSGraph parent, List<NamedIDSet2C1I> spectra, string signerLoginID, string signReason, string signComment, 
            string signLocalTime, string signAuditPoint)
            : base(host, parent, spectra, processTransformUI, chainTransformUI, signerLoginID, signReason, signComment, 
            signLocalTime, signAuditPoint)
        {
        }

        public override string StepHeader
        {
            get
            {
                string header = "";
                // A failure while loading the module or the resource string is swallowed, so
                // callers get an empty caption instead of an exception.
                try
                {
                    System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                    ModuleLocalString localString = new ModuleLocalString(executingAssembly.GetModules()[0]);
                    header = localString.LString((System.ValueType)ResIds.IDS_STEP_OUTPUT_CAPTION);
                }
                catch (Exception)
                {
                }
                return header;
            }
        }
        public override GraphOutput UserGraphOutput
        {
            get
            {
                return GraphOutput;
            }
        }
    }
}
