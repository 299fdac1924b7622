using System.Reflection;

[assembly: AssemblyTitle("PreviewIt")]
[assembly: AssemblyProduct("PreviewIt")]
[assembly: AssemblyDescription("Previews a file dragged onto its sidebar tile: images, text, web documents and multimedia.")]
[assembly: AssemblyVersion("1.0.0.0")]

namespace PreviewIt
{
    /// <summary>
    /// The assembly's own attributes, read where the plug-in names itself.
    /// </summary>
    internal static class AssemblyInfo
    {
        static T Attribute<T>() where T : System.Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(typeof(AssemblyInfo).Assembly, typeof(T));
        }

        public static string AssemblyTitle
        {
            get { return Attribute<AssemblyTitleAttribute>().Title; }
        }

        public static string AssemblyProduct
        {
            get { return Attribute<AssemblyProductAttribute>().Product; }
        }

        public static string AssemblyDescription
        {
            get { return Attribute<AssemblyDescriptionAttribute>().Description; }
        }

        public static string AssemblyVersion
        {
            get { return typeof(AssemblyInfo).Assembly.GetName().Version.ToString(); }
        }
    }
}
