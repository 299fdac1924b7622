// Stand-in for regasm's registration of the plug-in's COM classes: it creates each class's
// CLSID key, then calls the class's own registration function.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Sidebar
{
    public static class Regasm
    {
        const BindingFlags AnyStatic = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Register(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                MethodInfo function = Find(t, typeof(ComRegisterFunctionAttribute));
                if (function == null) continue;
                Registry.ClassesRoot.CreateSubKey(@"CLSID\" + t.GUID.ToString("B")).Close();
                function.Invoke(null, new object[] { t });
            }
        }

        public static void Unregister(Assembly assembly)
        {
            foreach (Type t in assembly.GetTypes())
            {
                MethodInfo function = Find(t, typeof(ComUnregisterFunctionAttribute));
                if (function == null) continue;
                function.Invoke(null, new object[] { t });
                Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + t.GUID.ToString("B"), false);
            }
        }

        static MethodInfo Find(Type t, Type attribute)
        {
            foreach (MethodInfo m in t.GetMethods(AnyStatic))
                if (m.IsDefined(attribute, false)) return m;
            return null;
        }
    }
}
