using ZENLEREX.Win.Common;
using C1.Win.C1FlexGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ZENLEREX.Client.Bud
{
    public class Bud_FixItemList : ZENLEREX.Win.Frm.FrmBaseInput
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Bud_FixItemList()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Bud_FixItemList));
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageListBase = new System.Windows.Forms.ImageList(this.components);
            this.gridInputAddRow = new ZENLEREX.Win.UserControl.GridInput();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolBarBase = new System.Windows.Forms.ToolBar();
            this.PrintSetButton = new System.Windows.Forms.ToolBarButton();
            this.PrintButton = new System.Windows.Forms.ToolBarButton();
            this.PrintViewButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton = new System.Windows.Forms.ToolBarButton();
            this.SaveButton = new System.Windows.Forms.ToolBarButton();
            this.ExitButton = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridInputAddRow)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 42);
            this.panel1.TabIndex = 13;
            // 
            // imageListBase
            // 
            this.imageListBase.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListBase.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListBase.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBase.ImageStream")));
            this.imageListBase.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(221)))), ((int)(((byte)(231)))));
            // 
            // gridInputAddRow
            // 
            this.gridInputAddRow.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
            this.gridInputAddRow.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gridInputAddRow.CellButtonImage = ((System.Drawing.Image)(resources.GetObject("gridInputAddRow.CellButtonImage")));
            this.gridInputAddRow.Colmns = null;
            this.gridInputAddRow.ColumnInfo = "5,1,0,0,0,75,Columns:";
            this.gridInputAddRow.CopyOperation = false;
            this.gridInputAddRow.DataRows = 8;
            this.gridInputAddRow.DataTableName = "";
            this.gridInputAddRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInputAddRow.FixedRowHeigth = 21;
            this.gridInputAddRow.GridDataSource = null;
            this.gridInputAddRow.GridStylesCode = "";
            this.gridInputAddRow.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.gridInputAddRow.Location = new System.Drawing.Point(0, 0);
            this.gridInputAddRow.Name = "gridInputAddRow";
            this.gridInputAddRow.OperationState = 0;
            this.gridInputAddRow.Print = false;
            this.gridInputAddRow.ReferenceDataOperation = false;
            this.gridInputAddRow.Resume = true;
            this.gridInputAddRow.ReturnData = true;
            this.gridInputAddRow.RowHeigth = 21;
            this.gridInputAddRow.Rows.Count = 9;
            this.gridInputAddRow.Rows.DefaultSize = 18;
            this.gridInputAddRow.SelectColumnName = "";
            this.gridInputAddRow.ShowDelete = false;
            this.gridInputAddRow.ShowErrMessage = false;
            this.gridInputAddRow.ShowFixedRowInput = false;
            this.gridInputAddRow.ShowInsert = false;
            this.gridInputAddRow.ShowSelectColumn = false;
            this.gridInputAddRow.ShowSumGrid = false;
            this.gridInputAddRow.Size = new System.Drawing.Size(608, 216);
            this.gridInputAddRow.StyleInfo = "Normal{Font:宋体, 9pt;}\tAlternate{}\tFixed{BackColor:Control;ForeColor:ControlText;Bo" +
                "rder:Flat,1,ControlDark,Both;}\tHighlight{BackColor:Highlight;ForeColor:Highligh" +
                "tText;}\tFocus{}\tEditor{}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tF" +
                "rozen{BackColor:Beige;}\tNewRow{}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1," +
                "ControlDarkDark,Both;}\tSelectedColumnHeader{}\tSelectedRowHeader{}\tGrandTotal{B" +
                "ackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor" +
                ":White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackC" +
                "olor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;Fore" +
                "Color:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{B" +
                "ackColor:ControlDarkDark;ForeColor:White;}\t";
            this.gridInputAddRow.StylesData = null;
            this.gridInputAddRow.StylesDataColmns = null;
            this.gridInputAddRow.StylesDatas = null;
            this.gridInputAddRow.SumGridBackColor = System.Drawing.Color.Empty;
            this.gridInputAddRow.SumLabel = "";
            this.gridInputAddRow.TabIndex = 16;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.gridInputAddRow);
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(608, 216);
            this.panel2.TabIndex = 17;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.Controls.Add(this.toolBarBase);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(608, 42);
            this.panel3.TabIndex = 14;
            // 
            // toolBarBase
            // 
            this.toolBarBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBarBase.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarBase.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.PrintSetButton,
            this.PrintButton,
            this.PrintViewButton,
            this.toolBarButton,
            this.SaveButton,
            this.ExitButton});
            this.toolBarBase.ButtonSize = new System.Drawing.Size(37, 39);
            this.toolBarBase.Divider = false;
            this.toolBarBase.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarBase.DropDownArrows = true;
            this.toolBarBase.ImageList = this.imageListBase;
            this.toolBarBase.Location = new System.Drawing.Point(8, 0);
            this.toolBarBase.Name = "toolBarBase";
            this.toolBarBase.ShowToolTips = true;
            this.toolBarBase.Size = new System.Drawing.Size(609, 43);
            this.toolBarBase.TabIndex = 13;
            this.toolBarBase.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarBase_ButtonClick_1);
            // 
            // PrintSetButton
            // 
            this.PrintSetButton.ImageIndex = 1;
            this.PrintSetButton.Tag = "PrintSetButton";
            this.PrintSetButton.Text = "设置";
            this.PrintSetButton.ToolTipText = "打印设置";
            // 
            // PrintButton
            // 
            this.PrintButton.ImageIndex = 0;
            this.PrintButton.Tag = "PrintButton";
            this.PrintButton.Text = "打印";
            this.PrintButton.ToolTipText = "打印当前表格内容";
            // 
            // PrintViewButton
            // 
            this.PrintViewButton.ImageIndex = 2;
            this.PrintViewButton.Tag = "PrintViewButton";
            this.PrintViewButton.Text = "预览";
            this.PrintViewButton.ToolTipText = "打印预览";
            // 
            // toolBarButton
            // 
            this.toolBarButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SaveButton
            // 
            this.SaveButton.ImageIndex = 12;
            this.SaveButton.Tag = "SaveButton";
            this.SaveButton.Text = "导入";
            // 
            // ExitButton
            // 
            this.ExitButton.ImageIndex = 10;
            this.ExitButton.Tag = "ExitButton";
            this.ExitButton.Text = "退出";
            // 
            // Bud_FixItemList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(236)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(608, 293);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Bud_FixItemList";
            this.StateExplain = false;
            this.Load += new System.EventHandler(this.Bud_FixItemList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridInputAddRow)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        #region 类变量
        /// <summary>
        ///窗口界面风格类型字符串
        /// </summary>        
        private string _InputControlsStylesCode = string.Empty;
        /// <summary>
        /// 查询条件
        /// </summary>
        private string _QueryConditionCode = string.Empty;
        /// <summary>
        /// 查询条件
        /// </summary>
        private string _QueryConditionName = string.Empty;
        /// <summary>
        /// 查询条件
        /// </summary>
        private string _QueryConditionCodeText = string.Empty;
        /// <summary>
        /// 查询条件
        /// </summary>
        private string _QueryConditionNameText = string.Empty;
        /// <summary>
        /// 查询条件
        /// </summary>
        private DataSet _QueryCondition;
        /// <summary>
        /// Server端进行查询操作的对象代码
        /// </summary>
        private string _ServerQueryOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行插入操作的对象代码
        /// </summary>
        private string _ServerInsertOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行进行修改操作的对象代码
        /// </summary>
        private string _ServerUpdateOperationObjectCode = string.Empty;
        /// <summary>
        /// Server端进行进行删除操作的对象代码
        /// </summary>
        private string _ServerDelOperationObjectCode = string.Empty;
        /// <summary>
        /// 业务操作返回的ID列名
        /// </summary>
        private string _OperationColumnID = string.Empty;
       
        #endregion
      
        #region windows设计器代码
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ImageList imageListBase;
        private ZENLEREX.Win.UserControl.GridInput gridInputAddRow;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        public System.Windows.Forms.ToolBar toolBarBase;
        private System.Windows.Forms.ToolBarButton PrintSetButton;
        private System.Windows.Forms.ToolBarButton PrintButton;
        private System.Windows.Forms.ToolBarButton PrintViewButton;
        private System.Windows.Forms.ToolBarButton toolBarButton;
        private System.Windows.Forms.ToolBarButton SaveButton;
        private System.Windows.Forms.ToolBarButton ExitButton;
        #endregion

        #region 属性
        /// <summary>
        /// 控件组外观编码
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("控件组外观编码")]
        public string InputControlsStylesCode
        {
            get
            {
                return this._InputControlsStylesCode;
            }

            set
            {
                this._InputControlsStylesCode = value;
            }

        }
      
        /// <summary>
        /// 查询条件
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("查询条件代码")]
        public string QueryConditionCode
        {
            get
            {
                return this._QueryConditionCode;
            }

            set
            {
                this._QueryConditionCode = value;
            }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("查询条件名称")]
        public string QueryConditionName
        {
            get
            {
                return this._QueryConditionName;
            }

            set
            {
                this._QueryConditionName = value;
            }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("查询条件代码内容")]
        public string QueryConditionCodeText
        {
            get
            {
                return this._QueryConditionCodeText;
            }

            set
            {
                this._QueryConditionCodeText = value;
            }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("查询条件名称内容")]
        public string QueryConditionNameText
        {
            get
            {
                return this._QueryConditionNameText;
            }

            set
            {
                this._QueryConditionNameText = value;
            }
        }
        /// <summary>
        /// Server端进行查询操作的对象代码
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行查询操作的对象代码")]
        public string ServerQueryOperationObjectCode
        {
            get
            {
                return this._ServerQueryOperationObjectCode;
            }

            set
            {
                this._ServerQueryOperationObjectCode = value;
            }
        }
        /// <summary>
        /// Server端进行插入操作的对象代码
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行插入操作的对象代码")]
        public string ServerInsertOperationObjectCode
        {
            get
            {
                return this._ServerInsertOperationObjectCode;
            }

            set
            {
                this._ServerInsertOperationObjectCode = value;
            }
        }
        /// <summary>
        /// Server端进行修改操作的对象代码
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行修改操作的对象代码")]
        public string ServerUpdateOperationObjectCode
        {
            get
            {
                return this._ServerUpdateOperationObjectCode;
            }

            set
            {
                this._ServerUpdateOperationObjectCode = value;
            }
        }
        /// <summary>
        /// Server端进行删除操作的对象代码
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("Server端进行删除操作的对象代码")]
        public string ServerDelOperationObjectCode
        {
            get
            {
                return this._ServerDelOperationObjectCode;
            }

            set
            {
                this._ServerDelOperationObjectCode = value;
            }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        [CategoryAttribute("新增"), DescriptionAttribute("查询条件")]
        public DataSet ServerQueryCondition
        {
            get
            {
                return this._QueryCondition;
            }

            set
            {
                this._QueryCondition = value;
            }
        }


        #endregion

        #region 窗体的基本方法
        //===本控件状态参数说明======
        //WinFunState.DEFAULT=0   引用状态
        //WinFunState.ADD=1       新增状态
        //WinFunState.Edit=2      编辑状态
        

        /// <summary>
        /// 窗体载入时
        /// </summary>
        private void Bud_FixItemList_Load(object sender, System.EventArgs e)
        {
            this.ServerQueryOperationObjectCode = "Bud_FixItem_QueryAll";
            this.ServerInsertOperationObjectCode = "Bud_FixItem_Insert";
            this.InputControlsStylesCode = "Bud_FixItemList";
            CommonlyInputInitialize(this.InputControlsStylesCode, WinFunState.DEFAULT);
            QueryFixOperation();
        }
        
        /// <summary>
        /// 确认按钮操作
        /// </summary>
        private void SaveButtonOperation()
        {
            string strShortCode;
            int count;
            if (gridInputAddRow.Rows.Count > gridInputAddRow.Rows.Fixed)//有数据
            {
                strShortCode = "";
                for (count = 0; count < gridInputAddRow.Rows.Count; count++)
                {
                    if (gridInputAddRow.Rows[count]["SelectFlag"].ToString() == "True")
                    {
                        strShortCode = strShortCode + gridInputAddRow.Rows[count]["FixIetmCode"].ToString() + ",";
                    }
                }
                if (strShortCode == "")
                {
                    return;
                }
                strShortCode = strShortCode.Substring(0, strShortCode.Length - 1);
                DataSet dsCondition = new AccessDataSet().CreatInDataSet("Bud_FixItem_Insert");
                DataTable dtbCondition = new DataTable("FixIetmCode");
                dtbCondition.Columns.Add("Value");
                DataRow drCondition = dtbCondition.NewRow();
                drCondition["Value"] = strShortCode;
                dtbCondition.Rows.Add(drCondition);
                dsCondition.Tables.Add(dtbCondition);
                DataSet dsReturnCondition = null;
                if (StaticVariable.sZENLEREXWebService.Execute(dsCondition, ref dsReturnCondition))
                {
                    //成功
                    MessageWindow.Show("导入完毕！", StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageWindow.Show(dsReturnCondition.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else //没有数据
            {
                return;
            }

        }
       
        #endregion
        #region 方法
        
        private void PrintSetButtonOperation()
        {
            PrintSetupOperation(InputControlsStylesCode);
        }
        private void PrintViewButtonOperation()
        {
            PrintViewOperation(InputControlsStylesCode, gridInputAddRow);
        }
        private void PrintButtonOperation()
        {
            PrintOperation(InputControlsStylesCode, gridInputAddRow);
        }
        /// <summary>
        /// 安全性操作
        /// </summary>
        /// <returns>是否有安全性操作</returns>
        private bool SecurityOperation()
        {
            string FunctionCode = "Bud_FixItemList";
            return CommonFunction.Security(FunctionCode);
        }
        #endregion

        private void toolBarBase_ButtonClick_1(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Tag == null) { return; }
            else
            {
                switch (e.Button.Tag.ToString())
                {
                    #region 退出
                    case "ExitButton":
                        //退出时重置表格到0行。
                        gridInputAddRow.Row = 0;
                        Close();
                        break;
                    #endregion
                    #region 打印
                    case "PrintSetButton":
                        PrintSetButtonOperation();
                        break;

                    case "PrintButton":
                        PrintButtonOperation();
                        break;

                    case "PrintViewButton":
                        PrintViewButtonOperation();

                        break;
                    case "SaveButton":
                        SaveButtonOperation();
                        break;
                    #endregion


                }
            }
        }

        /// <summary>
        /// 查询固定项信息
        /// </summary>
        private void QueryFixOperation()
        {
            DataSet dsQueryCondition = new AccessDataSet().CreatInDataSet("Bud_FixItem_QueryAll");
            DataSet dsReturnCondition = new DataSet();
            if (StaticVariable.sZENLEREXWebService.Execute(dsQueryCondition, ref dsReturnCondition))
            {
                //成功
                gridInputAddRow.GridDataSource = dsReturnCondition.Tables["BaseSetDataTable"];

            }
            else
            {
                MessageWindow.Show(dsReturnCondition.Tables["Exception"].Rows[0]["Message"].ToString().Trim(), StaticVariable.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

    }
}
