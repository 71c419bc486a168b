/*
 * Input grid built on C1FlexGrid. It carries designer-set options plus the style data, style code
 * and form state that FrmBaseInput pushes in. Binding a DataTable through GridDataSource also
 * applies the style rows' captions and widths to the matching columns. StylesData must therefore
 * be set before binding for that styling to take effect.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENLEREX.Win.Common;

namespace ZENLEREX.Win.UserControl
{
    /// <summary>
    /// 录入表格
    /// </summary>
    public class GridInput : C1FlexGrid
    {
        #region 设计器设置
        public string[] Colmns { get; set; }
        public bool CopyOperation { get; set; }
        public int DataRows { get; set; }
        public string DataTableName { get; set; }
        public int FixedRowHeigth { get; set; }
        public string GridStylesCode { get; set; }
        public WinFunState OperationState { get; set; }
        public bool Print { get; set; }
        public bool ReferenceDataOperation { get; set; }
        public bool Resume { get; set; }
        public bool ReturnData { get; set; }
        public int RowHeigth { get; set; }
        public string SelectColumnName { get; set; }
        public bool ShowDelete { get; set; }
        public bool ShowErrMessage { get; set; }
        public bool ShowFixedRowInput { get; set; }
        public bool ShowInsert { get; set; }
        public bool ShowSelectColumn { get; set; }
        public bool ShowSumGrid { get; set; }
        public string[] StylesDataColmns { get; set; }
        public DataSet StylesDatas { get; set; }
        public Color SumGridBackColor { get; set; }
        public string SumLabel { get; set; }
        #endregion

        #region 属性
        /// <summary>
        /// 界面风格数据（ColumnName、Caption、Width）
        /// </summary>
        public DataTable StylesData { get; set; }

        /// <summary>
        /// 表格数据源：绑定后按界面风格设置各列标题和宽度
        /// </summary>
        public DataTable GridDataSource
        {
            get
            {
                // Gives null when the current source is not a DataTable, for example a DataView or
                // nothing.
                return DataSource as DataTable;
            }
            set
            {
                // Bound first so that the table's columns exist before they are looked up by name
                // below.
                DataSource = value;
                // With no table or no style rows, the columns keep their default headers and
                // widths.
                if (value == null || StylesData == null)
                {
                    return;
                }
                foreach (DataRow drStyle in StylesData.Rows)
                {
                    // A style row whose ColumnName is not among the grid's columns gets null here
                    // and is skipped.
                    DataGridViewColumn column = Columns[drStyle["ColumnName"].ToString()];
                    if (column != null)
                    {
                        column.HeaderText = drStyle["Caption"].ToString();
                        // Width must convert to an integer: "120" gives 120, while an empty or
                        // DBNull value throws.
                        column.Width = Convert.ToInt32(drStyle["Width"]);
                    }
                }
            }
        }
        #endregion
    }
}
