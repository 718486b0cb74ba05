using System;
using System.IO;

namespace ACtool.Unitl
{
    /// <summary>
    /// 创建桌面快捷方式：an Internet shortcut file (.url) pointing at the program, written without
    /// COM when the desktop has none yet. Nothing here may stop the start.
    /// </summary>
    public static class ShortcutCreator
    {
        public static void CreateShortcutOnDesktop(string name, string target)
        {
            try
            {
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                if (desktop == "" || !Directory.Exists(desktop))
                {
                    return;
                }
                string shortcut = Path.Combine(desktop, name + ".url");
                if (!File.Exists(shortcut))
                {
                    File.WriteAllText(shortcut, "[InternetShortcut]\r\nURL=" + new Uri(target).AbsoluteUri + "\r\nIconFile=" + target + "\r\nIconIndex=0\r\n");
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Created once in MainForm_Load only to force an initialisation before the listeners start.
    /// </summary>
    public class Client
    {
    }
}
