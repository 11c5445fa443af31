/*
 * Blocks chosen system keys and key combinations across the desktop by installing a low-level
 * keyboard hook through user32. Start installs the hook once and keeps its handle in a static
 * field shared by every instance. Close or Dispose removes the hook and clears the handle so that
 * Start can install it again. While the hook is installed, Windows calls the static
 * KeyBoardHookProc for each key event, which reads the event data and either returns 1 to drop the
 * key or hands it on to the next hook.
 */
namespace Nature.Client.Util
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// window操作系统底层的一些api类。
    /// </summary>
    public class Win32Hook : IDisposable
    {
        /// <summary>
        /// Zero means no hook is installed. Because the field is static, Close or Dispose on any
        /// instance removes the hook for all instances.
        /// </summary>
        private static int hHook;

        public const int WH_KEYBOARD_LL = 13;
        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code holds a pointer to it;
        /// if the delegate were collected, the callback would fail.
        /// </summary>
        HookProc KeyBoardHookProcedure;

        /// <summary>
        /// KeyBoardHookStruct 的摘要说明。定义键盘暂粗的数据结构
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class KeyBoardHookStruct
        {
            /// <summary>
            /// Marshal.PtrToStructure fills these fields in order from the native event record, so
            /// their order must not change.
            /// </summary>
            public int vkCode;//定一个虚拟键码。该代码必须有一个价值的范围1至254
            public int scanCode;// 指定的硬件扫描码的关键
            public int flags;// 键标志
            public int time;// 指定的时间戳记的这个讯息
            public int dwExtraInfo;// 指定额外信息相关的信息
        }
        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);
        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);


        ////安装钩子
        public void Start()
        {
            // Skips installing when a hook already exists, so repeated Start calls don't stack
            // hooks.
            if (hHook == 0)
            {
                ////创建HookProc实例
                KeyBoardHookProcedure = new HookProc(Win32Hook.KeyBoardHookProc);
                //////创建键盘钩子
                hHook = SetWindowsHookEx(Win32Hook.WH_KEYBOARD_LL, KeyBoardHookProcedure, GetModuleHandle(System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName), 0);
                // Thread id 0 makes the hook global for the desktop. A zero result means the
                // install failed; hHook stays 0, so a later Start will try again.
                if (hHook == 0)
                {
                    this.Close();
                }
            }

        }

        ////关闭钩子

        public void Close()
        {
            if (hHook != 0)
            {
                UnhookWindowsHookEx(hHook);
                // Clearing the handle lets Start install the hook again and makes a second Close
                // do nothing.
                hHook = 0;
            }

        }
        /// <summary>
        /// 钩子事件
        /// </summary>
        /// <param name="nCode"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        public static int KeyBoardHookProc(int nCode, int wParam, IntPtr lParam)
        {
            // A negative nCode means the event must go straight to CallNextHookEx without being
            // examined.
            if (nCode >= 0)
            {
                KeyBoardHookStruct MyKeyBoardHookStruct = (KeyBoardHookStruct)Marshal.PtrToStructure(lParam, typeof(KeyBoardHookStruct));
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.LWin) //windows键值点返回为1即可，各键的值在数据结构中可以查到
                {
                    // Returning nonzero from a low-level keyboard hook stops the key from reaching
                    // any window.
                    return 1;
                }
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.RWin)
                {
                    return 1;
                }
                // Modifier checks compare Control.ModifierKeys with ==, so they match only the
                // exact set of keys held. Ctrl+Esc matches only when Ctrl alone is down, while
                // Ctrl+Shift+Esc is caught by its own check below.
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.Escape && Control.ModifierKeys == Keys.Control)
                {
                    return 1;
                }
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.F4 && Control.ModifierKeys == Keys.Alt)  //alt-f4截取
                {
                    return 1;
                }
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.Tab && Control.ModifierKeys == Keys.Alt)//alt-tab截取
                {
                    return 1;
                }
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.Escape && Control.ModifierKeys == (Keys.Shift | Keys.Control))////（ctrl-shift-esc）截取
                {
                    return 1;
                }
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.Space && Control.ModifierKeys == Keys.Alt)
                {
                    return 1;
                }
                if (MyKeyBoardHookStruct.vkCode == 241)
                {
                    return 1;
                }
                #region
                if (Control.ModifierKeys == (Keys.Delete | Keys.Control | Keys.Alt))
                {
                    return 1;
                }

                if ((MyKeyBoardHookStruct.vkCode == (int)Keys.LShiftKey || MyKeyBoardHookStruct.vkCode == (int)Keys.RShiftKey) && Control.ModifierKeys == Keys.Control)
                {
                    return 1;
                }
                if ((MyKeyBoardHookStruct.vkCode == (int)Keys.LControlKey || MyKeyBoardHookStruct.vkCode == (int)Keys.RControlKey) && Control.ModifierKeys == Keys.Alt)
                {
                    return 1;
                }
                // Any Control or Alt key event is swallowed, including one pressed on its own. A
                // low-level hook reports the left or right key code. Shift on its own passes, so
                // capitals and symbols can still be typed.
                if (MyKeyBoardHookStruct.vkCode == (int)Keys.LControlKey || MyKeyBoardHookStruct.vkCode == (int)Keys.RControlKey || MyKeyBoardHookStruct.vkCode == (int)Keys.LMenu || MyKeyBoardHookStruct.vkCode == (int)Keys.RMenu)
                {
                    return 1;
                }
                #endregion
            }
            // Reached for keys that aren't blocked and for negative nCode; the next hook's result
            // is passed back to Windows.
            return CallNextHookEx(hHook, nCode, wParam, lParam);////把消息传给其他钩子,如果返回1则截取到钩子的消息后不向下传了
        }
        #region IDisposable 成员

        public void Dispose()
        {
            // Lets a using block remove the hook when it ends.
            this.Close();
        }

        #endregion
    }
}
