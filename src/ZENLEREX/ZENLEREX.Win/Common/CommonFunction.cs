/*
 * Looks up a control by name in a container and all its nested children, returning the first
 * match, or null when nothing matches.
 */
using System.Windows.Forms;

namespace ZENLEREX.Win.Common
{
    /// <summary>
    /// 公用函数
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// 在容器及其各层子控件中按名称查找控件，找不到时返回null
        /// </summary>
        public static Control FindControl(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            return found.Length == 0 ? null : found[0];
        }
    }
}
