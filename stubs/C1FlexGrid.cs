// Stand-in for ComponentOne's C1FlexGrid (C1.Win.C1FlexGrid), which no package registry serves:
// only the members that ZENLEREX calls, on a DataGridView. Grid row 0 is the column header (grid row r
// is DataGridView row r - 1); the fixed columns are read-only frozen columns in the Fixed style.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum { Spill }

    public enum AllowSortingEnum { None }

    public enum KeyActionEnum { None }

    public class C1FlexGrid : DataGridView
    {
        private string _ColumnInfo;
        private CellStyleCollection _Styles;

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            EnableHeadersVisualStyles = false;
        }

        /// <summary>
        /// AllowMerging and AllowSorting are only stored in this stub. In C1FlexGrid they change
        /// how cells spill over and whether columns sort.
        /// </summary>
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        /// <summary>
        /// In this stub KeyActionEnter is only stored, and Enter always behaves as ProcessDialogKey
        /// fixes it. C1FlexGrid chooses the Enter action from this setting.
        /// </summary>
        public KeyActionEnum KeyActionEnter { get; set; }
        /// <summary>
        /// In this stub CellButtonImage is stored but never drawn, unlike C1FlexGrid.
        /// </summary>
        public Image CellButtonImage { get; set; }
        public new RowCollection Rows { get; private set; }
        public ColumnCollection Cols { get; private set; }

        /// <summary>"count,fixed,...,width,Columns:": that many columns of that width, the first ones fixed</summary>
        public string ColumnInfo
        {
            get { return _ColumnInfo; }
            set
            {
                _ColumnInfo = value;
                string[] info = value.Split(',');
                int count = int.Parse(info[0]), fixedCount = int.Parse(info[1]), width = int.Parse(info[5]);
                Columns.Clear();
                for (int i = 0; i < count; i++)
                {
                    Columns.Add(new Column { Width = width, SortMode = DataGridViewColumnSortMode.NotSortable });
                    Columns[i].ReadOnly = Columns[i].Frozen = i < fixedCount;
                }
            }
        }

        public CellStyleCollection Styles
        {
            get { return _Styles; }
            set
            {
                _Styles = value;
                DataGridViewCellStyle style;
                if (value.TryGetValue("Fixed", out style))
                {
                    ColumnHeadersDefaultCellStyle.ApplyStyle(style);
                    for (int i = 0; i < Cols.Fixed; i++) Columns[i].DefaultCellStyle.ApplyStyle(style);
                }
                if (value.TryGetValue("Highlight", out style))
                {
                    DefaultCellStyle.SelectionBackColor = style.BackColor;
                    DefaultCellStyle.SelectionForeColor = style.ForeColor;
                }
            }
        }

        /// <summary>The current row; 0, the header row, when no cell is current</summary>
        public int Row
        {
            get { return CurrentCell == null ? 0 : CurrentCell.RowIndex + Rows.Fixed; }
            set
            {
                if (value < Rows.Fixed) CurrentCell = null;
                else if (value < Rows.Count) CurrentCell = base[Math.Max(Col, Cols.Fixed), value - Rows.Fixed];
            }
        }

        /// <summary>The current column; setting -1 ends the cell edit</summary>
        public int Col
        {
            get { return CurrentCell == null ? -1 : CurrentCell.ColumnIndex; }
            set
            {
                if (value < 0) EndEdit();
                else if (CurrentCell != null) CurrentCell = base[value, CurrentCell.RowIndex];
            }
        }

        /// <summary>A data row's cell; an empty cell is null</summary>
        public new object this[int row, int col]
        {
            get
            {
                object value = base[col, row - Rows.Fixed].Value;
                return value == null || value == DBNull.Value || value.ToString().Length == 0 ? null : value;
            }
            set { base[col, row - Rows.Fixed].Value = value; }
        }

        public object this[int row, string colName]
        {
            get { return this[row, Columns[colName].Index]; }
            set { this[row, Columns[colName].Index] = value; }
        }

        /// <summary>A click gives the grid the keyboard (Mono's DataGridView does not take it)</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        /// <summary>Enter ends the cell edit and stays on the cell (KeyActionEnter None, the only action ZENLEREX sets)</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData != Keys.Enter) return base.ProcessDialogKey(keyData);
            EndEdit();
            OnKeyDown(new KeyEventArgs(keyData));
            return true;
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return e.KeyCode == Keys.Enter || base.ProcessDataGridViewKey(e);
        }
    }

    public class Column : DataGridViewTextBoxColumn
    {
        public string Caption
        {
            get { return HeaderText; }
            set { HeaderText = value; }
        }

        public bool AllowEditing
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }
    }

    public class RowCollection
    {
        private readonly DataGridView _Grid;

        public RowCollection(DataGridView grid) { _Grid = grid; }

        /// <summary>
        /// In this stub Rows.Fixed is always 1 and cannot be set. C1FlexGrid lets the fixed row
        /// count be changed.
        /// </summary>
        public int Fixed { get { return 1; } }

        public int Count
        {
            get { return _Grid.RowCount + Fixed; }
            set { _Grid.RowCount = value - Fixed; }
        }

        public void Remove(int index) { _Grid.Rows.RemoveAt(index - Fixed); }
    }

    public class ColumnCollection
    {
        private readonly DataGridView _Grid;

        public ColumnCollection(DataGridView grid) { _Grid = grid; }

        /// <summary>
        /// In this stub Cols.Fixed is read-only and counted from the frozen columns that ColumnInfo
        /// creates. In C1FlexGrid it is a settable count.
        /// </summary>
        public int Fixed
        {
            get
            {
                int count = 0;
                while (count < _Grid.ColumnCount && _Grid.Columns[count].Frozen) count++;
                return count;
            }
        }

        public int Count { get { return _Grid.ColumnCount; } }

        public Column this[int index] { get { return (Column)_Grid.Columns[index]; } }

        public bool Contains(string name) { return _Grid.Columns.Contains(name); }
    }

    /// <summary>Named styles, "Name{BackColor:X;ForeColor:Y;...}" separated by tabs</summary>
    public class CellStyleCollection : Dictionary<string, DataGridViewCellStyle>
    {
        public CellStyleCollection(string styles)
        {
            foreach (string style in styles.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = style.Split('{', '}');
                DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                foreach (string[] item in Array.ConvertAll(parts[1].Split(';'), s => s.Split(':')))
                {
                    if (item[0] == "BackColor") cellStyle.BackColor = Color.FromName(item[1]);
                    if (item[0] == "ForeColor") cellStyle.ForeColor = Color.FromName(item[1]);
                }
                this[parts[0]] = cellStyle;
            }
        }
    }
}
