// 替身：代替 C1.Win.C1FlexGrid 表格控件（无注册源提供），以 DataGridView 实现所调用的成员。
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Each enum here lists only the members this program uses, whereas the library's enums define
    /// more.
    /// </summary>
    public enum AllowMergingEnum
    {
        Spill
    }

    public enum AllowSortingEnum
    {
        None
    }

    public enum KeyActionEnum
    {
        None
    }

    public enum PrintGridFlags
    {
        None,
        ShowPreviewDialog
    }

    /// <summary>
    /// 表格：第 0 行为标题行（固定行），其后为数据行
    /// </summary>
    public class C1FlexGrid : DataGridView
    {
        /// <summary>
        /// 打印时的下一数据行
        /// </summary>
        private int _PrintRow;

        public C1FlexGrid()
        {
            AllowUserToAddRows = false;
            Rows = new RowCollection(this);
            PrintParameters.PrintDocument.BeginPrint += delegate { _PrintRow = 0; };
            PrintParameters.PrintDocument.PrintPage += PrintDocument_PrintPage;
        }

        #region 设置
        /// <summary>
        /// These settings are only stored in this stub and change nothing. In C1FlexGrid they drive
        /// merging, sorting, the Enter key, cell button images, and column and style layout.
        /// </summary>
        public AllowMergingEnum AllowMerging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; }
        public KeyActionEnum KeyActionEnter { get; set; }
        public Image CellButtonImage { get; set; }
        public string ColumnInfo { get; set; }
        public string StyleInfo { get; set; }
        #endregion

        public new RowCollection Rows { get; }
        public PrintParameters PrintParameters { get; } = new PrintParameters();

        /// <summary>
        /// 当前行（含固定行），0 为无
        /// </summary>
        public int Row
        {
            get
            {
                return CurrentCell == null ? 0 : CurrentCell.RowIndex + Rows.Fixed;
            }
            set
            {
                CurrentCell = value < Rows.Fixed ? null : base.Rows[value - Rows.Fixed].Cells[0];
            }
        }

        /// <summary>
        /// 勾选即提交到数据源，刚打的勾立即计入
        /// </summary>
        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (CurrentCell is DataGridViewCheckBoxCell)
            {
                EndEdit();
            }
        }

        /// <summary>
        /// 打印或预览表格
        /// </summary>
        public void PrintGrid(string docName, PrintGridFlags flags)
        {
            PrintDocument document = PrintParameters.PrintDocument;
            document.DocumentName = docName;
            if (flags == PrintGridFlags.ShowPreviewDialog)
            {
                //预览会换掉打印控制器，预览后还原
                PrintController controller = document.PrintController;
                using (PrintPreviewDialog dialog = new PrintPreviewDialog())
                {
                    dialog.Document = document;
                    dialog.ShowDialog(FindForm());
                }
                document.PrintController = controller;
            }
            else
            {
                document.Print();
            }
        }

        /// <summary>
        /// 每页先打标题行，再打数据行，页满换页
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            int height = RowTemplate.Height;
            int y = e.MarginBounds.Top;
            PrintRow(e.Graphics, e.MarginBounds.Left, y, height, -1);
            for (y += height; _PrintRow < RowCount && y + height <= e.MarginBounds.Bottom; y += height)
            {
                PrintRow(e.Graphics, e.MarginBounds.Left, y, height, _PrintRow++);
            }
            e.HasMorePages = _PrintRow < RowCount;
        }

        /// <summary>
        /// 打印一行，row 为 -1 时打印标题行；文字按路径绘制，打印和预览中都与线条对齐
        /// </summary>
        private void PrintRow(Graphics graphics, int x, int y, int height, int row)
        {
            foreach (DataGridViewColumn column in Columns)
            {
                if (!column.Visible)
                {
                    continue;
                }
                Rectangle cell = new Rectangle(x, y, column.Width, height);
                graphics.DrawRectangle(Pens.Black, cell);
                object value = row < 0 ? column.HeaderText : base.Rows[row].Cells[column.Index].FormattedValue;
                if (value is bool)
                {
                    ControlPaint.DrawCheckBox(graphics, x + 4, y + (height - 13) / 2, 13, 13, (bool)value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                }
                else
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddString(Convert.ToString(value), Font.FontFamily, (int)Font.Style, Font.SizeInPoints * 100 / 72, cell, new StringFormat { LineAlignment = StringAlignment.Center });
                        graphics.FillPath(Brushes.Black, path);
                    }
                }
                x += column.Width;
            }
        }
    }

    /// <summary>
    /// 行集合：Count 含固定行
    /// </summary>
    public class RowCollection
    {
        private readonly C1FlexGrid _Grid;

        public RowCollection(C1FlexGrid grid)
        {
            _Grid = grid;
        }

        /// <summary>
        /// Fixed is always one row in this stub, whereas C1FlexGrid lets the number of fixed rows
        /// be set.
        /// </summary>
        public int Fixed { get; } = 1;

        public int Count
        {
            get
            {
                return Fixed + _Grid.RowCount;
            }
            set
            {
                if (_Grid.ColumnCount > 0)
                {
                    _Grid.RowCount = value - Fixed;
                }
            }
        }

        /// <summary>
        /// 行高
        /// </summary>
        public int DefaultSize
        {
            get
            {
                return _Grid.RowTemplate.Height;
            }
            set
            {
                _Grid.RowTemplate.Height = value;
            }
        }

        public Row this[int index]
        {
            get
            {
                return new Row(_Grid, index);
            }
        }
    }

    /// <summary>
    /// 一行：按列名取单元格的值，固定行取标题
    /// </summary>
    public class Row
    {
        private readonly C1FlexGrid _Grid;
        private readonly int _Index;

        public Row(C1FlexGrid grid, int index)
        {
            _Grid = grid;
            _Index = index;
        }

        public object this[string columnName]
        {
            get
            {
                if (_Index < _Grid.Rows.Fixed)
                {
                    return _Grid.Columns[columnName].HeaderText;
                }
                return ((DataGridView)_Grid).Rows[_Index - _Grid.Rows.Fixed].Cells[columnName].Value;
            }
        }
    }

    /// <summary>
    /// 打印参数
    /// </summary>
    public class PrintParameters
    {
        public PrintDocument PrintDocument { get; } = new PrintDocument();
    }
}
