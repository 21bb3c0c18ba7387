/*
 * Defines the integer-backed enumerations shared across the game as nested types of one static
 * class, so callers name them as GameEnum.X. Nothing here holds state or runs logic. Every member
 * has an explicit value, so the numbers fix each meaning, not the declaration order. An int cast
 * into any of these types keeps its number even when no member matches it. Several enums give each
 * game genre its own numeric band: below 100 for resistance, 101 and up for detective, 201 and up
 * for intel. CampType uses tens instead, so values from different enums must not be converted into
 * one another by number.
 */
using System;

/// <summary>
/// A static class cannot be instantiated; it only scopes the nested enums, each reached as
/// GameEnum.Name.
/// </summary>
public static class GameEnum
{
    /// <summary>
    /// Inside GameEnum, the simple name Boolean resolves to this nested enum rather than to
    /// System.Boolean, despite the using directive; the keyword bool is unaffected. C# has no cast
    /// between bool and an enum, so converting needs a conditional such as flag ? GENERAL_TRUE :
    /// GENERAL_FALSE. default(Boolean) is GENERAL_FALSE.
    /// </summary>
    public enum Boolean
    {
        GENERAL_TRUE = 1,
        GENERAL_FALSE = 0
    }

    /// <summary>
    /// Genre sits in the tens digit here: 1–2 resistance, 11–12 detective, 21–22 intel. RoleType
    /// uses hundreds bands instead, so ROLETYPE_INTEL_SPY_NORMAL (205) has no numeric relation to
    /// CAMPTYPE_INTEL_SPY (22).
    /// </summary>
    public enum CampType
    {
        CAMPTYPE_UNKNOWN = 0,
        CAMPTYPE_RESISTANCE_FRIENDLY = 1,
        CAMPTYPE_RESISTANCE_EVIL = 2,
        CAMPTYPE_DETECTIVE_MURDERER = 11,
        CAMPTYPE_DETECTIVE_SUSPECT = 12,
        CAMPTYPE_INTEL_GOOD = 21,
        CAMPTYPE_INTEL_SPY = 22
    }

    //死亡类型
    public enum CauseOfDeath
    {
        /// <summary>
        /// UNKNOWN and ALIVE are separate values, so default(CauseOfDeath), which is 0, reads as
        /// unknown rather than alive; a living state has to be set to CAUSE_ALIVE explicitly.
        /// </summary>
        CAUSE_UNKNOWN = 0,
        CAUSE_ALIVE = 1,
        CAUSE_KILL_BY_SPY = 2,
        CAUSE_KILL_BY_GUARD = 3,
        CAUSE_KILL_BY_VOTE = 4,
        CAUSE_OFFLINE = 5
    } 

    public enum ClientPlatform
    {
        CLIENT_PLAT_DEV_EDITOR = 0,
        CLIENT_PLAT_IOS_STORE = 1,
        CLIENT_PLAT_ANDROID_STORE = 2,
        CLIENT_PLAT_IOS_STANDALONE = 3,
        CLIENT_PLAT_ANDROID_STANDALONE = 4,
    }

    /// <summary>
    /// There is no member at 0, so default(DailyRewardType) is an unnamed value and Enum.IsDefined
    /// returns false for it. The same holds for FriendBanType, FriendComfirmType,
    /// GuildApplyProccessType, GuildChatMessageType, GuildSystemChat, ModeGamePeople,
    /// PlayerRoomState, VoiceRef and VoiceSdk.
    /// </summary>
    public enum DailyRewardType
    {
        DAILY_REWARD_TYPE_GUILDCHAT = 1
    }

    //每日任务奖励类型
    public enum DailyTaskRewardType
    {
        DAILY_TASK_REWARD_NONE = 0,
        /// <summary>
        /// TIME_PROP (3) is its own value, separate from PROP (2), so a switch over this enum
        /// handles time-limited props apart from ordinary ones.
        /// </summary>
        DAILY_TASK_REWARD_COIN = 1,
        DAILY_TASK_REWARD_PROP = 2,
        DAILY_TASK_REWARD_TIME_PROP = 3,
    }

    //每日任务槽
    public enum DailyTaskSlot
    {
        DAILY_TASK_SLOT_MONTH_CARD = 0, //月卡每日任务槽，不可用于正常任务
        DAILY_TASK_SLOT1 = 1, //正常每日任务槽
        DAILY_TASK_SLOT2 = 2, //正常每日任务槽
        DAILY_TASK_SLOT3 = 3, //正常每日任务槽
        DAILY_TASK_SLOT4 = 4, //正常每日任务槽
        DAILY_TASK_SLOT5 = 5, //正常每日任务槽
    }

    //每日任务状态
    public enum DailyTaskStatus
    {
        /// <summary>
        /// Values rise through not complete, complete and received. A check such as status &gt;=
        /// DAILY_TASK_STATUS_COMPLETE is therefore true for both the complete and the received
        /// state.
        /// </summary>
        DAILY_TASK_STATUS_NOT_COMPLETE = 0,
        DAILY_TASK_STATUS_COMPLETE = 1,
        DAILY_TASK_STATUS_RECEIVED = 2,
    }

    //每日任务类型
    public enum DailyTaskType
    {
        DAILY_TASK_TYPE_NONE = 0,
        /// <summary>
        /// Values 1–6 pair a play count with a win count for game, camp and role in turn. Odd
        /// numbers are PLAY and even numbers are WIN; for example, 3 is CAMP_PLAY and 4 is
        /// CAMP_WIN.
        /// </summary>
        DAILY_TASK_TYPE_GAME_PLAY = 1,
        DAILY_TASK_TYPE_GAME_WIN = 2,
        DAILY_TASK_TYPE_CAMP_PLAY = 3,
        DAILY_TASK_TYPE_CAMP_WIN = 4,
        DAILY_TASK_TYPE_ROLE_PLAY = 5,
        DAILY_TASK_TYPE_ROLE_WIN = 6,
        DAILY_TASK_TYPE_MONTH_CARD = 51, //月卡每日任务类型，不可用于正常任务
    }

