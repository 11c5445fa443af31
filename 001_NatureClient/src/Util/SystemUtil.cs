/*
 * Changes machine-wide settings for an exam through netsh and the registry. StartPacketFilter sets
 * every firewall profile to block both directions and adds one outbound allow rule for this
 * executable. StopPacketFilter deletes that rule and reopens outbound traffic. RestoreControlUsb
 * writes the USB storage service's start value back to 3. Stop finds the rule only by the fixed
 * RuleName, so it matches what Start added.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Nature.Client.Util
{
    /// <summary>
    /// 考试期间的系统控制：防火墙过滤与USB存储
    /// </summary>
    public class SystemUtil
    {
        /// <summary>
        /// The add and delete commands identify the rule by this name alone, and it has no spaces,
        /// so it needs no quotes in the netsh arguments.
        /// </summary>
        private const string RuleName = "NatureExam";

        /// <summary>
        /// 开启考试过滤：默认阻止出站，只放行本程序
        /// </summary>
        public static void StartPacketFilter()
        {
            Netsh("advfirewall set allprofiles firewallpolicy blockinbound,blockoutbound");
            // The executable path is quoted so that a path containing spaces stays one netsh
            // argument.
            Netsh("advfirewall firewall add rule name=" + RuleName + " dir=out action=allow program=\"" + Application.ExecutablePath + "\"");
        }

        /// <summary>
        /// 关闭考试过滤：删除放行规则，恢复出站
        /// </summary>
        public static void StopPacketFilter()
        {
            Netsh("advfirewall firewall delete rule name=" + RuleName);
            Netsh("advfirewall set allprofiles firewallpolicy blockinbound,allowoutbound");
        }

        /// <summary>
        /// 恢复USB存储（USBSTOR Start = 3）
        /// </summary>
        public static void RestoreControlUsb()
        {
            // CreateSubKey opens the key or creates it when missing; writing under HKLM needs
            // administrator rights.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\USBSTOR"))
            {
                key.SetValue("Start", 3, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Runs netsh hidden and blocks until it exits, so each command finishes before the next
        /// one is started.
        /// </summary>
        private static void Netsh(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("netsh", arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
            }
        }
    }
}
