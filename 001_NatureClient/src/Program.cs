/*
 * Builds a bare exam window with a single exit button and puts it into full-screen lockdown
 * through FullScreen before Application.Run shows it. The lockdown is undone from the FormClosed
 * handler.
 */
using System;
using System.Windows.Forms;

namespace Nature.Client
{
    static class Program
    {
        /// <summary>
        /// 考试窗口：显示前进入全屏锁定，关闭时恢复桌面
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "考试";
            Button exit = new Button();
            exit.Text = "退出考试";
            exit.AutoSize = true;
            exit.Click += (sender, e) => form.Close();
            form.Controls.Add(exit);

            FullScreen fullScreen = new FullScreen();
            // 窗口显示之前进入全屏：Mono 在 Load 中重建窗口句柄会卡住，显示后再最大化也不生效
            fullScreen.EnterFullScreen(form);
            // Hooked to FormClosed rather than to the button, so the desktop is restored however
            // the form closes.
            form.FormClosed += (sender, e) => fullScreen.LeaveFullScreen(form);
            Application.Run(form);
        }
    }
}