    public enum DebugType
    {
        /// <summary>
        /// Values run contiguously from 0 to 6, so each can index a seven-entry table. Giving a new
        /// member a number already in use would make two names alias one value.
        /// </summary>
        DEBUG_TYPE_ALL_ASSET_ADD = 0,
        DEBUG_TYPE_ALL_PROP_ADD = 1,
        DEBUG_TYPE_ALL_PROP_USE = 2,
        DEBUG_TYPE_MAIL_ADD = 3,
        DEBUG_TYPE_MODIFY_ACT = 4,
        DEBUG_TYPE_GET_ACT = 5,
        DEBUG_TYPE_ACT_CRON = 6,
    }

    public enum DetectiveCase
    {
        /// <summary>
        /// NONE (0) is the default, so a field never assigned reads as no case rather than EASY.
        /// </summary>
        DETECTIVECASE_NONE = 0,
        DETECTIVECASE_EASY = 1,
        DETECTIVECASE_SPECIAL = 2,
    }

    public enum DetectiveScore
    {
        /// <summary>
        /// NONE (0) is the default, so an unset score mode reads as none rather than CAMP or
        /// INDEPENDENT.
        /// </summary>
        DETECTIVESCORE_NONE = 0,
        DETECTIVESCORE_CAMP = 1,
        DETECTIVESCORE_INDEPENDENT = 2
    }

    //进入房间类型
    public enum EnterRoomType
    {
        /// <summary>
        /// default(EnterRoomType) is PLAYERPRIORITY, so a value left unset asks for player
        /// priority, not for player-only or viewer-only entry.
        /// </summary>
        ENTERROOM_PLAYERPRIORITY = 0,
        ENTERROOM_PLAYERONLY = 1,
        ENTERROOM_VIEWERONLY = 2,
    }

    //错误码结果
    public enum ErrorCodeType
    {
        /// <summary>
        /// Codes group by their leading digits: 0 success, 1–11 general failures, 1000xx–1001xx
        /// login and account, 1002xx money and prop limits, 1010xx text and image checks,
        /// 2000xx–2102xx rooms and in-game actions, 3000xx player profile, 3001xx friends, 3002xx
        /// mail, 3003xx guilds, 3004xx time props and 3005xx the month card. The largest, 300501,
        /// fits easily in the int underlying type.
        /// </summary>
        ERRORCODE_SUCCESS = 0,
        ERRORCODE_SYSTEM_ERROR = 1,
        ERRORCODE_NETWORK_ERROR = 2,
        ERRORCODE_VERSION_ERROR = 3,
        ERRORCODE_FREQUENCE_ERROR = 4,
        ERRORCODE_INVALID = 10,
        ERRORCODE_NETWORK_TIMEOUT = 11,
        ERRORCODE_NOTLOGIN = 100001,
        ERRORCODE_PASSWORD_UNMATCH = 100002,
        ERRORCODE_ACCOUNT_EXISTS = 100003,
        ERRORCODE_ACCOUNT_NOTEXISTS = 100004,
        ERRORCODE_PASSWORD_VERIFY_FAILED = 100005,
        ERRORCODE_ACCOUNT_NOT_VALID = 100006,
        ERRORCODE_PHONENUM_NOT_VALID = 100007,
        ERRORCODE_SMSCODE_NOT_VALID = 100008,
        ERRORCODE_SMSPASS_NOT_VALID = 100009,
        ERRORCODE_NOT_INSTALL_QQ = 100010,
        ERRORCODE_NOT_INSTALL_WX = 100011,
        ERRORCODE_NOT_QQ_LOGIN_VALIDATE = 100012,
        ERRORCODE_NOT_WX_LOGIN_VALIDATE = 100013,
        ERRORCODE_LOGIN_BANNED = 100100,
        ERRORCODE_PLAYER_SKEY_INVALID = 100101,

        ERRORCODE_MONEY_NOT_ENOUGH = 100201,
        ERRORCODE_PLAYER_PROP_COUNT_LIMIT = 100202,
        ERRORCODE_TEXT_VERIFY_FAILED = 101001,
        ERRORCODE_IMAGE_VERIFY_FAILED = 101002,

        /// <summary>
        /// This block is not in numeric order: the 2010xx–2012xx codes are declared before
        /// 200001–200010. A range check therefore has to compare values, not declaration position;
        /// Enum.GetValues returns members sorted by value.
        /// </summary>
        ERRORCODE_OPENROOM_NOTEMPTY = 201001,
        ERRORCODE_OPENROOM_NOROOM = 201002,
        ERRORCODE_OPENROOM_NOTINGUILD = 201021,
        ERRORCODE_PEEKROOM_NOROOM = 201101,
        ERRORCODE_ENTERROOM_ISEMPTY = 201201,
        ERRORCODE_ENTERROOM_ISFULL = 201202,
        ERRORCODE_ENTERROOM_VIEWERFULL = 201203,
        ERRORCODE_ENTERROOM_ISPLAYING = 201204,
        ERRORCODE_ENTERROOM_NOTINSAMEGUILD = 201221,

