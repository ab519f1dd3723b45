// Stand-in for the suite's host program (plain): a window with the Output process button, the
// chain tab with the output step's setup, Run and Report; or, with --run Name=Value ..., one run
// of the output step without a window.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSOutputProcess;

namespace Dralaren.GarmeNex.HostProgram
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "--run")
                return RunOnce(args);
            Application.EnableVisualStyles();
            Application.Run(new MainWindow(new HostSession()));
            return 0;
        }

        /// <summary>Stores the step's rows, replaces the named values, reloads and runs once.</summary>
        private static int RunOnce(string[] args)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                if (eq <= 0)
                {
                    Console.Error.WriteLine("usage: Host.exe --run Name=Value ...");
                    return 2;
                }
                values[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
            }
            HostSession session = new HostSession();
            session.Reload(session.StoredRows(), values);
            if (values.ContainsKey("ReportingOutput") && values["ReportingOutput"] == "1")
                session.ShowReportControl(new Panel());
            bool ok = session.Run();
            Console.WriteLine(ok ? "Output step: success" : "Output step: failed");
            Print(Console.Out, session);
            return ok ? 0 : 1;
        }

        internal static void Print(System.IO.TextWriter output, HostSession session)
        {
            DataTable errors = session.Step.ChainExecutionErrors;
            if (errors != null)
                foreach (DataRow row in errors.Rows)
                    output.WriteLine("Error (step {0}, {1}): {2}", row[0], row[1], row[2]);
            foreach (KeyValuePair<string, string> files in session.RecordedFiles())
                foreach (string file in files.Value.Split(';'))
                    if (file.Length > 0)
                        output.WriteLine("{0}: {1}", files.Key, file);
        }
    }

    public class MainWindow : Form
    {
        private readonly HostSession session;
        private readonly Panel mainPanel = new Panel { Dock = DockStyle.Fill };
        private readonly Panel chainPanel = new Panel { Dock = DockStyle.Fill };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly Label summary = new Label { Dock = DockStyle.Bottom, Height = 48 };
        private readonly TextBox output = new TextBox { Dock = DockStyle.Bottom, Height = 90, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Button reportButton = new Button { Text = "Report", AutoSize = true };
        private readonly Label reportState = new Label { AutoSize = true, MaximumSize = new Size(95, 0) };
        private readonly ToolTip toolTip = new ToolTip();

        public MainWindow(HostSession session)
        {
            this.session = session;
            Text = "Host";
            ClientSize = new Size(820, 640);
            session.Host.TopPanel = mainPanel;
            session.Host.GuiContext = System.Threading.SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
            session.Host.Synch += (s, e) => { if (e.Name == OutputUIEvent.EventName) reportState.Text = "Report settings complete: " + ((bool)e.Data ? "yes" : "no"); };
            session.Step.ProcessSettingsChanged += (s, e) => summary.Text = e.ParametersSummary;

            Button outputButton = new Button
            {
                Text = session.Plugin.DisplayCaption,
                Image = session.Plugin.LargeIcon == null ? null : session.Plugin.LargeIcon.ToBitmap(),
                TextImageRelation = TextImageRelation.ImageAboveText,
                Size = new Size(90, 70),
                Name = "outputProcessButton"
            };
            toolTip.SetToolTip(outputButton, session.Plugin.DisplayTooltip);
            outputButton.Click += (s, e) => { session.Plugin.Activate(mainPanel); tabs.SelectedIndex = 0; };

            Button runButton = new Button { Text = "Run", AutoSize = true };
            runButton.Click += (s, e) => Run();
            reportButton.Click += (s, e) =>
            {
                session.ShowReportControl(chainPanel);
                tabs.SelectedIndex = 1;
            };

            TabPage processPage = new TabPage("Process");
            processPage.Controls.Add(mainPanel);
            TabPage chainPage = new TabPage("Chain: " + session.Step.DisplayName);
            chainPage.Controls.Add(chainPanel);
            tabs.TabPages.Add(processPage);
            tabs.TabPages.Add(chainPage);

            FlowLayoutPanel left = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 100, FlowDirection = FlowDirection.TopDown };
            left.Controls.Add(outputButton);
            left.Controls.Add(runButton);
            left.Controls.Add(reportButton);
            left.Controls.Add(reportState);

            Controls.Add(tabs);
            Controls.Add(summary);
            Controls.Add(output);
            Controls.Add(left);

            session.Step.ShowTransformUIChainSetup(chainPanel);
            summary.Text = session.Step.ParametersSummary;
        }

        /// <summary>Apply first; then the run, and the files it wrote and its errors.</summary>
        private void Run()
        {
            if (!session.Step.ApplyChainSetup())
                return;
            bool ok = session.Run();
            System.IO.StringWriter text = new System.IO.StringWriter();
            text.WriteLine(ok ? "Output step: success" : "Output step: failed");
            Program.Print(text, session);
            output.Text = text.ToString();
        }
    }
}
