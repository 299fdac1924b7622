using System;
using System.Runtime.InteropServices;

namespace PreviewIt
{
    /// <summary>
    /// What the plug-in offers its previewers: the details view and the property store.
    /// </summary>
    [ComVisible(true)]
    [Guid("6f936ea4-309d-42eb-ad1a-fef901767eab")]
    public interface IPreviewItSite
    {
        void OpenView(Object Control, IPreviewItPreviewer previewer);
        void CloseView();
        Object GetGoogleSite();
        void OnPreviewClosed();
        string GetPropertyStr(string name);
        void SetPropertyStr(string name, string value);
        object ReadProperty(String AName, System.Type AType, Object ADefault);
    }
}