        ERRORCODE_ROOM_NOTEXIST = 200001,
        ERRORCODE_ROOM_ALREADYINROOM = 200002,
        ERRORCODE_ROOM_NOTINROOM = 200003,
        ERRORCODE_ROOM_NOSUCHPLAYER = 200004,
        ERRORCODE_ROOM_NOTMASTER = 200005,
        ERRORCODE_ROOM_ISPLAYING = 200006,
        ERRORCODE_ROOM_ISNOTPLAYING = 200007,
        ERRORCODE_ROOM_NOTCURRENT = 200008,
        ERRORCODE_ROOM_PHASEINVALID = 200009,
        ERRORCODE_ROOM_CANNOTVOTE = 200010,
        /// <summary>
        /// The 2102xx codes cover game start, role grabbing, continued speaking and kicking. The
        /// numbers skip 210203–210207 and 210210, so those integers have no name.
        /// </summary>
        ERRORCODE_GAMESTART_NOTALLPREPARED = 210201,
        ERRORCODE_GAMESTART_NOTENOUGHPLAYER = 210202,
        ERRORCODE_ROLE_SELF_GRAB = 210208,
        ERRORCODE_ROLE_GRABED = 210209,
        ERRORCODE_ROLE_DISTRIBUTION = 210211,
        ERRORCODE_NOT_CONTINUE_SPEAK = 210212,
        ERRORCODE_CANT_KICK_OUT = 210213,
        ERRORCODE_ALREADY_CONTINUE_SPEAK = 210214,
        ERRORCODE_KICK_OUT_ANTI = 210215,
        ERRORCODE_PLAYER_UPDATE_NAME_MAX_LEN = 300001,
        ERRORCODE_PLAYER_UPDATE_NAME_UNNORMAL = 300002,
        ERRORCODE_PLAYER_UPDATE_COMMENT_MAX_LEN = 300003,
        ERRORCODE_PLAYER_UPDATE_QQ_ERROR = 300004,
        ERRORCODE_PLAYER_UPDATE_WX_ERROR = 300005,
        ERRORCODE_PLAYER_UPDATE_QQ_MAX_LEN = 300006,
        ERRORCODE_PLAYER_UPDATE_WX_MAX_LEN = 300007,
        ERRORCODE_PLAYER_UPDATE_NAME_EXIST = 300008,
        ERRORCODE_PLAYER_UPDATE_NAME_RESTRICT = 300009,
        ERRORCODE_FRIEND_BLACKLIST = 300101,
        ERRORCODE_FRIEND_EXISTS = 300102,
        ERRORCODE_FRIEND_APPLY = 300103,
        ERRORCODE_FRIEND_COUNT_LIMIT = 300104,
        ERRORCODE_FRIEND_SEARCH_ERROR = 300105,
        ERRORCODE_FRIEND_DEL_ERROR = 300106,
        ERRORCODE_FRIEND_CHECK = 300107,
        ERRORCODE_FRIEND_NO_SEARCH_ERROR = 300108,
        ERRORCODE_FRIEND_SEND_CHAT_ERROR = 300109,
        ERRORCODE_FRIEND_NO_FIREND = 300110,
        ERRORCODE_FRIEND_MAX_INVITE = 300111,
        ERRORCODE_FRIEND_MIN_INVITE = 300112,
        ERRORCODE_MAIL_EXPIRE_TIME = 300201,  // 邮件过期
        ERRORCODE_MAIL_NOT_SENDING_TIME = 300202, // 不是发送的时间
        ERRORCODE_MAIL_ALREADY_READ = 300203, // 已经读了
        ERRORCODE_MAIL_ALREADY_GAIN = 300204, // 已经领取
        ERRORCODE_GUILD_NAME_EXSITS_ERROR = 300301,
        ERRORCODE_MEMBER_GUILD_EXSITS_ERROR = 300302,
        ERRORCODE_GUILD_APPLY_CLOSE_ERROR = 300303,
        ERRORCODE_GUILD_APPLY_LEVEL_LIMIT_ERROR = 300304,
        ERRORCODE_MEMBER_GUILD_APPLY_NOT_EXISTS_ERROR = 300305,
        ERRORCODE_MEMBER_GUILD_PERMISSION_DENIED_ERROR = 300306,
        ERRORCODE_APPLY_GUILD_EXISTS = 300307,
        ERRORCODE_GUILD_NAME_UNNORMAL = 300308,
        ERRORCODE_GUILD_NAME_MAX_LEN = 300309,
        ERRORCODE_GUILD_NAME_RESTRICT = 300310,
        ERRORCODE_GUILD_INTRO_MAX_LEN = 300311,
        ERRORCODE_GUILD_GIFT_ASK_MAX = 300312,
        ERRORCODE_LP_CANNOT_EXIT_GUILD = 300313,
        ERRORCODE_PLAYER_NOT_IN_GUILD = 300314,
        ERRORCODE_CANNOT_DISBAND_GUILD = 300315,
        ERRORCODE_GUILD_DUTY_MAX_MEMBERS = 300316,
        ERRORCODE_GIFT_COOL_SHOW = 300317,
        ERRORCODE_GUILD_NOT_EXSITS = 300318,
        ERRORCODE_GUILD_MEMBERS_FULL = 300319,
        ERRORCODE_GUILD_APPLY_NEED_VIP = 300320,
        ERRORCODE_TIMEPROP_TIME_ERROR = 300401,
        ERRORCODE_TIMEPROP_ERROR = 300402,
        ERRORCODE_TIME_PROP_OWN = 300403,
        ERRORCODE_TIME_MONTH_CARD = 300501,
    }

    //退房类型
    public enum ExitRoomType
    {
        /// <summary>
        /// NORMAL (0) is the default, so an exit with no type given reads as normal rather than as
        /// a kick or a system close.
        /// </summary>
        EXIT_ROOM_TYPE_NORMAL = 0,
        EXIT_ROOM_TYPE_KICK = 1,
        EXIT_ROOM_TYPE_AUTOCLOSE = 2,
        EXIT_ROOM_TYPE_SYSTEM = 3,
        EXIT_ROOM_TYPE_PLAYERCLOSE = 4
    }

    public enum FriendBanType
    {
        FRIEND_BAN_TYPE_ADD = 1,
        FRIEND_BAN_TYPE_DEL = 2
    }

    public enum FriendComfirmType
    {
        FRIEND_COMFIRM_TYPE_AGREE = 1,
        FRIEND_COMFIRM_TYPE_REJECT = 2
    }

    public enum FriendRelationType
    {
        /// <summary>
        /// NONE (0) is the default, so a pair of players with no relation set reads as none.
        /// </summary>
        FRIEND_RELATION_TYPE_NONE = 0,
        FRIEND_RELATION_TYPE_FRIEND = 1,
        FRIEND_RELATION_TYPE_APPLY = 2,
        FRIEND_RELATION_TYPE_CHECK = 3,
        FRIEND_RELATION_TYPE_BANER = 4,
        FRIEND_RELATION_TYPE_BANEE = 5
    }

    public enum GameGenresType
    {
        /// <summary>
        /// These genre numbers 1–3 are not the bands used elsewhere. GamePhase, RoleType,
        /// TimeWaitingType and GamePlayType put resistance below 100, detective at 101 and up, and
        /// intel at 201 and up.
        /// </summary>
        GAMEGENRES_NONE = 0,
        GAMEGENRES_RESISTANCE = 1,
        GAMEGENRES_DETECTIVE = 2,
        GAMEGENRES_INTEL = 3
    }

