// Stand-in for the Infragistics grid: a DataGridView bound to a table, with band 0's columns,
// cell activation and hiding, CellChange on a click into an editable cell and AfterCellUpdate on commit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
    public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Deferred, Immediate }
    public enum ViewStyleBand { Default, Horizontal, OutlookGroupBy, Vertical }
    public enum UltraGridAction { ExitEditMode, EnterEditMode }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }

    public class UltraGridCell
    {
        public UltraGridCell(UltraGridColumn column, int rowIndex) { Column = column; RowIndex = rowIndex; }
        public UltraGridColumn Column { get; }
        public int RowIndex { get; }
    }

    public class UltraGridColumn
    {
        internal UltraGrid Grid;
        private Activation cellActivation;
        private bool hidden;

        public string Key { get; internal set; }
        public int Index { get; internal set; }

        public Activation CellActivation
        {
            get { return cellActivation; }
            set { cellActivation = value; Grid?.ApplyColumn(this); }
        }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; Grid?.ApplyColumn(this); }
        }
    }

    public class ColumnsCollection
    {
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        public int Count { get { return columns.Count; } }
        public UltraGridColumn this[int index] { get { return columns[index]; } }
        public UltraGridColumn this[string key] { get { return columns.Find(c => c.Key == key); } }
        internal void Add(UltraGridColumn column) { columns.Add(column); }
        internal void Clear() { columns.Clear(); }
        internal List<UltraGridColumn> All { get { return columns; } }
    }

    public class UltraGridBand
    {
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
    }

    public class BandsCollection
    {
        /// <summary>
        /// Only band 0 exists here; Infragistics adds a band for each related child table of the
        /// bound data.
        /// </summary>
        private readonly List<UltraGridBand> bands = new List<UltraGridBand> { new UltraGridBand() };
        public UltraGridBand this[int index] { get { return bands[index]; } }
    }

    public class RowsCollection
    {
        internal RowsCollection(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
    }

    public class GroupByBox
    {
        public Infragistics.Win.Appearance Appearance { get; set; }
        public Infragistics.Win.Appearance BandLabelAppearance { get; set; }
        public Infragistics.Win.Appearance PromptAppearance { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    public class UltraGridOverride
    {
        public Infragistics.Win.Appearance ActiveCellAppearance { get; set; }
        public Infragistics.Win.Appearance ActiveRowAppearance { get; set; }
        public Infragistics.Win.Appearance CardAreaAppearance { get; set; }
        public Infragistics.Win.Appearance CellAppearance { get; set; }
        public Infragistics.Win.Appearance GroupByRowAppearance { get; set; }
        public Infragistics.Win.Appearance HeaderAppearance { get; set; }
        public Infragistics.Win.Appearance RowAppearance { get; set; }
        public Infragistics.Win.Appearance TemplateAddRowAppearance { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
    }

    public class UltraGridLayout
    {
        public BandsCollection Bands { get; } = new BandsCollection();
        public Infragistics.Win.Appearance Appearance { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public class UltraGrid : DataGridView, ISupportInitialize
    {
        private object dataSource;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout();
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            CellContentClick += (s, e) =>
            {
                // CellChange fires here only on a click into the content of an editable cell, such
                // as a check box; the Infragistics grid raises it on each change of a cell's text
                // while editing.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !Columns[e.ColumnIndex].ReadOnly)
                    CellChange?.Invoke(this, new CellEventArgs(CellAt(e.ColumnIndex, e.RowIndex)));
            };
            DataBindingComplete += (s, e) => { foreach (UltraGridColumn c in Band.Columns.All) ApplyColumn(c); };
        }

        public UltraGridLayout DisplayLayout { get; }
        /// <summary>
        /// Each read gives a new collection with band 0 and no rows, unlike the Infragistics rows
        /// collection.
        /// </summary>
        public new RowsCollection Rows { get { return new RowsCollection(Band); } }
        public event CellEventHandler CellChange;
        public event CellEventHandler AfterCellUpdate;
        public event InitializeLayoutEventHandler InitializeLayout;

        private UltraGridBand Band { get { return DisplayLayout.Bands[0]; } }

        /// <summary>Builds band 0's columns in table order at once; InitializeLayout fires while binding.</summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Band.Columns.Clear();
                DataTable table = value as DataTable;
                // Only a DataTable gives band 0 columns here; the Infragistics grid also builds
                // bands from other sources such as a DataSet.
                if (table != null)
                {
                    foreach (DataColumn dc in table.Columns)
                        Band.Columns.Add(new UltraGridColumn { Grid = this, Key = dc.ColumnName, Index = dc.Ordinal });
                }
                base.DataSource = value;
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
                foreach (UltraGridColumn c in Band.Columns.All)
                    ApplyColumn(c);
            }
        }

        internal void ApplyColumn(UltraGridColumn column)
        {
            if (column.Key == null || !Columns.Contains(column.Key))
                return;
            DataGridViewColumn gc = Columns[column.Key];
            gc.Visible = !column.Hidden;
            // ActivateOnly leaves the column editable here, whereas Infragistics lets such cells
            // be activated but not edited; Disabled only makes the column read-only here.
            gc.ReadOnly = column.CellActivation == Activation.NoEdit || column.CellActivation == Activation.Disabled;
        }

        private UltraGridCell CellAt(int gridColumnIndex, int rowIndex)
        {
            string key = Columns[gridColumnIndex].DataPropertyName;
            UltraGridColumn column = Band.Columns[key] ?? new UltraGridColumn { Key = key, Index = gridColumnIndex };
            return new UltraGridCell(column, rowIndex);
        }

        /// <summary>ExitEditMode commits the edit and raises AfterCellUpdate.</summary>
        public bool PerformAction(UltraGridAction action)
        {
            // EnterEditMode does nothing here and returns false, while the Infragistics grid puts
            // the active cell into edit mode.
            if (action != UltraGridAction.ExitEditMode || CurrentCell == null)
                return false;
            DataGridViewCell current = CurrentCell;
            UltraGridCell cell = CellAt(current.ColumnIndex, current.RowIndex);
            object edited = current.EditedFormattedValue;
            CommitEdit(DataGridViewDataErrorContexts.Commit);
            EndEdit();
            if (current is DataGridViewCheckBoxCell && !Equals(current.Value, edited))
                current.Value = edited;
            if (BindingContext != null && dataSource != null)
                BindingContext[dataSource].EndCurrentEdit();
            // AfterCellUpdate fires on every exit here, even when the value did not change.
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
            return true;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
