// Stand-in for the host's registrar: it keeps each display plug-in's registration in the
// current user's registry, where the sidebar stand-in finds the plug-ins to load.
using System;
using Microsoft.Win32;

namespace GoogleDesktopAPILib
{
    public interface IGoogleDesktopRegisterDisplayPlugin
    {
        void RegisterPlugin(string class_id, bool in_process);
    }

    public class GoogleDesktopRegistrarClass : IGoogleDesktopRegisterDisplayPlugin
    {
        public const string DisplayPluginsKey = @"Software\Sidebar stand-in\DisplayPlugins";

        string componentId;
        object[] componentOptions;
        bool displayPlugin;

        public void StartComponentRegistration(string component_guid, object[] registration_options)
        {
            componentId = component_guid;
            componentOptions = registration_options;
            displayPlugin = false;
        }

        public object GetRegistrationInterface(string registration_type)
        {
            if (registration_type != "GoogleDesktop.DisplayPluginRegistration")
                throw new ArgumentException("Unknown registration interface: " + registration_type);
            return this;
        }

        public void RegisterPlugin(string class_id, bool in_process)
        {
            if (class_id != componentId)
                throw new InvalidOperationException("No registration started for " + class_id);
            displayPlugin = true;
        }

        public void FinishComponentRegistration()
        {
            if (componentId == null || !displayPlugin)
                throw new InvalidOperationException("Nothing was registered");
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DisplayPluginsKey + @"\" + componentId))
            {
                for (int i = 0; i + 1 < componentOptions.Length; i += 2)
                    key.SetValue((string)componentOptions[i], componentOptions[i + 1]);
            }
            componentId = null;
        }

        public void UnregisterComponent(string component_guid)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(DisplayPluginsKey, true))
            {
                if (key == null || Array.IndexOf(key.GetSubKeyNames(), component_guid) < 0)
                    throw new ArgumentException("Not registered: " + component_guid);
                key.DeleteSubKeyTree(component_guid);
            }
        }
    }
}
