/*
 * Shows system message boxes by passing the text, caption, buttons and icon straight to
 * MessageBox.Show and returning its result.
 */
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 系统消息框
    /// </summary>
    public static class MessageWindow
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