    public enum GamePhase
    {
        /// <summary>
        /// 0 and 1 are not tied to any genre. After them, each genre has its own band (resistance
        /// 51–71, detective 101–105, intel 201–217), so a phase's genre can be read from its range.
        /// </summary>
        GAMEPHASE_UNSTARED = 0,
        GAMEPHASE_SCRAMBLE = 1,
        GAMEPHASE_RESISTANCE_STARING = 51,
        GAMEPHASE_RESISTANCE_SPEAKING = 52,
        GAMEPHASE_RESISTANCE_VOTING_EVIL = 53,
        GAMEPHASE_RESISTANCE_VOTING_TEAMER = 54,
        GAMEPHASE_RESISTANCE_VOTING_QUESTER = 55,
        GAMEPHASE_RESISTANCE_ASSASSINATION = 56,
        GAMEPHASE_RESISTANCE_EVENTING = 57,
        GAMEPHASE_RESISTANCE_IDENTITY = 58,
        GAMEPHASE_RESISTANCE_STARTINTRODUCING = 59,
        GAMEPHASE_RESISTANCE_FIRSTMISSION = 60,
        GAMEPHASE_RESISTANCE_IS_EXECUTING_MISSION = 61,
        GAMEPHASE_RESISTANCE_WAITING_EXECUTING_MISSION = 62,
        GAMEPHASE_RESISTANCE_MISSIONSUCCESS = 63,
        GAMEPHASE_RESISTANCE_MISSIONFAILED = 64,
        GAMEPHASE_RESISTANCE_CHECKING_IDENTITY = 65,
        GAMEPHASE_RESISTANCE_SELECTING_ASSASSINATION = 66,
        GAMEPHASE_RESISTANCE_WAITING_ASSASSINATION = 67,
        GAMEPHASE_RESISTANCE_ASSASSINATION_SUCCESS = 68,
        GAMEPHASE_RESISTANCE_ASSASSINATION_FAILED = 69,
        GAMEPHASE_RESISTANCE_FRIENDLY_SUCCESS = 70,
        GAMEPHASE_RESISTANCE_EVIL_SUCCESS = 71,

        GAMEPHASE_DETECTIVE_STARING = 101,
        GAMEPHASE_DETECTIVE_SPEAKING = 102,
        GAMEPHASE_DETECTIVE_VIEW_CLUES = 103,
        GAMEPHASE_DETECTIVE_KILL = 104,
        GAMEPHASE_DETECTIVE_VOTE = 105,

        GAMEPHASE_INTEL_STARING = 201,          // 游戏开始
        GAMEPHASE_INTEL_FIRST_NIGHT = 202,      // 第一夜
        GAMEPHASE_INTEL_IDENTITY = 203,         // 身份验证
        GAMEPHASE_INTEL_NIGHT_START = 204,      // 夜晚开始
        GAMEPHASE_INTEL_SPY_CHECK = 205,        // 间谍验人
        GAMEPHASE_INTEL_SPY_KILL = 206,         // 间谍杀人
        GAMEPHASE_INTEL_MESSENGER = 207,        // 通讯员证知间谍
        GAMEPHASE_INTEL_PROCURATOR = 208,       // 司法官证伪
        GAMEPHASE_INTEL_GUARD = 209,            // 保安守护
        GAMEPHASE_INTEL_NIGHT_FINISH = 210,     // 夜晚结束
        GAMEPHASE_INTEL_MORNING = 211,          // 白天信息
        GAMEPHASE_INTEL_SPEAKING = 212,         // 陈述轮
        GAMEPHASE_INTEL_VOTING = 213,           // 投票
        GAMEPHASE_INTEL_LASTWORD = 214,         // 遗言
        GAMEPHASE_INTEL_HERITAGE = 215,         // 长老继承
        GAMEPHASE_INTEL_MORNING_FINISH = 216,   // 白天结算
        GAMEPHASE_INTEL_GAME_OVER = 217,        // 游戏结束
    }

    /// <summary>
    /// 游戏玩法
    /// </summary>
    public enum GamePlayType
    {
        /// <summary>
        /// For every member except GAMEPLAYTYPE_NONE, dividing by 100 and adding one gives the
        /// matching GameGenresType. For example, DETECTIVETYPE_ADVANCED gives 102 / 100 + 1 = 2,
        /// which is GAMEGENRES_DETECTIVE. NONE would give 1, resistance, instead of
        /// GAMEGENRES_NONE.
        /// </summary>
        GAMEPLAYTYPE_NONE = 0,
        RESISTANCETYPE_EASY = 1,
        RESISTANCETYPE_BASE = 2,
        RESISTANCETYPE_EXT1 = 3,
        RESISTANCETYPE_EXT2 = 4,
        DETECTIVETYPE_EASY = 101,
        DETECTIVETYPE_ADVANCED = 102,
        INTELTYPE_BASE = 201,
        INTELTYPE_NORMAL = 202
    }

    public enum GameRoomType
    {
        /// <summary>
        /// NONE (0) is the default, so an unset room type reads as neither peek nor guild.
        /// </summary>
        ROOMTYPE_NONE = 0,
        ROOMTYPE_PEEK = 1,
        ROOMTYPE_GUILD = 2
    }
        
    public enum GenderType
    {
        /// <summary>
        /// INIT (0) and UNKNOWN (3) are different values. Because the default is INIT, a gender
        /// never set can be told apart from one set to unknown.
        /// </summary>
        GENDER_TYPE_INIT = 0,
        GENDER_TYPE_BOY = 1,
        GENDER_TYPE_GIRL = 2,
        GENDER_TYPE_UNKNOWN = 3
    }

    public enum GuildApplyProccessType
    {
        /// <summary>
        /// Accept and refuse are 1 and 2, so an unset 0 is neither answer.
        /// </summary>
        GUILD_APPLY_PROCCESS_TYPE_ACCEPT = 1,
        GUILD_APPLY_PROCCESS_TYPE_REFUSE = 2,
    }

