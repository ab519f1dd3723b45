// Stand-in for the Infragistics WinForms controls that the setup display uses: plain WinForms
// controls underneath, with the behaviour the display relies on. Designer-only members
// (appearances, layout cosmetics, styles) are plain stored properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum GradientAlignment { Default, Element, Client, Form }
    public enum GradientStyle { Default, None, Horizontal, Vertical }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand }
    public enum TextTrimming { Default, None, EllipsisCharacter }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public string TextHAlignAsString { get; set; }
        public string TextVAlignAsString { get; set; }
        public TextTrimming TextTrimming { get; set; }
    }

    public class ValueListItem
    {
        internal UltraWinEditors.UltraOptionSet Owner;
        private string displayText = string.Empty;
        public object DataValue { get; set; }

        /// <summary>The caption of the item's radio button.</summary>
        public string DisplayText
        {
            get { return displayText; }
            set { displayText = value ?? string.Empty; if (Owner != null) Owner.UpdateCaptions(); }
        }
    }

    public class ValueList
    {
        public int SelectedIndex { get; internal set; } = -1;
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button { }

    public class UltraLabel : Label
    {
        public Infragistics.Win.Appearance Appearance { get; set; }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// BeginInit and EndInit have empty bodies in these stubs, while Infragistics controls use
        /// the pair to hold back initialization work until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        /// <summary>Raised on every change of the text.</summary>
        public event EventHandler ValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A radio button per item.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int checkedIndex = -1;

        public UltraOptionSet()
        {
            Items = new ValueListItemsCollection(this);
        }

        public ValueListItemsCollection Items { get; }
        public ValueList ValueList { get; } = new ValueList();
        public int ItemSpacingVertical { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public event EventHandler ValueChanged;

        /// <summary>Accepted before the items exist; ValueList.SelectedIndex is already new when ValueChanged fires.</summary>
        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (value == checkedIndex)
                    return;
                checkedIndex = value;
                ValueList.SelectedIndex = value;
                for (int i = 0; i < buttons.Count; i++)
                    buttons[i].Checked = i == value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Rebuild()
        {
            Controls.Clear();
            buttons.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                int index = i;
                // The buttons sit in one row 130 pixels apart and ItemSpacingVertical is only
                // stored, whereas the Infragistics option set places its items by its spacing
                // settings.
                RadioButton rb = new RadioButton { Text = Items[i].DisplayText, AutoSize = true, Location = new Point(i * 130, 2), Checked = i == checkedIndex };
                rb.CheckedChanged += (s, e) => { if (rb.Checked) CheckedIndex = index; };
                buttons.Add(rb);
                Controls.Add(rb);
            }
        }

        internal void UpdateCaptions()
        {
            for (int i = 0; i < buttons.Count && i < Items.Count; i++)
                buttons[i].Text = Items[i].DisplayText;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ValueListItemsCollection
    {
        private readonly UltraOptionSet owner;
        private readonly List<ValueListItem> items = new List<ValueListItem>();

        internal ValueListItemsCollection(UltraOptionSet owner) { this.owner = owner; }

        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }

        public void AddRange(ValueListItem[] newItems)
        {
            foreach (ValueListItem item in newItems)
            {
                item.Owner = owner;
                items.Add(item);
            }
            owner.Rebuild();
        }
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, TopLeft, TopRight, BottomLeft, BottomRight }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Default, Standard, Office2003 }

    public class UltraTabPageControl : TabPage { }

    public class UltraTabSharedControlsPage : TabPage { }

    public class UltraTab
    {
        internal UltraTabControl Owner;
        private string text = string.Empty;
        private bool visible = true;

        public UltraTabPageControl TabPage { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; if (TabPage != null) TabPage.Text = text; }
        }

        /// <summary>Hides and shows the tab's page.</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; if (Owner != null) Owner.RebuildPages(); }
        }

        public bool Selected
        {
            get { return Owner != null && Owner.SelectedTab == this; }
            set { if (value && Owner != null) Owner.SelectedTab = this; }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly UltraTabControl owner;
        private readonly List<UltraTab> tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public int Count { get { return tabs.Count; } }
        public UltraTab this[int index] { get { return tabs[index]; } }

        /// <summary>The tabs in AddRange order.</summary>
        public void AddRange(UltraTab[] newTabs)
        {
            foreach (UltraTab tab in newTabs)
            {
                tab.Owner = owner;
                if (tab.TabPage != null)
                    tab.TabPage.Text = tab.Text;
                tabs.Add(tab);
            }
            owner.RebuildPages();
        }

        public IEnumerator<UltraTab> GetEnumerator() { return tabs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return tabs.GetEnumerator(); }
    }

    public class UltraTabControl : TabControl, ISupportInitialize
    {
        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get; }
        /// <summary>
        /// The shared page is only stored and never shown, whereas Infragistics shows the controls
        /// on it on every tab.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public Infragistics.Win.UltraWinTabs.TabOrientation TabOrientation { get; set; }
        public ViewStyle ViewStyle { get; set; }

        public new UltraTab SelectedTab
        {
            get
            {
                foreach (UltraTab tab in Tabs)
                    if (tab.TabPage != null && tab.TabPage == base.SelectedTab)
                        return tab;
                return null;
            }
            set { if (value != null && value.TabPage != null && TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage; }
        }

        public UltraTab ActiveTab
        {
            get { return SelectedTab; }
            set { SelectedTab = value; }
        }

        /// <summary>The pages of the visible tabs, in tab order; the shared page is never a tab.</summary>
        internal void RebuildPages()
        {
            UltraTab selected = SelectedTab;
            TabPages.Clear();
            foreach (UltraTab tab in Tabs)
                if (tab.Visible && tab.TabPage != null)
                    TabPages.Add(tab.TabPage);
            if (selected != null && selected.Visible)
                SelectedTab = selected;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public string ToolTipText { get; set; }
    }

    public class UltraToolTipManager : ToolTip
    {
        public UltraToolTipManager() { }
        public UltraToolTipManager(IContainer container) : base(container) { }

        public Control ContainingControl { get; set; }

        public bool Enabled
        {
            get { return Active; }
            set { Active = value; }
        }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            SetToolTip(control, info == null ? null : info.ToolTipText);
        }
    }
}
