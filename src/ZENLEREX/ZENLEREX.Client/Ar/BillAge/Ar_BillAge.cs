/*
 * Maintains a list of receivable aging periods in an editable grid. On load it sets the server
 * object codes, initializes the input styles and queries the saved periods into the grid. Each
 * period is entered as a start day in the Days column. When a row edit ends, GetGridData rebuilds
 * a table from every grid row, checks that the start days rise, derives each period's end day and
 * label, and reloads the grid with that table. Saving runs the same rebuild without the Days
 * column, sends the table to the server insert object and then queries again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Linq;
using ZENLEREX.Win.UserControl;
using C1.Win.C1FlexGrid;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.Frm;

namespace ZENLEREX.Client.Ar
{
    public partial class Ar_BillAge : FrmBaseInput
    {
        public Ar_BillAge()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the image list created in InitializeComponent, so disposing it
            // releases that list along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 内部变量
        /// <summary>
        /// 控件组外观编码
        /// </summary>
        private string _InputControlsStylesCode=string.Empty;

        /// <summary>
        /// 查询条件代码
        /// </summary>
        private string _QueryConditionCode=string.Empty;

        /// <summary>
        /// 查询条件名称
        /// </summary>
        private string _QueryConditionName=string.Empty;

        /// <summary>
        /// 查询条件代码内容
        /// </summary>
        private string _QueryConditionCodeText = string.Empty;

        /// <summary>
        /// 查询条件名称内容
        /// </summary>
        private string _QueryConditionNameText = string.Empty;

        /// <summary>
        /// Server端进行查询操作的对象代码
        /// </summary>
        private string _ServerQueryOperationObjectCode = string.Empty;

        /// <summary>
        /// Server端进行插入操作的对象代码
        /// </summary>
        private string _ServerInsertOperationObjectCode = string.Empty;

        /// <summary>
        /// Server端进行修改操作的对象代码
        /// </summary>
        private string _ServerUpdateOperationObjectCode=string.Empty;
        
        /// <summary>
        /// Server端进行删除操作的对象代码
        /// </summary>
        private string _ServerDelOperationObjectCode = string.Empty;

        /// <summary>
        /// 操作表唯一ID标识
        /// </summary>
        private string _OperationColumnID = string.Empty;
        #endregion

        #region 构造函数
        #endregion

        #region 属性

        [CategoryAttribute("新增"), DescriptionAttribute("控件组外观编码")]
        public string InputControlsStylesCode
        {
            get { return _InputControlsStylesCode; }
            set { _InputControlsStylesCode = value; }
        }

        /// <summary>
        /// GetGridData scans this column when it is called with a fixed-row index, to decide
        /// whether the grid holds any data; Load sets it to BillAgeID.
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("操作表唯一ID标识,要求网格列ID与表中ID名称相同")]
        public string OperationColumnID
        {
            get { return _OperationColumnID; }
            set { _OperationColumnID = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("查询条件代码")]
        public string QueryConditionCode
        {
            get { return _QueryConditionCode; }
            set { _QueryConditionCode = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("查询条件名称")]
        public string QueryConditionName
        {
            get { return _QueryConditionName; }
            set { _QueryConditionName = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("查询条件代码内容")]
        public string QueryConditionCodeText
        {
            get { return _QueryConditionCodeText; }
            set { _QueryConditionCodeText = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("查询条件名称内容")]
        public string QueryConditionNameText
        {
            get { return _QueryConditionNameText; }
            set { _QueryConditionNameText = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行查询操作的对象代码")]
        public string ServerQueryOperationObjectCode
        {
            get { return _ServerQueryOperationObjectCode; }
            set { _ServerQueryOperationObjectCode = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行插入操作的对象代码")]
        public string ServerInsertOperationObjectCode
        {
            get { return _ServerInsertOperationObjectCode; }
            set { _ServerInsertOperationObjectCode = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行修改操作的对象代码")]
        public string ServerUpdateOperationObjectCode
        {
            get { return _ServerUpdateOperationObjectCode; }
            set { _ServerUpdateOperationObjectCode = value; }
        }

        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行删除操作的对象代码")]
        public string ServerDelOperationObjectCode
        {
            get { return _ServerDelOperationObjectCode; }
            set { _ServerDelOperationObjectCode = value; }
        }
        #endregion

        #region 事件
        #region 窗体显示事件
        private void Ar_BillAge_Load(object sender, System.EventArgs e)
        {
            // The object codes and the style code are set before CommonlyInputInitialize and
            // QueryOperation read them; only the query and insert codes are assigned here.
            OperationColumnID = "BillAgeID";
            ServerQueryOperationObjectCode = "Ar_BillAge_QueryAll";
            ServerInsertOperationObjectCode = "Ar_BillAge_Insert";
            InputControlsStylesCode = "Ar_BillAge";

            CommonlyInputInitialize(InputControlsStylesCode, 0);

            QueryOperation();
        }
        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        public void QueryOperation()
        {
            //创建客户端参数访问DataSet
            DataSet quDataSet = new AccessDataSet().CreatInDataSet(ServerQueryOperationObjectCode);

            //创建服务器端返回数据DataSet
            DataSet quDataReturn = new DataSet();
            //调用服务器端函数
            if (StaticVariable.sZENLEREXWebService.Execute(quDataSet, ref quDataReturn))
            {
                // The reply carries a table named GridDataTable, the same name GetGridData gives
                // the table it builds, and that table becomes the grid's data source.
                gridInputAddRow.GridDataSource = quDataReturn.Tables["GridDataTable"];
            }
            else
            {
                // On failure the reply's Exception table holds the error; only the Message of its
                // first row is shown, and the grid keeps its previous contents.
                MessageWindow.Show(quDataReturn.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region 工具条按钮单机事件
        private void toolBarBase_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Separator buttons carry no Tag, so clicks on them stop here; every other button is
            // dispatched by the Tag string set in the designer.
            if (e.Button.Tag == null) return;

            switch (e.Button.Tag.ToString())
            {
                    //*****************工具条按钮获取*************
                case "PrintSetButton":
                    PrintSetButtonOperation();
                    break;
                case "PrintButton":
                    PrintButtonOperation();
                    break;
                case "PrintViewButton":
                    PrintViewButtonOperation();
                    break;
                case "DelButton":
                    //Delete函数
                    DeleteRowOperation();
                    break;
                case "SaveButton":
                    //Save函数
                    SaveButtonOperation();
                    break;
                case "SysHelpButton":
                    HelpOperation();
                    break;
                case "ExitButton":
                    gridInputAddRow.Row = 0;
                    Close();
                    break;
            }
        }
        #endregion

        #region 打印等相关操作

        /// <summary>
        /// 打印设置
        /// </summary>
        private void PrintSetButtonOperation()
        {
            PrintSetupOperation(InputControlsStylesCode);
        }

        /// <summary>
        /// 打印预览操作
        /// </summary>
        private void PrintViewButtonOperation()
        {
            // The grid is looked up by its control name and handed to the base print routine
            // together with the layout code in InputControlsStylesCode.
            Control FindControlDataGrid = CommonFunction.FindControl(this, "gridInputAddRow");
            PrintViewOperation(InputControlsStylesCode, FindControlDataGrid);
        }

        /// <summary>
        /// 打印操作
        /// </summary>
        private void PrintButtonOperation()
        {
            Control FindControlDataGrid = CommonFunction.FindControl(this, "gridInputAddRow");
            PrintOperation(InputControlsStylesCode, FindControlDataGrid);
        }

        #endregion

        #region 保存按钮操作
        /// <summary>
        /// 保存按钮操作
        /// </summary>
        private void SaveButtonOperation()
        {
            //创建客户端参数访问DataSet
            DataSet PuDataSet = new AccessDataSet().CreatInDataSet(ServerInsertOperationObjectCode);

            #region 与服务器端进行网格数据交互，注意重载GetGridData函数
            int SelectedRow = gridInputAddRow.Row;
            int SelectedColmn = gridInputAddRow.Col;
            // Setting Col to -1 and then back moves the selection off the current column and
            // returns to it, so the user's column is the same afterwards.
            gridInputAddRow.Col = -1;
            gridInputAddRow.Col = SelectedColmn;

            //创建第二个客户端参数访问DataSet
            DataTable dsPara;
            // With IsSave true the built table has no Days column. If the start days do not rise,
            // GetGridData has already shown its message and returns false, and nothing is sent.
            if (GetGridData(gridInputAddRow.Row, true, out dsPara))
            { PuDataSet.Tables.Add(dsPara); }
            else
                return;
            #endregion
            //创建服务器端返回数据DataSet
            DataSet PuDataReturn = new DataSet();
            //调用服务器端函数
            if (StaticVariable.sZENLEREXWebService.Execute(PuDataSet, ref PuDataReturn))
            {
                // Querying again reloads the grid from the server, so it shows the stored rows in
                // place of the locally derived ones.
                QueryOperation();
                MessageWindow.Show("保存完毕！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageWindow.Show(PuDataReturn.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region  网格相关操作

        /// <summary>
        /// 切换一行（点击网格或者点击新增一行按钮时，条用该方法）
        /// </summary>
        /// <param name="CurrentRow">当前行</param>
        private bool ChangeRowOperation(int CurrentRow)
        {
            #region 判断原来行的数据合法性，并取出数据

            // GetGridData always rebuilds the table from every grid row; CurrentRow only decides
            // whether the check for an empty grid runs first.
            DataTable dsPara;
            if (GetGridData(CurrentRow, false, out dsPara))
            { 
                //行数据更新成功，向切换行中传值
                //恢复新增行为固定行数
                gridInputAddRow.Rows.Count = gridInputAddRow.Rows.Fixed;
                // The data rows are cut back to the fixed rows before the rebuilt table is
                // assigned. The grid then shows the derived EndDays and SEDays; for example, Days
                // 30 and 60 become a 30-59 row and an open-ended row from 60.
                gridInputAddRow.GridDataSource = dsPara;

                return true;
            }
            else
                return false;

            #endregion
        }
        /// <summary>
        /// 行编辑结束事件
        /// </summary>
        private void gridInputAddRow_RowEditChange(object sender, ZENLEREX.Win.UserControl.GridInput.RowChangeEventArgs e)
        {
            // The column is saved so it can be restored after ChangeRowOperation reloads the grid.
            int SelectedColmn = gridInputAddRow.Col;
            //进行行的切换操作
            if (!ChangeRowOperation(e.Row))
            {
                // When the check fails, the edit is cancelled and the selection stays on the
                // edited row so the Days value can be corrected.
                e.Cancel = true;
                gridInputAddRow.Row = e.Row;
            }
            else
            {
                // On success the selection moves to the row after the edited one in the reloaded
                // grid, in the same column.
                gridInputAddRow.Row = e.Row + 1;
                gridInputAddRow.Col = SelectedColmn;
            }

        }
        /// <summary>
        /// 删除当前行
        /// </summary>
        private void DeleteRowOperation()
        {
            #region 当前行为新增行时，不能删除
            // Nothing is deleted when the grid has only fixed rows or when the selection is on the
            // last fixed row.
            if (this.gridInputAddRow.Rows.Count == this.gridInputAddRow.Rows.Fixed || this.gridInputAddRow.Row == this.gridInputAddRow.Rows.Fixed - 1)
                return;
            #endregion

            int CurrentRow = this.gridInputAddRow.Row;//获取当前行
            int SelectedColmn = gridInputAddRow.Col;
            this.gridInputAddRow.Col = -1;
            this.gridInputAddRow.Col = SelectedColmn;
            // A selection index inside the fixed rows is raised to the first data row, so the
            // re-derivation and the final Row assignment use a data row.
            if (CurrentRow < this.gridInputAddRow.Rows.Fixed) CurrentRow = this.gridInputAddRow.Rows.Fixed;
            // DelRow takes the grid's current Row, not the adjusted CurrentRow; the remaining rows
            // are then re-derived and reloaded through ChangeRowOperation.
            gridInputAddRow.DelRow(this.gridInputAddRow.Row);//删除当前行
            //删除操作之后跳转至下一行
            ChangeRowOperation(CurrentRow);
            this.gridInputAddRow.Col = SelectedColmn;
            // The selection returns to the same row index, which after the reload holds the row
            // that followed the deleted one, if there is one.
            this.gridInputAddRow.Row = CurrentRow;
        }
        /// <summary>
        /// 对按键的功能设置
        /// </summary>
        private void Ar_BillAge_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                //按F6键的功能
                case Keys.F6:
                    // F6 runs the same save as the toolbar button, but only while that button is
                    // enabled.
                    if (SaveButton.Enabled) SaveButtonOperation();
                    break;
            }
        }


        /// <summary>
        /// 获取网格行数据
        /// </summary>
        /// <param name="CurrentRow">当前行</param>
        /// <param name="IsSave">是否是保存操作，保存操作获取该网格中全部显示数据</param>
        /// <param name="dtDataTable">网格行数据的DataTable</param>
        /// <returns>获取数据是否成功</returns>
        private bool GetGridData(int CurrentRow, bool IsSave, out DataTable dtDataTable)
        {
            // With no rows at all, fixed rows included, no table is produced and the caller stops.
            if (gridInputAddRow.Rows.Count == 0)
            {
                dtDataTable = null;
                return false;
            }

            #region 构造数据源表
            // The table name matches the table the query returns, and the column names must match
            // the grid column IDs for the table to bind back to the grid.
            DataTable TableReturn = new DataTable("GridDataTable");
            //构造列名,这些列名与网格中列的ID一致
           
            TableReturn.Columns.Add("BillAgeID");
            TableReturn.Columns.Add("StartDays");
            TableReturn.Columns.Add("EndDays");
            TableReturn.Columns.Add("SEDays");
            TableReturn.Columns.Add("Days");
            #endregion

            //如果当前行为恢复行号，则将网格中的数据全部放入到dtDataTable中，不再单进行判断
            if (CurrentRow < gridInputAddRow.Rows.Fixed)
            {
                int j;
                // A fixed-row index means no data row is current. The rows are scanned for any
                // value in the OperationColumnID column, and if none has one, an empty table is
                // returned as success.
                for (j = gridInputAddRow.Rows.Fixed; j < gridInputAddRow.Rows.Count; j++)
                {
                    if ((gridInputAddRow[j, OperationColumnID]) != null)
                    {
                        break;
                    }
                }
                if (j == gridInputAddRow.Rows.Count)
                {
                    dtDataTable = TableReturn;
                    return true;
                }
            }
            //循环网格中的每一行，将网格中的数据放入到dtDataTable中
            for (int i = gridInputAddRow.Rows.Fixed; i < gridInputAddRow.Rows.Count; i++)
            {

                // Rows with neither an ID nor a Days value are skipped, so blank rows add nothing.
                if (gridInputAddRow[i, "BillAgeID"] == null && gridInputAddRow[i, "Days"] == null) continue;

                #region 表中加入数值
               DataRow dr = TableReturn.NewRow();
                // BillAgeID is numbered from the grid row index rather than read from the grid, so
                // IDs follow display order; with one fixed row, the data rows get 1, 2, 3.
                dr["BillAgeID"] = i;
                //帐龄起始天数
                if (gridInputAddRow[i, "Days"] == null)
                {
                    // A row that has an ID but no Days value counts as starting at day 0.
                    dr["StartDays"] = 0;
                    dr["Days"] = 0;
                }
                else
                { 
                    // StartDays and Days both take the entered text parsed as an integer; EndDays
                    // and SEDays are placeholders that the pass below fills in.
                    dr["StartDays"] = int.Parse(gridInputAddRow[i, "Days"].ToString());
                    dr["Days"] = int.Parse(gridInputAddRow[i, "Days"].ToString());
                }
                //帐龄结束天数
                dr["EndDays"] = 0;
                //表中各天数间段列名
                dr["SEDays"] = "";
                TableReturn.Rows.Add(dr);
                #endregion
            }
            //检查输入字段信息合法性
            if (TableReturn.Rows.Count == 0)
            {
                // If every row was skipped, the empty table is returned as success and no ordering
                // check is needed.
                dtDataTable = TableReturn;
                return true;
            }
            // The walk runs from the last row upward. Each row ends one day before the next row
            // starts, and the last row is open-ended; for example, starts 0, 30 and 60 give 0-29,
            // 30-59, and a last row with EndDays int.MaxValue labelled as overdue for more than 60
            // days.
            for (int i = TableReturn.Rows.Count-1; i >=0; i--)
            {
                if (i == TableReturn.Rows.Count - 1)
                {
                    TableReturn.Rows[i]["EndDays"] = int.MaxValue;
                    TableReturn.Rows[i]["SEDays"] = "过期" + TableReturn.Rows[i]["StartDays"].ToString() + "天以上";
                }
                else
                {
                    
                    // Start days must rise strictly. A next start equal to or below the current
                    // one, such as 30 followed by 30, shows an error and fails the whole build.
                    if (int.Parse(TableReturn.Rows[i + 1]["StartDays"].ToString()) <= int.Parse(TableReturn.Rows[i]["StartDays"].ToString()))
                    {
                        MessageWindow.Show("帐龄总天数应从小到大！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        dtDataTable = null;
                        return false;
                    }
                    TableReturn.Rows[i]["EndDays"] = int.Parse(TableReturn.Rows[i + 1]["StartDays"].ToString()) - 1;
                    TableReturn.Rows[i]["SEDays"] = TableReturn.Rows[i]["StartDays"].ToString() + "-" + TableReturn.Rows[i]["EndDays"].ToString() + "天";  
                }
                
            }
            // Days only mirrors StartDays for editing, so on save it is dropped, leaving
            // BillAgeID, StartDays, EndDays and SEDays for the insert object.
            if (IsSave) TableReturn.Columns.Remove("Days");
            dtDataTable = TableReturn;
           
            return true;
        }
        #endregion

        #endregion

    }
}
