// Stand-in for the plug-in's installer: imports its REGEDIT4 install data and records the
// install folder as the PreviewIt key's default value.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Sidebar
{
    public static class Installer
    {
        static readonly Regex Value = new Regex(@"^(@|""((?:[^""\\]|\\.)*)"")=""((?:[^""\\]|\\.)*)""$");

        public static void Install(string regFile, string folder)
        {
            RegistryKey key = null;
            foreach (string raw in File.ReadAllLines(regFile))
            {
                string line = raw.Trim();
                Match m = Value.Match(line);
                if (line.StartsWith("["))
                {
                    if (key != null) key.Close();
                    key = Root(line.Substring(1, line.Length - 2));
                }
                else if (m.Success && key != null)
                {
                    key.SetValue(m.Groups[1].Value == "@" ? "" : Unescape(m.Groups[2].Value), Unescape(m.Groups[3].Value));
                }
            }
            if (key != null) key.Close();
            using (RegistryKey install = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Google\Google Desktop\PreviewIt"))
                install.SetValue("", folder);
        }

        static RegistryKey Root(string path)
        {
            int slash = path.IndexOf('\\');
            switch (path.Substring(0, slash))
            {
                case "HKEY_LOCAL_MACHINE": return Registry.LocalMachine.CreateSubKey(path.Substring(slash + 1));
                case "HKEY_CURRENT_USER": return Registry.CurrentUser.CreateSubKey(path.Substring(slash + 1));
                case "HKEY_CLASSES_ROOT": return Registry.ClassesRoot.CreateSubKey(path.Substring(slash + 1));
            }
            throw new FormatException("Unknown registry root in " + path);
        }

        static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\(.)", "$1");
        }
    }
}
