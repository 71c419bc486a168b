/*
 * Base for input forms. Initialization records the form state, asks the server for the style rows
 * of a style code, and pushes those rows, the code and the state into every GridInput at any depth
 * among the form's controls. If the server fails, it shows the server's message instead. Print
 * setup, preview and print share one PageSettings object per style code for the life of the form.
 * A choice made in page setup for a code therefore carries over to later previews and prints of
 * that code.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

namespace ZENLEREX.Win.Frm
{
    /// <summary>
    /// 录入窗体基类
    /// </summary>
    public class FrmBaseInput : Form
    {
        #region 类变量
        /// <summary>
        /// 窗体功能状态
        /// </summary>
        protected WinFunState _State = WinFunState.DEFAULT;
        /// <summary>
        /// 各界面风格编码的打印页面设置
        /// </summary>
        private readonly Dictionary<string, PageSettings> _PageSettings = new Dictionary<string, PageSettings>();
        #endregion

        #region 属性
        /// <summary>
        /// 是否显示状态说明
        /// </summary>
        public bool StateExplain { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// 录入窗体初始化：取界面风格，交给窗体上的各表格
        /// </summary>
        /// <param name="stylesCode">界面风格编码</param>
        /// <param name="state">窗体功能状态</param>
        protected void CommonlyInputInitialize(string stylesCode, WinFunState state)
        {
            // Set before the query so that SetGridStyles hands the new state to the grids. On
            // failure the grids are not touched, so they keep their earlier state even though
            // _State has changed.
            _State = state;
            // Conditions travel as a table named after the condition, holding one row in a Value
            // column, the same shape CreatInDataSet uses for ObjectCode.
            DataSet dsCondition = new AccessDataSet().CreatInDataSet("Sys_InputControlsStyles_Query");
            DataTable dtbCondition = dsCondition.Tables.Add("StylesCode");
            dtbCondition.Columns.Add("Value");
            dtbCondition.Rows.Add(stylesCode);
            DataSet dsReturnCondition = new DataSet();
            // Execute replaces dsReturnCondition through ref. This code expects a BaseSetDataTable
            // table on success and an Exception table with a Message column on failure.
            if (StaticVariable.sZENLEREXWebService.Execute(dsCondition, ref dsReturnCondition))
            {
                SetGridStyles(Controls, stylesCode, dsReturnCondition.Tables["BaseSetDataTable"]);
            }
            else
            {
                // Only the first exception row is shown, trimmed of surrounding spaces.
                MessageWindow.Show(dsReturnCondition.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 把界面风格交给各层控件中的表格
        /// </summary>
        private void SetGridStyles(Control.ControlCollection controls, string stylesCode, DataTable stylesData)
        {
            // Recurses through every nesting level, including a grid's own child controls, so
            // grids placed inside panels or other containers are reached too.
            foreach (Control control in controls)
            {
                GridInput grid = control as GridInput;
                if (grid != null)
                {
                    // Setting StylesData does not restyle data that is already bound. Captions and
                    // widths are applied only on the next GridDataSource assignment.
                    grid.StylesData = stylesData;
                    grid.GridStylesCode = stylesCode;
                    grid.OperationState = _State;
                }
                SetGridStyles(control.Controls, stylesCode, stylesData);
            }
        }

        /// <summary>
        /// 取界面风格编码的页面设置，初次使用时创建
        /// </summary>
        private PageSettings GetPageSettings(string stylesCode)
        {
            // Creates the PageSettings for a code on first use and returns the same object
            // afterwards. For example, if setup for code X chooses landscape, later
            // PrintOperation(X) and PrintViewOperation(X) get that same landscape object.
            if (!_PageSettings.ContainsKey(stylesCode))
            {
                _PageSettings[stylesCode] = new PageSettings();
            }
            return _PageSettings[stylesCode];
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        protected void PrintSetupOperation(string stylesCode)
        {
            // The dialog result is not checked, because the dialog itself writes accepted choices
            // into the shared PageSettings object.
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.PageSettings = GetPageSettings(stylesCode);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        protected void PrintViewOperation(string stylesCode, C1FlexGrid grid)
        {
            // The grid's document is given this code's PageSettings before each preview, so the
            // latest setup choice is used.
            grid.PrintParameters.PrintDocument.DefaultPageSettings = GetPageSettings(stylesCode);
            grid.PrintGrid(stylesCode, PrintGridFlags.ShowPreviewDialog);
        }

        /// <summary>
        /// 打印
        /// </summary>
        protected void PrintOperation(string stylesCode, C1FlexGrid grid)
        {
            grid.PrintParameters.PrintDocument.DefaultPageSettings = GetPageSettings(stylesCode);
            // PrintGridFlags.None prints straight away without showing a preview.
            grid.PrintGrid(stylesCode, PrintGridFlags.None);
        }
        #endregion
    }
}