    public enum GuildApplyType
    {
        /// <summary>
        /// default(GuildApplyType) is GUILD_APPLY_TYPE_OPEN, so an unset setting selects the first
        /// option rather than closing applications.
        /// </summary>
        GUILD_APPLY_TYPE_OPEN = 0, // 自由加入
        GUILD_APPLY_TYPE_APPLY = 1, // 允许申请
        GUILD_APPLY_TYPE_CLOSE = 2, // 关闭申请
    }
    //申请公会VIP设置类型
    public enum GuildApplyVipSettingType
    {
        /// <summary>
        /// NONE (0) is the default, so a guild without this setting set reads as not needing VIP.
        /// </summary>
        GUILD_APPLY_VIP_NONE = 0, // 无VIP设置
        GUILD_APPLY_VIP_NEED = 1, // 需要VIP
    }

    //guild chat
    public enum GuildChatMessageType
    {
        GUILD_CHAT_MESSAGE_TYPE_WORD = 1, //普通聊天
        GUILD_CHAT_MESSAGE_TYPE_GIFT = 2, //礼物
        GUILD_CHAT_MESSAGE_TYPE_ROOM = 3, //房间
        GUILD_CHAT_MESSAGE_TYPE_SYSTEM = 4,
    }

    public enum GuildMemberDuty
    {
        /// <summary>
        /// NONE (0) is the default, so a member with no duty assigned reads as NONE.
        /// </summary>
        GUILD_MEMBER_DUTY_NONE = 0,
        GUILD_MEMBER_DUTY_GL = 1,
        GUILD_MEMBER_DUTY_VGL = 2,
        GUILD_MEMBER_DUTY_ELITE = 3,
    }

    public enum GuildSystemChat
    {
        /// <summary>
        /// Values are contiguous from 1 to 9, with none at 0.
        /// </summary>
        GUILD_SYSTEM_GIFT_CHAT = 1,
        GUILD_SYSTEM_ENTER_CHAT = 2,
        GUILD_SYSTEM_LEVEL_CHAT = 3,
        GUILD_SYSTEM_REMOVE_CHAT = 4,
        GUILD_SYSTEM_APPOINT_CHAT = 5,
        GUILD_SYSTEM_DEPOSE_CHAT = 6,
        GUILD_SYSTEM_ACTIVGL_CHAT = 7,
        GUILD_SYSTEM_ACTIGL_CHAT = 8,
        GUILD_SYSTEM_TRANSFER_CHAT = 9,
    }

    public enum IntelGameOverType
    {
        /// <summary>
        /// UNKNOWN (0) is the default, so a result never filled in reads as unknown rather than as
        /// a win or a draw.
        /// </summary>
        GAMEOVER_UNKNOWN = 0, //未知
        GAMEOVER_WIN_PERFECT = 1, // 好人胜利--完胜
        GAMEOVER_WIN_BASE = 2, // 好人胜利--普通
        GAMEOVER_DRAW = 3,
    }

    public enum InviteType
    {
        /// <summary>
        /// DEFAULT (0) is also the language default, so an unset invite type reads as
        /// INVITE_FRIEND_DEFAULT.
        /// </summary>
        INVITE_FRIEND_DEFAULT = 0,
        INVITE_FRIEND_ROOM = 1
    }
        
    public enum LoginType
    {
        /// <summary>
        /// The first member is 0, so an unset login type reads as that member rather than as either
        /// of the other two.
        /// </summary>
        LOGIN_MAYDAYX = 0,
        LOGIN_WECHAT = 1,
        LOGIN_QQ = 2,
    }

    public enum MailReadState
    {
        /// <summary>
        /// Numeric order runs unread 3, read 2, gained 1, hidden 0. default(MailReadState) is
        /// HIDEN, so an unset mail state reads as hidden rather than unread.
        /// </summary>
        MAIL_READ_STATE_HIDEN = 0, //隐藏的邮件
        MAIL_READ_STATE_GAINED = 1, //已领取的邮件
        MAIL_READ_STATE_READED = 2, //已读的邮件
        MAIL_READ_STATE_UNREAD = 3, //未读的邮件
    }
    public enum MailType
    {
        /// <summary>
        /// NORMAL (0) is the default, so mail not marked global or whitelist reads as normal.
        /// </summary>
        MAIL_TYPE_NORMAL = 0,
        MAIL_TYPE_GLOBAL = 1, //全局邮件
        MAIL_TYPE_WHITELIST = 2, //白名单邮件
    }
    public enum MessageType
    {
        /// <summary>
        /// default(MessageType) is MESSAGETYPE_ALL, so an unset field reads as ALL, not as one of
        /// the specific types.
        /// </summary>
        MESSAGETYPE_ALL = 0,
        MESSAGETYPE_SYS = 1,
        MESSAGETYPE_ACTOR = 2,
        MESSAGETYPE_EVENT = 3,
    }

    //模式游戏人数枚举
    public enum ModeGamePeople
    {
        /// <summary>
        /// Each value equals the player count its name gives, so (int)EIGHT_PEOPLE_NUM is 8. A
        /// count of 7 cast to this enum has no name.
        /// </summary>
        SIX_PEOPLE_NUM = 6,
        EIGHT_PEOPLE_NUM = 8
    }
    
    public enum NoticeType
    {
        /// <summary>
        /// NONE (0) is the default, so a notice with no type set reads as none.
        /// </summary>
        NOTICE_TYPE_NONE = 0,
        NOTICE_TYPE_SINGLECHAT = 1, //私聊通知
        NOTICE_TYPE_ASSET_CHANGED = 2, //个人资产改变通知
        NOTICE_TYPE_FRIEND_LIST = 3, //好友添加返回的公开信息
        NOTICE_TYPE_PROP_RECORD = 4, //涉及资产改变的记录
        NOTICE_TYPE_FRIEND_ROOM = 5, //好友在房间
    }

    //账号类型
    public enum PlayerAccountType
    {
        /// <summary>
        /// DEV (0) is the default, so an account type never set reads as the development type.
        /// </summary>
        PLAYER_TYPE_DEV = 0, //开发环境
        PLAYER_TYPE_MAYDAY = 1, //镇魂街账号
        PLAYER_TYPE_QQ = 2, //QQ
        PLAYER_TYPE_WX = 3, //weixin
        PLAYER_TYPE_MOBILE = 4, //mobile
    }

