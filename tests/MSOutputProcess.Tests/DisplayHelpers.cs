/*
 * Provides two test helpers. Display shows the output step's chain setup in a new panel and reads
 * the display's private control fields by reflection, so tests can work the same controls a user
 * would. MessageBoxCloser polls open forms on a timer, closing those whose type name contains
 * MessageBox and keeping their captions for asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dralaren.GarmeNex.HostProgram;
using Dralaren.GarmeNex.MSOutputProcess;

namespace MSOutputProcess.Tests
{
    /// <summary>The output step's setup display as the host's chain tab shows it, and its controls.</summary>
    internal static class Display
    {
        public static PEOutputSetupDisplay Of(HostSession session)
        {
            Panel panel = new Panel();
            session.Step.ShowTransformUIChainSetup(panel);
            // The step adds its display as the panel's first control, and the cast throws if a
            // different control is there.
            return (PEOutputSetupDisplay)panel.Controls[0];
        }

        public static T Control<T>(PEOutputSetupDisplay display, string name)
        {
            // GetField gives null for an unknown name, so a misspelt control name fails here with
            // a NullReferenceException rather than a clear assert.
            return (T)typeof(PEOutputSetupDisplay).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(display);
        }
    }

    /// <summary>Closes every message box that opens while it lives, and keeps their captions.</summary>
    internal sealed class MessageBoxCloser : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread's message loop, polling every 100 ms.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };
        public readonly List<string> Captions = new List<string>();

        public MessageBoxCloser()
        {
            timer.Tick += (s, e) =>
            {
                // The open forms are copied into a list first, because closing a form removes it
                // from Application.OpenForms while the loop runs.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        Captions.Add(form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Stopping before disposing means no further tick runs and adds to Captions.
            timer.Stop();
            timer.Dispose();
        }
    }
}
