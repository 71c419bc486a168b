/*
 * Drives the fixed-item list form end to end against a temporary copy of ServerData.xml. Each test
 * points the shared web service at its own file, opens the form, ticks rows and clicks toolbar
 * buttons by Tag, then checks the grid, the recorded messages and the data file. A timer catches
 * each dialog or message box raised during an action, records it and closes it so the blocking
 * call returns. Parallel runs are disabled because all tests share the static web-service field
 * and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZENLEREX.Client.Bud;
using ZENLEREX.WebService;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZENLEREX.Tests
{
    /// <summary>
    /// 固定项列表窗体：从程序入口的方式打开，经工具栏操作
    /// </summary>
    public class Bud_FixItemListTests : IDisposable
    {
        /// <summary>
        /// Gets a new random name for each test instance, so no test sees another's imported rows;
        /// Dispose deletes the file.
        /// </summary>
        private readonly string _DataFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private Bud_FixItemList _Form;
        /// <summary>
        /// 弹出过的消息框：内容和图标
        /// </summary>
        private readonly List<Tuple<string, Icon>> _Messages = new List<Tuple<string, Icon>>();

        public Bud_FixItemListTests()
        {
            // Set in the constructor, before Open creates the form, so every server call the form
            // makes reads this test's file.
            StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(_DataFile);
        }

        public void Dispose()
        {
            _Form.Dispose();
            File.Delete(_DataFile);
        }

        private GridInput Grid
        {
            get
            {
                // Searches controls at all depths by name, and throws if no control has that name.
                return (GridInput)_Form.Controls.Find("gridInputAddRow", true)[0];
            }
        }

        /// <summary>
        /// 执行操作，其间弹出的对话框交给 onDialog 后关闭；消息框记入 _Messages
        /// </summary>
        private void Modal(Action action, Action<Form> onDialog = null)
        {
            // A WinForms timer ticks on the UI message loop, which a modal dialog keeps running.
            // The tick can therefore close the dialog that is blocking action.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // Takes a snapshot with ToList because closing a form changes
                // Application.OpenForms during the loop. The form under test and hidden forms are
                // left alone.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != _Form && f.Visible).ToList())
                {
                    // A dialog with a private msgbox_text field is treated as a message box, and
                    // its text and icon_image are read by reflection. Other dialogs are only
                    // handed to onDialog before being closed.
                    FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        _Messages.Add(Tuple.Create((string)text.GetValue(dialog), (Icon)dialog.GetType().GetField("icon_image", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)));
                    }
                    onDialog?.Invoke(dialog);
                    dialog.Close();
                }
            };
            timer.Start();
            action();
            // Disposed once action returns, by which time any modal dialog it opened has been
            // closed by a tick.
            timer.Dispose();
        }

        private void Open(bool withData = true)
        {
            if (withData)
            {
                // Open(false) leaves the data file absent so the server refuses. The source path
                // is relative to the test's working directory.
                File.Copy("ServerData.xml", _DataFile);
            }
            _Form = new Bud_FixItemList();
            // Showing the form may raise message boxes, which the refusal test expects, and Modal
            // records and closes them.
            Modal(_Form.Show);
        }

        /// <summary>
        /// 按 Tag 点击工具栏按钮
        /// </summary>
        private void Click(string tag, Action<Form> onDialog = null)
        {
            // Single throws if no button, or more than one, carries this Tag.
            ToolBarButton button = _Form.toolBarBase.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == tag);
            // OnButtonClick is protected, so it is invoked by reflection to raise ButtonClick as a
            // real click would.
            MethodInfo onButtonClick = typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Modal(() => onButtonClick.Invoke(_Form.toolBarBase, new object[] { new ToolBarButtonClickEventArgs(button) }), onDialog);
        }

        /// <summary>
        /// 像用户一样点击一行的勾选框
        /// </summary>
        private void Tick(int row)
        {
            // The row is a DataGridView index with no fixed row, so Tick(1) ticks the second data
            // row, which is Grid.Rows[2].
            DataGridViewCell cell = ((DataGridView)Grid).Rows[row].Cells["SelectFlag"];
            Grid.CurrentCell = cell;
            // Invoked through DataGridView by reflection, but the call is virtual, so C1FlexGrid's
            // override runs and commits the check-box edit.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, row) });
        }

        /// <summary>
        /// 对话框中指定文字的控件
        /// </summary>
        private static T Find<T>(Control root, string text) where T : Control
        {
            // Depth-first search that returns the first control of type T whose Text matches
            // exactly, mnemonic ampersand included, or null if none does.
            foreach (Control control in root.Controls)
            {
                if (control is T && control.Text == text)
                {
                    return (T)control;
                }
                T found = Find<T>(control, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private string[] ImportedCodes()
        {
            DataSet dsData = new DataSet();
            dsData.ReadXml(_DataFile);
            // Reads the file back from disk, so it sees only what the server wrote, in row order.
            return dsData.Tables["Bud_Item"].Rows.Cast<DataRow>().Select(r => r["FixIetmCode"].ToString()).ToArray();
        }

        #region 打开、退出
        [Fact]
        public void Open_ShowsFixedItemsUnderStyleCaptions()
        {
            Open();
            Assert.Empty(_Messages);
            // Count includes the fixed caption row, so 6 means five fixed items.
            Assert.Equal(6, Grid.Rows.Count);
            // Row 0 is the fixed row, so it yields the style captions rather than cell values.
            Assert.Equal(new[] { "选择", "固定项编码", "固定项名称" }, new[] { "SelectFlag", "FixIetmCode", "FixItemName" }.Select(c => Grid.Rows[0][c]));
            Assert.Equal("01", Grid.Rows[1]["FixIetmCode"]);
            Assert.Equal("水电费", Grid.Rows[5]["FixItemName"]);
            // Rows start unticked.
            Assert.Equal(false, Grid.Rows[5]["SelectFlag"]);
        }

        [Fact]
        public void Open_RefusedQueryShowsServerMessage()
        {
            Open(false);
            Assert.NotEmpty(_Messages);
            // Every recorded message must be the missing-file refusal, shown with the error icon.
            Assert.All(_Messages, m => Assert.Equal("数据文件不存在：" + _DataFile, m.Item1));
            Assert.All(_Messages, m => Assert.Same(SystemIcons.Error, m.Item2));
            // Only the fixed row is left, because no data rows were bound.
            Assert.Equal(Grid.Rows.Fixed, Grid.Rows.Count);
        }

        [Fact]
        public void Exit_ClosesWindow()
        {
            Open();
            Tick(2);
            int rowAtClose = -1;
            // Records the current row while the form closes. The test expects 0, meaning no
            // current cell, even though Tick(2) made one current.
            _Form.FormClosing += (sender, e) => rowAtClose = Grid.Row;
            Click("ExitButton");
            Assert.Equal(0, rowAtClose);
            // Exit must close and dispose the shown form, not merely hide it.
            Assert.True(_Form.IsDisposed);
        }
        #endregion

        #region 导入
        [Fact]
        public void Import_TickedItemsOnce()
        {
            Open();
            Tick(1);
            Tick(3);
            Click("SaveButton");
            // Tick(1) and Tick(3) are data rows 2 and 4, whose codes are 02 and 04.
            Assert.Equal(Tuple.Create("导入完毕！", SystemIcons.Information), _Messages.Single());
            Assert.Equal(new[] { "02", "04" }, ImportedCodes());

            _Messages.Clear();
            // Repeating the same import must be refused at the first code already imported, 02,
            // and leave the file unchanged.
            Click("SaveButton");
            Assert.Equal(Tuple.Create("固定项已导入：02", SystemIcons.Error), _Messages.Single());
            Assert.Equal(new[] { "02", "04" }, ImportedCodes());
        }

        [Fact]
        public void Import_NoTickDoesNothing()
        {
            Open();
            // With nothing ticked, saving shows no message and imports nothing.
            Click("SaveButton");
            Assert.Empty(_Messages);
            Assert.Empty(ImportedCodes());
        }
        #endregion

        #region 设置、打印、预览
        [Fact]
        public void PrintSetup_ChoiceIsUsedByNextPrint()
        {
            Open();
            Click("PrintSetButton", dialog =>
            {
                // Choosing Landscape and pressing OK writes into the PageSettings that
                // FrmBaseInput keeps for this style code.
                Find<RadioButton>(dialog, "L&andscape").Checked = true;
                Find<Button>(dialog, "OK").PerformClick();
            });
            // PreviewPrintController renders pages into memory, so PrintButton runs a full print
            // without a printer. A single page means all five rows fit on one page.
            PreviewPrintController controller = new PreviewPrintController();
            bool landscape = false;
            Grid.PrintParameters.PrintDocument.PrintController = controller;
            // The page settings seen in PrintPage follow the document's default settings, which
            // FrmBaseInput took from the setup dialog.
            Grid.PrintParameters.PrintDocument.PrintPage += (sender, e) => landscape = e.PageSettings.Landscape;
            Click("PrintButton");
            Assert.Single(controller.GetPreviewPageInfo());
            Assert.True(landscape);
        }

        [Fact]
        public void PrintView_PreviewsGridDocument()
        {
            Open();
            PrintDocument document = null;
            // The preview must show the grid's own PrintDocument, the one carrying the style
            // code's page settings.
            Click("PrintViewButton", dialog => document = ((PrintPreviewDialog)dialog).Document);
            Assert.Same(Grid.PrintParameters.PrintDocument, document);
        }
        #endregion
    }
}
