// Stand-in for the host's display type library: the members that the plug-in and the sidebar
// stand-in call, declared here because the real type library cannot be had off Windows.
using stdole;

namespace GoogleDesktopDisplayLib
{
    public enum GoogleDesktopDisplayPluginCommand
    {
        GD_PLUGIN_COMMAND_HELP_ABOUT,
    }

    public enum GoogleDesktopDisplayTileDisplayState
    {
        GD_TILE_DISPLAY_STATE_RESTORED,
    }

    public enum GoogleDesktopDisplayTarget
    {
        GD_TARGET_SIDEBAR,
    }

    public enum GoogleDesktopDisplayDetailsViewFlags
    {
        GD_DETAILS_NO_ICON = 1,
    }

    public enum GoogleDesktopDisplayTileInfoMask
    {
        GD_TILE_INFO_MIN_SIZE = 1,
        GD_TILE_INFO_MAX_SIZE = 2,
        GD_TILE_INFO_IDEAL_SIZE = 4,
    }

    public struct tagPOINT
    {
        public int x;
        public int y;
    }

    public struct GoogleDesktopDisplayTileInfo
    {
        public GoogleDesktopDisplayTileInfoMask mask;
        public tagPOINT min_size;
        public tagPOINT max_size;
        public tagPOINT ideal_size;
    }

    public interface IGoogleDesktopDisplayPlugin
    {
        void GetInfo(ref GoogleDesktopDisplayTileInfo tile_info);
        void OnCommand(GoogleDesktopDisplayPluginCommand command);
    }

    public interface IGoogleDesktopDisplayPlugin2
    {
        void OnDisplayStateChange(GoogleDesktopDisplayTileDisplayState display_state);
        void OnDisplayTargetChange(GoogleDesktopDisplayTarget display_target);
    }

    public interface IGoogleDesktopDisplaySite3
    {
        IPicture icon { get; set; }
        string title { get; set; }
        int flags { get; set; }
        bool show_title_always { get; set; }
        void SetMinSize(int width, int height);
        void SetMaxSize(int width, int height);
        void SetIdealSize(int width, int height);
        void ShowDetailsView(object details_control, string title, GoogleDesktopDisplayDetailsViewFlags flags);
        void CloseDetailsView();
    }
}
