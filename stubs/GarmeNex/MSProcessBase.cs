// Stand-in for the suite's Dralaren.GarmeNex.MSProcessBase library: the process plug-in base (host
// plumbing, plain but working) and the transform parameters.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.Support;

namespace Dralaren.GarmeNex.MSProcessBase
{
    public abstract class PEProcessPluginBase : IMSPlugin, IMSProcess
    {
        protected UILocation m_UILocation;
        protected string m_strID = string.Empty;
        protected string m_strInitData = string.Empty;
        protected string m_strDisplayName = string.Empty;
        protected string iconFile = string.Empty;
        protected TransformParameters centralTransformParameters;
        protected bool m_bInitialized;
        protected Shortcut shortcut = Shortcut.None;
        protected string displayCaption = string.Empty;
        protected string displayTooltip = string.Empty;
        private IMSHost host;
        private Icon smallIcon;
        private Icon largeIcon;

        protected PEProcessPluginBase()
        {
            centralTransformParameters = new TransformParameters();
        }

        public string ID { get { return m_strID; } }
        public string DisplayName { get { return m_strDisplayName; } }
        public IMSHost HostApplication { get { return host; } }
        public string ParentID { get { return string.Empty; } }
        public TransformUIClass UIClass { get; set; }
        public string ProcessResultID { get { return m_strID; } }
        public string DisplayCaption { get { return displayCaption; } }
        public string DisplayTooltip { get { return displayTooltip; } }
        public Icon LargeIcon { get { return largeIcon; } }

        /// <summary>The text of the derived plug-in's own string table; works before Initialize.</summary>
        protected string LString(ValueType id)
        {
            return new ModuleLocalString(GetType().Assembly.GetModules()[0]).LString(id);
        }

        /// <summary>Loads the icons from the plug-in's folder; a missing file gives a blank icon.</summary>
        protected void LoadIcons(string small, string large)
        {
            smallIcon = LoadIcon(small);
            largeIcon = LoadIcon(large);
        }

        private Icon LoadIcon(string name)
        {
            string path = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), name);
            try
            {
                if (File.Exists(path))
                    return new Icon(path);
            }
            catch (Exception)
            {
            }
            using (Bitmap blank = new Bitmap(32, 32))
            {
                return Icon.FromHandle(blank.GetHicon());
            }
        }

        public virtual bool AllowCopyrightProcess { get { return false; } }

        public virtual bool Initialize(IMSHost host)
        {
            this.host = host;
            return true;
        }

        public virtual void Activate(Panel parent) { }

        public virtual bool CanClose { get { return true; } }

        protected virtual void InitializeFromStorage() { }

        public virtual void SaveToStorage() { }

        /// <summary>An independent copy of the central parameters.</summary>
        public virtual CollectionBase GetTransformParametersCopy()
        {
            return new TransformParameters(centralTransformParameters);
        }

        public virtual CollectionBase GetDefaultTransformParameters()
        {
            return new TransformParameters(centralTransformParameters);
        }
    }

    /// <summary>The parameters of a process or a chain step, by name.</summary>
    public class TransformParameters : CollectionBase
    {
        public TransformParameters() { }

        /// <summary>An independent copy: lists are copied too.</summary>
        public TransformParameters(TransformParameters source)
        {
            foreach (Parameter p in source)
                Add(new Parameter(p.Name, p.Value));
        }

        public void Add(string name, object value)
        {
            Add(new Parameter(name, value));
        }

        public void Add(Parameter parameter)
        {
            List.Add(parameter);
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        private Parameter Find(string name)
        {
            foreach (Parameter p in List)
                if (p.Name == name)
                    return p;
            return null;
        }

        /// <summary>The entry of that name, null when there is none; the setter sets its value
        /// (an entry that is missing is added).</summary>
        public Parameter this[string name]
        {
            get { return Find(name); }
            set
            {
                object newValue = value == null ? null : value.Value;
                Parameter p = Find(name);
                if (p == null)
                    Add(name, newValue);
                else
                    p.Value = newValue;
            }
        }
    }

    /// <summary>A named value. Values reloaded from a chain's rows come back as text, so the
    /// conversions read text too; a missing or wrong value throws.</summary>
    public class Parameter
    {
        private object value;

        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value
        {
            get { return value; }
            set
            {
                ArrayList list = value as ArrayList;
                this.value = list != null ? new ParameterList(list) : value;
            }
        }

        public static explicit operator bool(Parameter p)
        {
            if (p.value is string)
                return bool.Parse((string)p.value);
            return (bool)p.value;
        }

        public static explicit operator string(Parameter p)
        {
            return (string)p.value;
        }

        public static explicit operator ArrayList(Parameter p)
        {
            if (p.value is string)
                return ParameterList.Parse((string)p.value);
            return (ArrayList)p.value;
        }

        public static implicit operator Parameter(bool value) { return new Parameter(null, value); }
        public static implicit operator Parameter(string value) { return new Parameter(null, value); }
        public static implicit operator Parameter(ArrayList value) { return new Parameter(null, value); }

        public override string ToString()
        {
            return value == null ? string.Empty : value.ToString();
        }
    }

    /// <summary>A list value: its text form (the items joined by '|') is what a chain's parameter
    /// rows keep, and Parse reads it back.</summary>
    public class ParameterList : ArrayList
    {
        public const char Separator = '|';

        public ParameterList(ICollection items) : base(items) { }

        public static ParameterList Parse(string text)
        {
            return new ParameterList(text.Length == 0 ? new string[0] : text.Split(Separator));
        }

        public override string ToString()
        {
            return string.Join(Separator.ToString(), ToArray());
        }
    }
}
