/*
 * Locks the desktop around one form while an exam runs, then puts it back. EnterFullScreen saves
 * the form's window state and ends a fixed list of processes. It then starts the packet filter,
 * and the hook for an administrator, and hides the taskbar and stretches the work area before
 * making the form maximized, borderless and topmost. LeaveFullScreen undoes these steps from the
 * saved fields and the work area kept in rectOld. The saved state lives in the instance's fields,
 * so both calls must go to the same instance, with EnterFullScreen first.
 */
using Nature.Client.Util;
using Nature.Common;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Management;
using System.Windows.Forms;

namespace Nature.Client
{
    public class FullScreen
    {
        //设窗体全屏后 20140928
        public const int SPIF_UPDATEINIFILE = 0x1; // writes the new system-wide parameter setting to user profile
        public const int SPI_SETWORKAREA = 47;  // sets the size of the work area
        public const int SPI_GETWORKAREA = 48; // retrieves the size of the work area on the primary display monitor

        [DllImport("user32.dll")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        const int SW_RESTORE = 9;
        public const int SW_SHOW = 5;

        public const int SW_HIDE = 0;

        [DllImport("user32.dll")]
        private static extern int SystemParametersInfo(int uAction, int uParam, ref Rectangle lpvParam, int fuWinIni);

        public FullScreen()
        {
            this.IsFullScreen = false;
        }

        /// <summary>
        /// Guards EnterFullScreen: while true, a second call does nothing, so the first saved form
        /// state and hook are kept.
        /// </summary>
        public bool IsFullScreen { get; set; }

        /// <summary>
        /// Form state captured by Save before full screen and written back by LeaveFullScreen.
        /// </summary>
        FormWindowState winState;
        FormBorderStyle brdStyle;
        Boolean topMost;
        Rectangle bounds;
        /// <summary>
        /// Created anew on each EnterFullScreen, started only for administrators, and closed by
        /// LeaveFullScreen if present.
        /// </summary>
        Win32Hook hook;

        public void EnterFullScreen(Form targetForm)
        {
            if (this.IsFullScreen == false)
            {
                hook = new Win32Hook();

                // Save must run before the form properties below are changed, or it would record
                // the full-screen state and LeaveFullScreen could not restore the window.
                this.Save(targetForm);

                KillAllForbiddenWindow();
                // A failure to start the packet filter is only logged, and full screen goes ahead
                // without it.
                try
                {
                    SystemUtil.StartPacketFilter();
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LEVEL._ERROR, "调试", "防火墙error" + ex.Message + "\n" + ex.StackTrace);
                }
                // The hook is started only when the process runs as an administrator; otherwise
                // the form still goes full screen.
                if (IsAdmin())
                {
                    hook.Start();
                }

                // The work area is widened to the whole primary screen before the form is
                // maximized, so the maximize below fills the screen rather than the area left
                // beside the taskbar.
                this.SetFormFullScreen(true);
                targetForm.WindowState = FormWindowState.Maximized;
                targetForm.FormBorderStyle = FormBorderStyle.None;
                targetForm.TopMost = true;
                targetForm.ShowInTaskbar = false;

                this.IsFullScreen = true;
            }
        }
        public bool IsAdmin()
        {
            // Sets the domain's principal policy so Thread.CurrentPrincipal is a WindowsPrincipal;
            // without it the cast on the next line would throw.
            AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
            bool isAdmin = ((WindowsPrincipal)Thread.CurrentPrincipal).IsInRole(WindowsBuiltInRole.Administrator);
            return isAdmin;
        }
        /// <summary>
        /// Names are matched without the ".exe" suffix. A process that has already exited or denies
        /// access is logged and skipped, and the loop goes on.
        /// </summary>
        public static void KillAllForbiddenWindow()
        {
            // Process.GetProcessesByName compares names without regard to case, so these
            // upper-case entries also match lower-case image names.
            string[] names = new string[] { 
                "TASKMGR",
                "FIREFOX",
                "360SE",
                "IEXPLORE",
                "QQ",
                "TIM",
                "REGEDIT",
                "MMC",
                "MSDTC"};
            foreach (String name in names)
            {
                Process[] processes = Process.GetProcessesByName(name);
                foreach (Process p in processes)
                {
                    try
                    {
                        p.Kill();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Logger.LEVEL._ERROR, "FullScreen.KillAllForbiddenWindow", ex.Message + ex.StackTrace);
                    }
                }
            }

        }
        private void Save(Form targetForm)
        {
            this.winState = targetForm.WindowState;
            this.brdStyle = targetForm.FormBorderStyle;
            this.topMost = targetForm.TopMost;
            this.bounds = targetForm.Bounds;
        }

        /// <summary>
        /// This does not check IsFullScreen. It removes the keyboard hook and resets IsFullScreen,
        /// so a later EnterFullScreen call locks the form again.
        /// </summary>
        public void LeaveFullScreen(Form targetForm)
        {
            // hook is null if EnterFullScreen was never called on this instance, hence the
            // null-conditional Close.
            hook?.Close();
            SystemUtil.StopPacketFilter();
            SystemUtil.RestoreControlUsb();
            targetForm.WindowState = this.winState;
            targetForm.FormBorderStyle = this.brdStyle;
            targetForm.TopMost = this.topMost;
            targetForm.Bounds = this.bounds;
            targetForm.ShowInTaskbar = true;
            this.SetFormFullScreen(false);
            this.IsFullScreen = false;
        }


        /// <summary>
        /// Filled by SetFormFullScreen(true) with the work area in place before full screen, and
        /// written back by SetFormFullScreen(false).
        /// </summary>
        Rectangle rectOld = System.Drawing.Rectangle.Empty;

        public bool SetFormFullScreen(bool fullscreen)
        {

            // Returns false and changes nothing when no window of class Shell_TrayWnd is found, in
            // either direction.
            IntPtr hTask = System.IntPtr.Zero;

            //得到任务栏窗体的句柄
            hTask = (IntPtr)FindWindow("Shell_TrayWnd", null);
            //窗体全屏
            if (hTask == IntPtr.Zero)
                return false;
            if (fullscreen == true)
            {
                FullScreen.ShowWindow(hTask, FullScreen.SW_HIDE);  //隐藏窗体

                // The current work area is read into rectOld before it is overwritten, so leaving
                // full screen can restore it.
                SystemParametersInfo(SPI_GETWORKAREA, 0, ref rectOld, 0);

                Rectangle rectNew = Screen.PrimaryScreen.Bounds;

                // The work area becomes the primary screen's full bounds, e.g. 1920x1080 instead
                // of 1920x1040 with a 40-pixel taskbar at the bottom.
                SystemParametersInfo(SPI_SETWORKAREA, 0, ref rectNew, SPIF_UPDATEINIFILE);
            }
            else
            {
                //退出全屏
                FullScreen.ShowWindow(hTask, FullScreen.SW_SHOW);  //显示标题栏窗体

                // rectOld holds the work area saved when entering full screen.
                SystemParametersInfo(SPI_SETWORKAREA, 0, ref rectOld, SPIF_UPDATEINIFILE);
            }
            return true;
        }
    }
}
