/*
 * Base class for input forms: it lays a form out from a per-code XML style file (title, help text
 * and grid column settings), prints or previews a grid under the form's title, and shows help on
 * request or on F1. CommonlyInputInitialize should run first, because it fills Text and the help
 * text that printing and help use. Page settings are kept per style code in a static dictionary,
 * so a setup chosen in PrintSetupOperation is reused by every later preview or print with that
 * code, even from other form instances. Each preview or print builds a fresh PrintDocument whose
 * page handler repeats the header row on every page and carries the next data row from one page to
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Win.Frm
{
    /// <summary>
    /// 录入窗体基类：按外观编码布局窗体，打印、预览、帮助
    /// </summary>
    public class FrmBaseInput : Form
    {
        /// <summary>
        /// 各外观编码的打印页面设置
        /// </summary>
        private static readonly Dictionary<string, PageSettings> _PageSettings = new Dictionary<string, PageSettings>();

        /// <summary>
        /// 帮助信息
        /// </summary>
        private string _HelpText = string.Empty;

        /// <summary>
        /// KeyPreview lets the form see F1 before the focused child control does, so OnKeyDown can
        /// show help from anywhere on the form.
        /// </summary>
        public FrmBaseInput()
        {
            KeyPreview = true;
        }

        public bool StateExplain { get; set; }

        /// <summary>
        /// 按外观编码读取外观数据(Styles\外观编码.xml)，设置窗体标题、帮助信息和各网格的列
        /// </summary>
        public void CommonlyInputInitialize(string stylesCode, int operationState)
        {
            DataSet styles = new DataSet();
            // The file is read from Styles\<code>.xml under the executable's folder, and ReadXml
            // throws when the file is missing.
            styles.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Styles", stylesCode + ".xml"));
            // Only the first Form row is used. If the Form or Column table is missing, the indexer
            // gives null and this line throws.
            Text = styles.Tables["Form"].Rows[0]["Title"].ToString();
            _HelpText = styles.Tables["Form"].Rows[0]["Help"].ToString();
            foreach (DataRow column in styles.Tables["Column"].Rows)
            {
                // Each Column row names a GridInput on this form. An unknown name gives null, and
                // the next line then throws.
                GridInput grid = (GridInput)CommonFunction.FindControl(this, column["Grid"].ToString());
                // Col is a column index that counts the fixed columns. The Name set here is what
                // GridDataSource matches DataTable column names against.
                Column col = grid.Cols[int.Parse(column["Col"].ToString())];
                col.Name = column["Name"].ToString();
                col.Caption = column["Caption"].ToString();
                col.Width = int.Parse(column["Width"].ToString());
                // bool.Parse accepts only "true" or "false" in any letter case, and any other text
                // throws.
                col.AllowEditing = bool.Parse(column["AllowEditing"].ToString());
            }
        }

        #region 打印
        /// <summary>
        /// 打印设置
        /// </summary>
        public void PrintSetupOperation(string stylesCode)
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                // The dialog edits the shared PageSettings object itself, so choosing OK keeps the
                // choice for later previews and prints with this code.
                dialog.PageSettings = GetPageSettings(stylesCode);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void PrintViewOperation(string stylesCode, Control control)
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                // The control must be a C1FlexGrid, or the cast throws.
                dialog.Document = CreatPrintDocument(stylesCode, (C1FlexGrid)control);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印到默认打印机
        /// </summary>
        public void PrintOperation(string stylesCode, Control control)
        {
            // Prints straight away with the document's printer settings, without showing a print
            // dialog.
            CreatPrintDocument(stylesCode, (C1FlexGrid)control).Print();
        }

        private static PageSettings GetPageSettings(string stylesCode)
        {
            // Creates default settings the first time a code is requested. Because the dictionary
            // is static, all forms share these settings.
            if (!_PageSettings.ContainsKey(stylesCode)) _PageSettings.Add(stylesCode, new PageSettings());
            return _PageSettings[stylesCode];
        }

        /// <summary>
        /// 打印文档：窗体标题，其下网格的可见列（列标题和各行）
        /// </summary>
        private PrintDocument CreatPrintDocument(string stylesCode, C1FlexGrid grid)
        {
            PrintDocument document = new PrintDocument();
            document.DocumentName = Text;
            // This assigns the shared object by reference, so a later page setup also reaches this
            // document.
            document.DefaultPageSettings = GetPageSettings(stylesCode);
            // This variable is captured by both handlers and keeps its value between PrintPage
            // calls, which is how each page knows where to resume.
            int first = 0; //本页的第一数据行
            // Resetting on every print run makes a second preview or print start again at the
            // first data row, just past the fixed rows.
            document.BeginPrint += delegate { first = grid.Rows.Fixed; };
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                //以1/100英寸为绘制单位；Mono打印时文字总按磅绘制，故打印（非预览）以磅×0.72绘制，文字与表格线同一单位
                //Mono打印各页共用同一Graphics，页末复原
                GraphicsState state = e.Graphics.Save();
                if (!document.PrintController.IsPreview)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    e.Graphics.ScaleTransform(0.72f, 0.72f);
                }
                float top = e.MarginBounds.Top;
                using (Font titleFont = new Font(Font.FontFamily, 16, FontStyle.Bold))
                {
                    e.Graphics.DrawString(Text, titleFont, Brushes.Black, e.MarginBounds.Left, top);
                    // The title takes twice its own line height, which leaves a gap before the
                    // grid.
                    top += e.Graphics.MeasureString(Text, titleFont).Height * 2;
                }
                // The row height is the body text height plus 6 units. Text is drawn 2 units in
                // and 3 units down, so it sits inside the cell border.
                float height = e.Graphics.MeasureString(Text, Font).Height + 6;
                for (int row = 0; row < grid.Rows.Count; row++, top += height)
                {
                    //每页先打列标题，再从本页的第一数据行续打，到下边距换页
                    if (row == grid.Rows.Fixed) row = first;
                    // The test row > first always prints the header and at least one data row,
                    // even when they do not fit, so printing always moves forward.
                    if (row > first && top + height > e.MarginBounds.Bottom)
                    {
                        first = row;
                        e.HasMorePages = true;
                        break;
                    }
                    float left = e.MarginBounds.Left;
                    for (int col = 0; col < grid.Cols.Count; col++)
                    {
                        // Hidden columns are skipped and take up no width.
                        if (!grid.Cols[col].Visible) continue;
                        e.Graphics.DrawRectangle(Pens.Black, left, top, grid.Cols[col].Width, height);
                        // Header rows show the column captions and data rows show the cell values.
                        // An empty cell gives an empty string through Convert.ToString(null).
                        e.Graphics.DrawString(Convert.ToString(row < grid.Rows.Fixed ? grid.Cols[col].Caption : grid[row, col]), Font, Brushes.Black, left + 2, top + 3);
                        left += grid.Cols[col].Width;
                    }
                }
                e.Graphics.Restore(state);
            };
            return document;
        }
        #endregion

        #region 帮助
        /// <summary>
        /// 显示本窗体外观编码的帮助信息(F1)
        /// </summary>
        public void HelpOperation()
        {
            // Shows whatever help text the last CommonlyInputInitialize read, or empty text before
            // that has run.
            MessageWindow.Show(_HelpText, StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The key is not marked as handled, so base KeyDown subscribers still receive F1 after
            // the help is shown.
            if (e.KeyCode == Keys.F1) HelpOperation();
            base.OnKeyDown(e);
        }
        #endregion
    }
}
