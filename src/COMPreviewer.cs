/*
 * Wraps a COM class id so a previewer can be built on demand. Each GetPreviewer call resolves the
 * id to a type and creates a new object, falling back to a text previewer if that fails.
 */
using System;

namespace PreviewIt {
    /// <summary>
    /// Retrieves COM previewers
    /// </summary>
    public class COMPreviewer : IPreviewerRetriever {

        private Guid previewerCLSID;

        public COMPreviewer(Guid CLSID) {
            this.previewerCLSID = CLSID;
        }

        private class ECannotInstantiseClass : Exception {
        }

        public IPreviewItPreviewer GetPreviewer() {
            // instantiate
            Type previewerType = Type.GetTypeFromCLSID(previewerCLSID);
            try {
                // A failed COM activation and an object that does not implement
                // IPreviewItPreviewer both throw here, so either case ends in the fallback.
                return (IPreviewItPreviewer)Activator.CreateInstance(previewerType);
            } catch (Exception) {
                // fall back to text previewer
                return new TextPreviewer();
            }
        }
    }
}
