/*
 * Holds string constants: asset paths under folders such as UILayout, Loot, Font and BinaryData,
 * plus a few bare node and object names.
 */
namespace Assets.Script.GameLogic
{
    /// <summary>
    /// Every member is a public const, so C# copies each value into the code that uses it, and
    /// changing one means rebuilding those users.
    /// </summary>
    class UIDefine
    {
        public const string BUILD_STATE_PREFAB = "UILayout/Building/UI_BuildState";
        public const string BUILD_REWARD_TIP_PREFAB = "UILayout/Building/UI_BuildRewardTip";
        public const string BLOOD_PREFAB = "UILayout/BloodUp/BloodUp";
        public const string OPERATION_LAYER_PREFAB = "GameLogic/OptSystem";
        public const string PANEL_BATTLE_UI = "UILayout/Battle/BattlePanel";
        public const string PANEL_OSD_UI = "UILayout/OSD/PanelOSD";
        public const string PANEL_SELECT_ACTOR_UI = "UILayout/Battle/SelectActorPanel";
        public const string PANEL_SERVERLIST_UI = "UILayout/Login/PanelSeverList";
        public const string PANEL_MISSION_WIN_UI = "UILayout/Battle/PanelMissionComplete";
        public const string PANEL_MISSION_FAILED_UI = "UILayout/Battle/PanelMissionFailed";

        public const string CONTROL_TEAM_ITEM = "UILayout/Controls/Battle/TeamPlayerItem";

        public const string DEFAULT_FONT_PATH = "Font/Content";

        // Loot
        public const string LOOT_GO_BOX_GOLDEN = "Loot/loot_box_golden";
        /// <summary>
        /// The loot entries share the Loot/ folder and differ only in the file name.
        /// </summary>
        public const string LOOT_GO_BOX_SILVER = "Loot/loot_box_silver";
        public const string LOOT_GO_BOX_STEAL = "Loot/loot_box_steal";
        public const string LOOT_GO_BOX_WOOD = "Loot/loot_box_wood";
        public const string LOOT_GO_BAG_DRAPERY = "Loot/loot_bag_drapery";
        public const string LOOT_GO_MONEY_COIN = "Loot/loot_money_jinpan";
        public const string LOOT_PICK_UP_EFX = "Loot/loot_pickup";


        /// <summary>
        /// This is a plain key rather than a folder path like the prefab entries around it.
        /// </summary>
        public const string NGUI_MOVE_JOYSTICK = "NGUI_MOVE_JOYSTICK";

        /// <summary>
        /// Like the next entry, this is a name with no folder prefix, so it stands for an object or
        /// node name rather than a loadable path.
        /// </summary>
        public const string GO_SYNC_UI_DEFAULT = "GameObjectRoot";
        public const string ACTOR_SYNC_UI_NODE = "point_ground";

        // Developer sdk operations
        public const string DEV_SDK_LOGIN_PREFAB = "UILayout/Internal/DevSDK/PanelDevSDKLogin";
        /// <summary>
        /// This shares the DevSDK folder with the login panel above it.
        /// </summary>
        public const string DEV_SDK_PAYMENT_PREFAB = "UILayout/Internal/DevSDK/PanelDevSDKPayment";


        /// <summary>
        /// Letter box style bar path name, if setting to null, then the letter box bar style
        /// would treat as off.
        /// </summary>
        public const string MOVIE_LETTER_BOX_PATH = "UILayout/Subtitle/";

        /// <summary>
        /// Letter box style bar name.
        /// </summary>
        public const string MOVIE_LETTER_BOX_NAME = "_PANEL_LETTER_BOX";
        
        // Auto patch
        public const string AUTO_PATCH_PREFAB = "UILayout/AutoPatch/Internal/Loading/PanelAutoPatch";
        /// <summary>
        /// The leading '@' and missing folder mark this as a name, not a path like
        /// AUTO_PATCH_PREFAB.
        /// </summary>
        public const string GAME_LOADING_NAME = "@GAME_LOADING_PANEL";

        // UIFont assets
        public const string GUI_FONT_ASSETS = "BinaryData/Assetbundle/UIFont";
    }
}
