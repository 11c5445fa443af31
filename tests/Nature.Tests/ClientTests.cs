/*
 * Drives FullScreen and Win32Hook through two exam cycles on one form. It checks both the lock and
 * everything given back afterwards: window state, border, top-most, bounds, taskbar button, the
 * desktop work area, the keyboard hook handle and the USB storage start value. It also calls the
 * hook procedure directly with a keyboard struct marshalled into unmanaged memory.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Nature.Client;
using Nature.Client.Util;
using Xunit;

namespace Nature.Tests
{
    /// <summary>
    /// The client's lockdown under Xvfb, with the Windows calls going to stubs/win32 and netsh to stubs/netsh.
    /// </summary>
    public class ClientTests
    {
        private const string UsbStor = @"SYSTEM\CurrentControlSet\Services\USBSTOR";

        [Fact]
        public void EnterFullScreen_locks_the_form_and_LeaveFullScreen_gives_it_back()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UsbStor))
            {
                // The test sets Start to 4 first, so the closing check for 3 passes only if the
                // full-screen cycle wrote the value.
                key.SetValue("Start", 4, RegistryValueKind.DWord);
            }
            using (Form form = new Form())
            {
                form.Text = "考试";
                form.Bounds = new Rectangle(10, 20, 400, 300);
                FullScreen fullScreen = new FullScreen();
                // The work area is read before entering, so the test can check that leaving puts
                // it back.
                Rectangle workArea = WorkArea();

                fullScreen.EnterFullScreen(form);
                Assert.True(fullScreen.IsFullScreen);
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.True(form.TopMost);
                Assert.False(form.ShowInTaskbar);

                // a second call while full screen must not save the full-screen look
                fullScreen.EnterFullScreen(form);
                fullScreen.LeaveFullScreen(form);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
                Assert.False(form.TopMost);
                // The original bounds must return even after the repeated EnterFullScreen call.
                Assert.Equal(new Rectangle(10, 20, 400, 300), form.Bounds);
                Assert.True(form.ShowInTaskbar);
                Assert.Equal(workArea, WorkArea());
                // Reads the private static hook handle by reflection; the test expects the int 0
                // once the hook is gone.
                Assert.Equal(0, typeof(Win32Hook).GetField("hHook", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));

                // a second exam locks the form again
                fullScreen.EnterFullScreen(form);
                Assert.True(fullScreen.IsFullScreen);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                fullScreen.LeaveFullScreen(form);
                Assert.False(fullScreen.IsFullScreen);
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UsbStor))
            {
                Assert.Equal(3, key.GetValue("Start"));
            }
        }

        private static Rectangle WorkArea()
        {
            // The Rectangle at index 2 is a by-reference parameter; Invoke writes the new value
            // back into the args array, which is why the result is read from args[2].
            object[] args = { FullScreen.SPI_GETWORKAREA, 0, Rectangle.Empty, 0 };
            typeof(FullScreen).GetMethod("SystemParametersInfo", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            return (Rectangle)args[2];
        }

        [Fact]
        public void KeyBoardHookProc_swallows_system_keys_and_passes_others_on()
        {
            // One buffer is reused for every simulated key press and freed in the finally block.
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Win32Hook.KeyBoardHookStruct)));
            try
            {
                Func<Keys, int, int> press = (key, nCode) =>
                {
                    Win32Hook.KeyBoardHookStruct data = new Win32Hook.KeyBoardHookStruct();
                    data.vkCode = (int)key;
                    Marshal.StructureToPtr(data, lParam, false);
                    return Win32Hook.KeyBoardHookProc(nCode, 0x100, lParam);
                };

                // The test expects both Windows keys, left Control and right Alt to be swallowed
                // (1) and Shift and letter keys to pass (0).
                Assert.Equal(1, press(Keys.LWin, 0));
                Assert.Equal(1, press(Keys.RWin, 0));
                Assert.Equal(1, press(Keys.LControlKey, 0));
                Assert.Equal(1, press(Keys.RMenu, 0));
                Assert.Equal(0, press(Keys.LShiftKey, 0));
                Assert.Equal(0, press(Keys.A, 0));
                // With a negative nCode the procedure must not filter, even for a Windows key.
                Assert.Equal(0, press(Keys.LWin, -1));
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
        }
    }
}
