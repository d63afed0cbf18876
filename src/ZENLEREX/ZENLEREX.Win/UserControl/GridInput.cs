/*
 * An input grid built on the flex grid. It loads rows from a DataTable by column name and pads
 * them with blank rows, deletes rows by grid number, and raises RowEditChange when Enter is
 * pressed on a data row. Most of its properties are plain stored values that have no behaviour
 * here.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace ZENLEREX.Win.UserControl
{
    /// <summary>
    /// 录入网格
    /// </summary>
    public class GridInput : C1FlexGrid
    {
        private DataTable _GridDataSource;

        /// <summary>
        /// 行编辑结束事件的委托
        /// </summary>
        public delegate void RowChangeEventHandler(object sender, RowChangeEventArgs e);

        /// <summary>
        /// 行编辑结束事件的参数，Cancel为真时停留在该行
        /// </summary>
        public class RowChangeEventArgs : CancelEventArgs
        {
            /// <summary>
            /// Row is a grid row number that counts the fixed rows, so the first data row is
            /// Rows.Fixed.
            /// </summary>
            public RowChangeEventArgs(int row) { Row = row; }

            public int Row { get; private set; }
        }

        /// <summary>
        /// 用户在一行中按回车结束编辑时发生
        /// </summary>
        public event RowChangeEventHandler RowEditChange;

        #region 属性
        public string[] Colmns { get; set; }
        public bool CopyOperation { get; set; }
        public int DataRows { get; set; }
        public string DataTableName { get; set; }
        public string GridStylesCode { get; set; }
        public int OperationState { get; set; }
        public bool Print { get; set; }
        public bool ReferenceDataOperation { get; set; }
        public bool Resume { get; set; }
        public bool ReturnData { get; set; }
        public string SelectColumnName { get; set; }
        public bool ShowDelete { get; set; }
        public bool ShowErrMessage { get; set; }
        public bool ShowFixedRowInput { get; set; }
        public bool ShowInsert { get; set; }
        public bool ShowSelectColumn { get; set; }
        public bool ShowSumGrid { get; set; }
        public DataTable StylesData { get; set; }
        public string[] StylesDataColmns { get; set; }
        public DataSet StylesDatas { get; set; }
        public Color SumGridBackColor { get; set; }
        public string SumLabel { get; set; }

        /// <summary>
        /// 数据行高
        /// </summary>
        public int RowHeigth
        {
            // RowTemplate height applies to rows created after it is set, not to rows that already
            // exist.
            get { return RowTemplate.Height; }
            set { RowTemplate.Height = value; }
        }

        /// <summary>
        /// 固定行（列标题）高
        /// </summary>
        public int FixedRowHeigth
        {
            get { return ColumnHeadersHeight; }
            set { ColumnHeadersHeight = value; }
        }

        /// <summary>
        /// 网格数据源：每个数据行一个网格行，按列名填入；其后补空行，至少DataRows行，最后总有一个供新增的空行
        /// </summary>
        public DataTable GridDataSource
        {
            get { return _GridDataSource; }
            set
            {
                _GridDataSource = value;
                // A null table is treated as an empty one, which leaves only blank rows.
                int count = value == null ? 0 : value.Rows.Count;
                // Shrinking to the fixed rows first drops every old data row, so nothing from a
                // previous source remains in the rows that are added next.
                Rows.Count = Rows.Fixed;
                // For example, with DataRows 8 and 3 table rows the grid gets 1 + max(8, 4) = 9
                // rows, and with 10 table rows it gets 1 + 11 = 12. There is always at least one
                // blank row after the data.
                Rows.Count = Rows.Fixed + Math.Max(DataRows, count + 1);
                // Values are copied by position, so the grid keeps the table's row order. Table
                // columns with no grid column of the same name are ignored.
                for (int i = 0; i < count; i++)
                    foreach (DataColumn column in value.Columns)
                        if (Cols.Contains(column.ColumnName)) this[Rows.Fixed + i, column.ColumnName] = value.Rows[i][column];
            }
        }
        #endregion

        /// <summary>
        /// 删除一行
        /// </summary>
        public void DelRow(int row)
        {
            // The row argument is a grid row number, counted with the fixed rows.
            Rows.Remove(row);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, so subscribers see the grid after its own Enter
            // handling, with the cell edit already ended.
            base.OnKeyDown(e);
            // The event fires only on a data row and only when there are subscribers. It carries
            // the current row number.
            if (e.KeyCode == Keys.Enter && Row >= Rows.Fixed && RowEditChange != null)
                RowEditChange(this, new RowChangeEventArgs(Row));
        }
    }
}
