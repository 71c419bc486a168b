/*
 * Passes text, caption, buttons and icon unchanged to MessageBox.Show and returns the user's
 * choice, so callers have one place to show messages.
 */
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 消息窗口
    /// </summary>
    public static class MessageWindow
    {
        /// <summary>
        /// 显示消息框
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