    //玩家游戏权限
    public enum PlayerAuthorityType
    {
        /// <summary>
        /// This is not a [Flags] enum, and its values do not combine. 1 | 2 gives 3, which is
        /// MONTH_CARD, so OR-ing BANNED with ANTI_KICK would read as a month card.
        /// </summary>
        PLAYER_AUTHORITY_TYPE_NONE = 0, //无权限
        PLAYER_AUTHORITY_TYPE_BANNED = 1, //被禁止进入游戏（封号）
        PLAYER_AUTHORITY_TYPE_ANTI_KICK = 2, //踢房保护期
        PLAYER_AUTHORITY_TYPE_MONTH_CARD = 3, //月卡
    }

    public enum PlayerRoomState
    {
        /// <summary>
        /// Not-entered states 1–4 line up with entered states 11–14 by adding 10; for example,
        /// PEEKROOM_NOTENTERED is 2 and PEEKROOM_ENTERED is 12. INVALID (10001) is declared before
        /// NOTEXIST (10000) but sorts after it by value.
        /// </summary>
        PLAYERROOMSTATE_INVALID = 10001,
        PLAYERROOMSTATE_NOTEXIST = 10000, //玩家未进房间，0是JsonReader.GetInt的invalid值, 兼容
        PLAYERROOMSTATE_OPENROOM_NOTENTERED = 1, //镇魂街房间未进入
        PLAYERROOMSTATE_PEEKROOM_NOTENTERED = 2, //本地房间未进入
        PLAYERROOMSTATE_INVITEROOM_NOTENTERED = 3, //好友房间未进入
        PLAYERROOMSTATE_ENTERROOM_NOTENTERED = 4, //公会房间未进入
        PLAYERROOMSTATE_OPENROOM_ENTERED = 11, //镇魂街房间已进入
        PLAYERROOMSTATE_PEEKROOM_ENTERED = 12, //本地房间已进入
        PLAYERROOMSTATE_INVITEROOM_ENTERED = 13, //好友房间已进入
        PLAYERROOMSTATE_ENTERROOM_ENTERED = 14, //公会房间已进入
        PLAYERROOMSTATE_RECONNECTED = 51, //已进入房间，重连了
        PLAYERROOMSTATE_VIEWER = 52, //观众
    }

    public enum PointResetType
    {
        /// <summary>
        /// The offsets 0–3 here match the order of the suffixes inside each PointType band.
        /// </summary>
        POINT_RESET_TYPE_PERMANENT = 0,
        POINT_RESET_TYPE_MONTHLY = 1,
        POINT_RESET_TYPE_WEEKLY = 2,
        POINT_RESET_TYPE_DAILY = 3
    }

    public enum PointType
    {
        /// <summary>
        /// Within each band, the offset from the band's first member equals the PointResetType of
        /// its suffix. For example, the mark band starts at 10, and 10 + POINT_RESET_TYPE_WEEKLY
        /// (2) = 12, MARK_POINT_WEEKLY. The activity band starts at 23, and 23 + DAILY (3) = 26.
        /// Activity follows charm directly at 23 instead of opening a band of its own at 30.
        /// </summary>
        POINT_TYPE_NONE = 0, //无货币
        POINT_TYPE_DIAMAND = 1, //钻石
        POINT_TYPE_EXP = 2, //经验值
        POINT_TYPE_VIP_EXP = 3, //VIP经验值
        POINT_TYPE_MARK_POINT_PERMANENT = 10, //马克币永久
        POINT_TYPE_MARK_POINT_MONTHLY = 11, //马克币月度
        POINT_TYPE_MARK_POINT_WEEKLY = 12, //马克币周度
        POINT_TYPE_CHARM_POINT_PERMANENT = 20, //魅力值永久
        POINT_TYPE_CHARM_POINT_MONTHLY = 21, //魅力值月度
        POINT_TYPE_CHARM_POINT_WEEKLY = 22, //魅力值周度
        POINT_TYPE_ACTIVITY_POINT_PERMANENT = 23, //活跃度永久
        POINT_TYPE_ACTIVITY_POINT_MONTHLY = 24, //活跃度月度
        POINT_TYPE_ACTIVITY_POINT_WEEKLY = 25, //活跃度周度
        POINT_TYPE_ACTIVITY_POINT_DAILY = 26, //活跃度天度
    }

    public enum PrivacyLevel
    {
        /// <summary>
        /// PUBLIC (0) is the default, so an unset privacy level reads as public.
        /// </summary>
        PRIVACY_LEVEL_PUBLIC = 0, // 公开
        PRIVACY_LEVEL_FRIEND = 1, // 好友
        PRIVACY_LEVEL_VIP = 2 // vip
    }

    //道具功能值
    public enum PropFunType
    {
        /// <summary>
        /// NONE (0) is the default, so a prop with no function set changes no charm value.
        /// </summary>
        PROP_FUN_TYPE_NONE = 0,
        PROP_FUN_TYPE_CHARM_ADD = 1, //魅力值加成
        PROP_FUN_TYPE_CHARM_DEL = 2, //魅力值减免
    }

    //道具图标类型
    public enum PropIconType
    {
        /// <summary>
        /// The default icon type is 0, so only time-limited props need this set explicitly.
        /// </summary>
        PROPICONDEFAULT = 0, //默认类型图标
        PROPICONTIMEPROP = 1, //限时道具图标
    }

    public enum RechargeState
    {
        /// <summary>
        /// SUCCESS is 10, not 4, leaving 4–9 unnamed. The four earlier states run 0–3, and
        /// default(RechargeState) is CREATED.
        /// </summary>
        RECHARGE_STATE_CREATED = 0,
        RECHARGE_STATE_PENDING = 1,
        RECHARGE_STATE_FAILED = 2,
        RECHARGE_STATE_CLOSED = 3,
        RECHARGE_STATE_SUCCESS = 10,
    }

    /// <summary>
    /// 充值类型
    /// </summary>
    public enum RechargeType
    {
        /// <summary>
        /// NONE (0) is the default, so an unset recharge reads as neither gold nor month.
        /// </summary>
        RECHARGE_TYPE_NONE = 0,
        RECHARGE_TYPE_GOLD = 1,
        RECHARGE_TYPE_MONTH = 2
    }

