using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace PreviewIt {
    static class PreviewersManager {

        /// <summary>
        /// Order matters: both previewer sets must exist before the lookup table resolves
        /// association names against them.
        /// </summary>
        static PreviewersManager() {
            AddBuiltInPreviewers();
            AddCOMPreviewers();

            BuildLookupTable();
        }

        /// <summary>
        /// Dictionary of available previewers. Name = previewer key name
        /// </summary>
        public static Dictionary<string, IPreviewerRetriever> Previewers;

        /// <summary>
        /// Lookup table FileExtension -> IPreviewerRetriever
        /// </summary>
        public static Dictionary<string,IPreviewerRetriever> PreviewersLookup;

        /// <summary>
        /// Add all the simple builtin previewers
        /// </summary>
        public static void AddBuiltInPreviewers() {
            // Create the collection
            Previewers = new Dictionary<string,IPreviewerRetriever>();
            // Created here rather than in BuildLookupTable, which only clears it, so this must run
            // first.
            PreviewersLookup = new Dictionary<string, IPreviewerRetriever>();

            // Add the 4 previewers
            IPreviewerRetriever previewerRetriever;

            previewerRetriever = new BitmapPreviewer();
            Previewers.Add("bitmap_previewer", previewerRetriever);

            previewerRetriever = new MultimediaPreviewer();
            Previewers.Add("multimedia_previewer", previewerRetriever);

            previewerRetriever = new TextPreviewer();
            Previewers.Add("text_previewer", previewerRetriever);

            previewerRetriever = new HTMLPreviewer();
            Previewers.Add("html_previewer", previewerRetriever);
        }

        private static void AddCOMPreviewers() {
            // add the com components
            using (RegistryKey previewers = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Google\Google Desktop\PreviewIt\Previewers"))

            if (previewers != null) {
                foreach (string name in previewers.GetValueNames()) {
                    // Add throws on a name already used, including a built-in key; a value that is
                    // not a GUID string also throws and aborts the static constructor.
                    Previewers.Add(name, 
                        new COMPreviewer(new Guid(previewers.GetValue(name) as string)));
                }
            }
        }

        /// <summary>
        /// Build the Lookup table from registry
        /// </summary>
        public static void BuildLookupTable() {
            PreviewersLookup.Clear();

            // Fetch it from the system
            using (RegistryKey associations = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Google\Google Desktop\PreviewIt\Associations"))
            
            if (associations != null) {
                // Prepare the previewers
                IPreviewerRetriever previewer;
                foreach (string extension in associations.GetValueNames()) {
                    previewer = null;
                    // Extensions mapped to an unknown previewer name are skipped; a later
                    // duplicate key overwrites an earlier one.
                    if (Previewers.TryGetValue((string)associations.GetValue(extension), out previewer)) {
                        PreviewersLookup[extension] = previewer;
                    }
                }
            }
        }

        /// <summary>
        /// Given a file extension, returns the preview object.
        /// </summary>
        public static IPreviewItPreviewer GetPreviewer(string FileExtension) {
            // get the previewer id
            IPreviewerRetriever previewerRetriever = null;
            // see if we know about the extension
            try {
                // Keys are matched exactly as written in the registry, with the dictionary's
                // default case-sensitive comparison.
                previewerRetriever = PreviewersLookup[FileExtension];
            } catch (KeyNotFoundException) {
                // Unknown extensions yield null, which callers must treat as no preview available.
                return null;
            }

            if (previewerRetriever != null) {
                return previewerRetriever.GetPreviewer();
            } else {
                return null;
            }
        }
    }
}
