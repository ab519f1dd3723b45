// Stand-in for the suite's Dralaren.GarmeNex.MSInterfaces library: the interfaces that the suite,
// the host program and the plug-ins implement, with only the members the plug-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace Dralaren.GarmeNex.MSInterfaces
{
    public interface IMSHost
    {
        IMSPlugin FindPlugin(string id);
        IMSPlugin ActivePlugin { get; }
        void ToActivePlugin(string id);
        List<IMSPlugin> FindChildPlugins(string parentId);
        SynchronizationContext GuiContext { get; }
    }

    public interface IMSHostPanels
    {
        Control TopPanel { get; }
    }

    public interface IMSSynch
    {
        void FireSynch(object sender, SynchEventArgs e);
    }

    public interface IMSPlugin
    {
        string ID { get; }
        string DisplayName { get; }
        IMSHost HostApplication { get; }
        /// <summary>"" for a top-level sample.</summary>
        string ParentID { get; }
    }

    public interface IMSGraph { }

    public interface IMSProcess
    {
        string ProcessResultID { get; }
    }

    public interface IMSCallback
    {
        /// <summary>Sets SynchEventArgs.Data to false to stop a run.</summary>
        SendOrPostCallback MacroEventCallback { get; }
    }

    public interface IMSProcessChain { }

    public interface IMSTransformUI
    {
        IMSProcessChain ProcessChain { get; set; }
        bool IsProcessing { get; set; }
        void FireProcessSettingsChanged(object sender, ProcessSettingsChangedEventArgs e);
    }

    public interface IMSOutputSupport { }

    public interface IMSTransformUIOutputSupport
    {
        IMSChainTransformUIOutputSupport ChainTransformUI { get; }
        IMSTransformUI ChainStepTransformUI(int stepIndex);
        IMSOutputSupport OutputSupport(List<NamedIDSet2C1I> chainGraphSpectra, bool topLevelGraph,
            IMSTransformUI transformUIProcess, IMSTransformUI transformUIChain);
    }

    public interface IMSChainTransformUIOutputSupport : IMSTransformUIOutputSupport, IMSTransformUI
    {
        string LatestStepSpectrumDisplayName(string spectrumID);
        Dictionary<int, List<NamedIDSet2C1I>> StepsSourceSpectra { get; }
        string GUISpectrumID(NamedIDSet2C1I spectrum);
        IMSGraph GraphPlugin(List<NamedIDSet2C1I> spectra, bool topLevelGraph);
    }

    public interface IMSRunningProcessChainSupport
    {
        Dictionary<int, object> RunningChainDataCache { get; }
        int CurrentStepExecutionIndex { get; }
    }

    public interface IMSFlowOutputProcessReportFileNames
    {
        void AddReportFileName(string key, object value);
        Dictionary<string, object> GetOutputProcessReportFileNameDictionary();
    }

    public interface IMSProcessResult
    {
        DataSet Result { get; }
        Dictionary<string, string> SummaryReportColumnCaptionBases { get; }
    }

    public interface IMSGraphProcessResults
    {
        IMSProcessResult ProcessResult(string name);
        object LoadGraphOutput(string name, int width, int height, int renderObjectType);
    }

    public interface IMSGsgraph32
    {
        object Gsgraph32 { get; }
    }

    public interface IMSDataStorage
    {
        DataTable GetDataTable(string name);
        void SetLockFlag(Guid datasetId, bool locked);
    }

    public interface IMSTransformExecutionErrors
    {
        DataTable ChainExecutionErrors { get; }
    }

    public interface IMSTransformUIResultsVisibility
    {
        ResultsVisibility ProcessResultsVisibility { get; }
        void ReEvaluateResultsVisibility();
    }

    public interface IMSLiveIntermediateProcessResult { }

    public enum CurveSelected { MSUNSELECTED, MSSELECTED }
    public enum TransformUIClass { eTransform, Processing }
    public enum DisplayButton { OK, Cancel, Apply }
    public enum ResultsVisibility { VISIBLE, HIDDEN }
    public enum UILocation { LEFT, RIGHT, TOP, BOTTOM }

    /// <summary>A named spectrum of a sample: its data set id, display name and selection.</summary>
    public class NamedIDSet2C1I
    {
        public string dataSetId = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public CurveSelected Selected { get; set; } = CurveSelected.MSSELECTED;

        public static NamedIDSet2C1I DatasetCopy(NamedIDSet2C1I source)
        {
            return new NamedIDSet2C1I { dataSetId = source.dataSetId, DisplayName = source.DisplayName, Selected = source.Selected };
        }
    }

    public class SynchEventArgs : EventArgs
    {
        public SynchEventArgs(string name, object data)
        {
            Name = name;
            Data = data;
        }
        public string Name { get; }
        public object Data { get; set; }
    }

    public class ProcessSettingsChangedEventArgs : EventArgs
    {
        public CollectionBase Parameters { get; set; }
        public string ParametersSummary { get; set; }
    }

    public delegate void ProcessSettingsChangedHandler(object sender, ProcessSettingsChangedEventArgs e);
}