    public enum RoleType
    {
        /// <summary>
        /// Roles use the genre bands: resistance friendly 1–7, resistance evil 51–57, detective
        /// 101–111 and intel 201–206. Both resistance sides have a SPEC_A, at 5 and at 57, so the
        /// name suffix alone does not fix the value.
        /// </summary>
        ROLETYPE_UNKNOWN = 0, //未知
        ROLETYPE_RESISTANCE_FRIENDLY_NORMAL = 1, //普通阿飞
        ROLETYPE_RESISTANCE_FRIENDLY_COMMANDER = 2, //指挥官
        ROLETYPE_RESISTANCE_FRIENDLY_GUARD = 3, //护法。扩展
        ROLETYPE_RESISTANCE_FRIENDLY_POLICE = 4, //老司机。扩展
        ROLETYPE_RESISTANCE_FRIENDLY_SPEC_A = 5, //特殊角色。扩展
        ROLETYPE_RESISTANCE_FRIENDLY_SPEC_B = 6, //特殊角色。扩展
        ROLETYPE_RESISTANCE_FRIENDLY_SPEC_C = 7, //特殊角色。扩展

        ROLETYPE_RESISTANCE_EVIL_NORMAL = 51, //普通阴兵
        ROLETYPE_RESISTANCE_EVIL_COMMANDER = 52, //指挥官
        ROLETYPE_RESISTANCE_EVIL_ASSASSIN = 53, //刺客
        ROLETYPE_RESISTANCE_EVIL_UNDERCOVER = 54, //卧底。扩展
        ROLETYPE_RESISTANCE_EVIL_SOLO = 55, //孤狼。扩展
        ROLETYPE_RESISTANCE_EVIL_BREAKINGBAD = 56, //扩展
        ROLETYPE_RESISTANCE_EVIL_SPEC_A = 57, //特殊角色。扩展

        ROLETYPE_DETECTIVE_ORIGIN_ROLE = 101, //原始角色
        ROLETYPE_DETECTIVE_ROLE_1 = 102, //角色1
        ROLETYPE_DETECTIVE_ROLE_2 = 103, //角色2
        ROLETYPE_DETECTIVE_ROLE_3 = 104, //角色3
        ROLETYPE_DETECTIVE_ROLE_4 = 105, //角色4
        ROLETYPE_DETECTIVE_ROLE_5 = 106, //角色5
        ROLETYPE_DETECTIVE_ROLE_6 = 107, //角色6
        ROLETYPE_DETECTIVE_ROLE_7 = 108, //角色7
        ROLETYPE_DETECTIVE_ROLE_8 = 109, //角色8
        ROLETYPE_DETECTIVE_ROLE_9 = 110, //角色9
        ROLETYPE_DETECTIVE_ROLE_10 = 111, //角色10

        ROLETYPE_INTEL_GOOD_NORMAL = 201, // 无名村民--好人
        ROLETYPE_INTEL_GOOD_PROCURATOR = 202, // 司法官--好人
        ROLETYPE_INTEL_GOOD_MESSENGER = 203, // 通讯员--好人
        ROLETYPE_INTEL_GOOD_GUARD = 204, // 保安--好人
        ROLETYPE_INTEL_SPY_NORMAL = 205, // 普通间谍--间谍
        ROLETYPE_INTEL_SPY_SENIOR = 206, // 资深间谍--间谍
    }

    //房间匹配类型
    public enum RoomMatchingType
    {
        /// <summary>
        /// NONE (0) is the default, so an unset matching type reads as neither normal nor card.
        /// </summary>
        ROOMMATCHINGTYPE_NONE = 0,
        ROOMMATCHINGTYPE_NORMAL = 1,
        ROOMMATCHINGTYPE_CARD = 2,
    }

    public enum SystemEventType
    {
        /// <summary>
        /// NONE (0) is the default, so an event with no type set reads as none.
        /// </summary>
        SYSTEM_EVENT_TYPE_NONE = 0,
        SYSTEM_EVENT_TYPE_A_TO_B = 1,
        SYSTEM_EVENT_TYPE_A_NUMS = 2
    }

    public enum TimePropMoney
    {
        /// <summary>
        /// These are option numbers, not day counts: TIMEPROP_TIME_SEVEN is 1, not 7, and
        /// TIMEPROP_TIME_THITY is 2, not 30.
        /// </summary>
        TIMEPROP_TIME_FOREVER = 0,
        TIMEPROP_TIME_SEVEN = 1,
        TIMEPROP_TIME_THITY = 2
    }

    //功能道具显示位置
    public enum TimePropResource
    {
        /// <summary>
        /// Values run 0–4 with INROOMSELF last at 4, so a new position placed after SHOP in meaning
        /// still needs a new number.
        /// </summary>
        TIMEPROP_RES_INROOM = 0,
        TIMEPROP_RES_OUTLEFT = 1,
        TIMEPROP_RES_OUTRIGHT = 2,
        TIMEPROP_RES_SHOP = 3,
        TIMEPROP_RES_INROOMSELF = 4,
    }

    //限时道具展示界面
    public enum TimePropShowItem
    {
        /// <summary>
        /// DEFAULT (0) is the default, so an unset display page reads as the default page.
        /// </summary>
        TIMEPROP_SHOWITEM_DEFAULT = 0,
        TIMEPROP_SHOWITEM_ACTIVITY = 1,
        TIMEPROP_SHOWITEM_NORMAL = 2,
        TIMEPROP_SHOWITEM_VIP = 3,
    }

    //限时道具类别槽口
    public enum TimePropSlot
    {
        /// <summary>
        /// Values are contiguous from 0 to 3, so each slot can index a four-element array.
        /// </summary>
        TIMEPROP_HEAD_BORDER = 0,
        TIMEPROP_COLOR_BUBBLE = 1,
        TIMEPROP_SOUND_WAVE = 2,
        TIMEPROP_RECHARGE = 3
    }

