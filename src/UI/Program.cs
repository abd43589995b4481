/*
 * Starts the Windows Forms application on an STA thread and runs the Main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace QQ.UI
{
    static class Program
    {
        /// <summary>
        /// 程序入口: 打开主窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