    public enum TimeWaitingType
    {
        /// <summary>
        /// Bands match GamePhase (resistance 1–19, detective 101–107, intel 201–222), but the
        /// numbers within a band do not line up. INTEL_IDENTITY is 203 in both enums, yet
        /// INTEL_SPY_KILL is 206 as a phase and 207 as a wait, so casting between the two enums by
        /// number is wrong.
        /// </summary>
        TIMEWAITING_UNKNDOWN = 0,
        TIMEWAITING_RESISTANCE_STARTING = 1,//镇魂街
        TIMEWAITING_RESISTANCE_SPEAKING = 2,
        TIMEWAITING_RESISTANCE_CONTINUING_SPEAKING = 3,
        TIMEWAITING_RESISTANCE_PLAYER_VOTE_EVILER = 4,
        TIMEWAITING_RESISTANCE_SHOWING_EVILER_RESULT = 5,
        TIMEWAITING_RESISTANCE_PLAYER_VOTE_QUESTER = 6,
        TIMEWAITING_RESISTANCE_SHOWING_QUESTER_RESULT = 7,
        TIMEWAITING_RESISTANCE_VOTING_QUESTING = 8,
        TIMEWAITING_RESISTANCE_SHOWING_QUESTING_RESULT = 9,
        TIMEWAITING_RESISTANCE_EVENTING_A_TO_B_NOTICE = 10,
        TIMEWAITING_RESISTANCE_SHOWING_EVENT_A_TO_B = 11,
        TIMEWAITING_RESISTANCE_ASSASSIN = 12,
        TIMEWAITING_RESISTANCE_ASSASSIN_RESULT = 13,
        TIMEWAITING_RESISTANCE_IDENTITY = 14,
        TIMEWAITING_RESISTANCE_SHOW_EVENT_A = 15,
        TIMEWAITING_RESISTANCE_OVER_RESULT = 16,
        TIMEWAITING_RESISTANCE_SCRAMBLE = 17,
        TIMEWAITING_RESISTANCE_START_ANIMATION = 18,
        TIMEWAITING_RESISTANCE_DISCONNECTED_SKIP = 19,

        TIMEWAITING_DETECTIVE_STARTING = 101,//捉鬼特工
        TIMEWAITING_DETECTIVE_SPEAKING = 102,
        TIMEWAITING_DETECTIVE_SELECTED_VIEW = 103,
        TIMEWAITING_DETECTIVE_VIEW_CLUE = 104,
        TIMEWAITING_DETECTIVE_SELECTED_KILL = 105,
        TIMEWAITING_DETECTIVE_KILL_RESULT = 106,
        TIMEWAITING_DETECTIVE_VOTE = 107,

        TIMEWAITING_INTEL_SCRAMBLE = 201,                   // 间谍游戏-游戏开始抢技能
        TIMEWAITING_INTEL_PLAY_INFORMATION = 202,           // 间谍游戏-玩法介绍
        TIMEWAITING_INTEL_IDENTITY = 203,                   // 间谍游戏-身份确认
        TIMEWAITING_INTEL_NIGHT_START = 204,                // 间谍游戏-第一夜剧情播放
        TIMEWAITING_INTEL_SPY_CHECK = 205,                  // 间谍游戏-间谍查验
        TIMEWAITING_INTEL_SPY_CHECK_RESULT = 206,           // 间谍游戏-间谍查验结果
        TIMEWAITING_INTEL_SPY_KILL = 207,                   // 间谍游戏-间谍击杀
        TIMEWAITING_INTEL_SPY_KILL_RESULT = 208,            // 间谍游戏-间谍击杀结果
        TIMEWAITING_INTEL_MESSENGER = 209,                  // 间谍游戏-通讯员查看结果
        TIMEWAITING_INTEL_MESSENGER_RESULT = 210,           // 间谍游戏-通讯员查验结果
        TIMEWAITING_INTEL_GUARD = 211,                      // 间谍游戏-保安查看结果
        TIMEWAITING_INTEL_GUARD_RESULT = 212,               // 间谍游戏-保安查看结果
        TIMEWAITING_INTEL_PROCURATOR = 213,                 // 间谍游戏-司法官查看结果
        TIMEWAITING_INTEL_PROCURATOR_RESULT = 214,          // 间谍游戏-司法官查看结果
        TIMEWAITING_INTEL_MORNING_RESULT = 215,             // 间谍游戏-昨晚结果显示
        TIMEWAITING_INTEL_SPEAKING = 216,                   // 间谍游戏-自由发言
        TIMEWAITING_INTEL_VOTE = 217,                       // 间谍游戏-投票
        TIMEWAITING_INTEL_VOTE_RESULT = 218,                // 间谍游戏-投票结果
        TIMEWAITING_INTEL_LAST_WORD = 219,                  // 间谍游戏-遗言
        TIMEWAITING_INTEL_HERITAGE = 220,                   // 间谍游戏-继承
        TIMEWAITING_INTEL_CONTINUING_SPEAKING = 221,        // 间谍游戏-继续发言
        TIMEWAITING_INTEL_DISCONNECTED_SPEAKING = 222,      // 间谍游戏-断线发言
    }

    public enum UsePropType
    {
        /// <summary>
        /// USE_ITEM_NORMAL (0) is the default, so an unset type uses the item instead of sending
        /// it. Values 1–3 are the send-gift cases for normal, room and guild.
        /// </summary>
        USE_PROP_TYPE_USE_ITEM_NORMAL = 0,
        USE_PROP_TYPE_SEND_GIFT_NORMAL = 1,
        USE_PROP_TYPE_SEND_GIFT_ROOM = 2,
        USE_PROP_TYPE_SEND_GIFT_GUILD = 3
    }

    public enum VoiceRef
    {
        /// <summary>
        /// There is no member at 0, so an int of 0 cast here falls into the default branch of any
        /// switch over VoiceRef.
        /// </summary>
        VOICE_FIXED = 1,
        VOICE_DYNAMIC = 2
    }

    public enum VoiceSdk
    {
        /// <summary>
        /// The two SDK choices are 1 and 2. A zero from an unset field matches neither and lands in
        /// the default branch of a switch over this enum.
        /// </summary>
        VOICE_AGORAT_SDK = 1,
        VOICE_ZEGO_SDK = 2
    }
}
