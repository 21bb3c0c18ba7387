/*
 * Defines the numeric command codes passed to and from the game server, with protobuf-net
 * attributes so each member serializes as a fixed integer. Within every hundred, values 00 to 49
 * hold REQ and SEND members and values 50 to 99 hold RSP, NOTICE, RESULT and BOARDCAST members;
 * this holds for each member below. Room, chat, gift and speaking commands use 2xxx. Login and
 * ping use 1xxx. The CMD_DETECTIVE_, CMD_RESISTANCE_ and CMD_INTEL_ families use 3xxx, 5xxx and
 * 8xxx, except their ROOM_INFO notices, which sit in 2xxx.
 */
using ProtoBuf;

// 这里面不能写自定义的类类型，必须是服务器支持的类型，C#基础类型和enum类型，并且需要打上tag
namespace game_server
{	
	/// <summary>
	/// protobuf-net takes the contract name from this Name rather than from the C# identifier, so
	/// renaming the enum alone leaves the contract name unchanged.
	/// </summary>
	[ProtoContract(Name = "GameServerCMD")]
	public enum GameServerCMD
	{
		/// <summary>
		/// Each member repeats its identifier as Name and its number as Value. protobuf-net uses
		/// the attribute Value as the serialized number, so both must change together, or the
		/// integer seen in code would differ from the one sent. Every value in the enum is
		/// distinct, and a duplicate would make two commands indistinguishable on the wire.
		/// </summary>
		[ProtoEnum(Name = "CMD_TEST_REQ", Value = 1)]
		CMD_TEST_REQ = 1,
		/// <summary>
		/// The reply is the request plus 50 (1 to 51), the same offset used by ping (1001 to 1051)
		/// and login (1101 to 1151).
		/// </summary>
		[ProtoEnum(Name = "CMD_TEST_RSP", Value = 51)]
		CMD_TEST_RSP = 51,
		[ProtoEnum(Name = "CMD_PING_REQ", Value = 1001)]
		CMD_PING_REQ = 1001,
		[ProtoEnum(Name = "CMD_PING_RSP", Value = 1051)]
		CMD_PING_RSP = 1051,
		/// <summary>
		/// 1052 lies in the reply half of the 1000 hundred, but there is no request at 1002, so no
		/// single request is tied to it by number.
		/// </summary>
		[ProtoEnum(Name = "CMD_ANY_FAILURE_RSP", Value = 1052)]
		CMD_ANY_FAILURE_RSP = 1052,
		[ProtoEnum(Name = "CMD_LOGIN_REQ", Value = 1101)]
		CMD_LOGIN_REQ = 1101,
		[ProtoEnum(Name = "CMD_LOGIN_RSP", Value = 1151)]
		CMD_LOGIN_RSP = 1151,
		/// <summary>
		/// Two requests, 1201 and 1202, share this hundred, and only the first has a member 50
		/// above it (1251); nothing is defined at 1252.
		/// </summary>
		[ProtoEnum(Name = "CMD_ENTER_ROOM_WITH_LOGIN_REQ", Value = 1201)]
		CMD_ENTER_ROOM_WITH_LOGIN_REQ = 1201,
		[ProtoEnum(Name = "CMD_VIEW_ROOM_WITH_LOGIN_REQ", Value = 1202)]
		CMD_VIEW_ROOM_WITH_LOGIN_REQ = 1202,
		[ProtoEnum(Name = "CMD_LOGIN_WITH_SKEY_FAILED_RSP", Value = 1251)]
		CMD_LOGIN_WITH_SKEY_FAILED_RSP = 1251,
		/// <summary>
		/// These four requests take 2001 to 2004, and the replies for this hundred occupy 2051 to
		/// 2055. Those replies are declared apart, because members carry explicit numbers and their
		/// listing order has no effect.
		/// </summary>
		[ProtoEnum(Name = "CMD_CREATE_ROOM_REQ", Value = 2001)]
		CMD_CREATE_ROOM_REQ = 2001,
		[ProtoEnum(Name = "CMD_ENTER_UNIQUE_ROOM_REQ", Value = 2002)]
		CMD_ENTER_UNIQUE_ROOM_REQ = 2002,
		[ProtoEnum(Name = "CMD_GET_ROOM_INFO_REQ", Value = 2003)]
		CMD_GET_ROOM_INFO_REQ = 2003,
		[ProtoEnum(Name = "CMD_EXIT_ROOM_REQ", Value = 2004)]
		CMD_EXIT_ROOM_REQ = 2004,
		/// <summary>
		/// 2052 is not 2004 plus 50. Here the pairing rests on the names alone, while 2051, 2053
		/// and 2055 are room info notices declared further down.
		/// </summary>
		[ProtoEnum(Name = "CMD_EXIT_ROOM_RSP", Value = 2052)]
		CMD_EXIT_ROOM_RSP = 2052,
		[ProtoEnum(Name = "CMD_PREPARE_REQ", Value = 2101)]
		CMD_PREPARE_REQ = 2101,
		[ProtoEnum(Name = "CMD_PREPARE_INFO_NOTICE", Value = 2151)]
		CMD_PREPARE_INFO_NOTICE = 2151,
		/// <summary>
		/// Although it is declared after 2151, 2102 plus 50 gives 2152, the game start notice.
		/// Values, not positions, line requests up with replies.
		/// </summary>
		[ProtoEnum(Name = "CMD_START_GAME_REQ", Value = 2102)]
		CMD_START_GAME_REQ = 2102,
		[ProtoEnum(Name = "CMD_REMOVE_PLAYER_REQ", Value = 2103)]
		CMD_REMOVE_PLAYER_REQ = 2103,
		[ProtoEnum(Name = "CMD_GAME_START_NOTICE", Value = 2152)]
		CMD_GAME_START_NOTICE = 2152,
		[ProtoEnum(Name = "CMD_ENTER_PLAYER_NOTICE", Value = 2153)]
		CMD_ENTER_PLAYER_NOTICE = 2153,
		[ProtoEnum(Name = "CMD_LEAVE_PLAYER_NOTICE", Value = 2154)]
		CMD_LEAVE_PLAYER_NOTICE = 2154,
		[ProtoEnum(Name = "CMD_CHANGE_MASTER_NOTICE", Value = 2155)]
		CMD_CHANGE_MASTER_NOTICE = 2155,
		[ProtoEnum(Name = "CMD_KICK_OUT_TEAM_REQ", Value = 2104)]
		CMD_KICK_OUT_TEAM_REQ = 2104,
		/// <summary>
		/// These notices use the 60s of the 2100 reply half, beyond 2151 to 2155, and no member
		/// takes 2156 to 2160.
		/// </summary>
		[ProtoEnum(Name = "CMD_PLAYER_NOT_ALIVE_NOTICE", Value = 2161)]
		CMD_PLAYER_NOT_ALIVE_NOTICE = 2161,
		[ProtoEnum(Name = "CMD_CHANGE_PLAYER_DISCONNECT_NOTICE", Value = 2162)]
		CMD_CHANGE_PLAYER_DISCONNECT_NOTICE = 2162,
		/// <summary>
		/// Chat and gifts call requests SEND and replies BOARDCAST, but they keep the same halves
		/// and the plus 50 offset: 2201 to 2251, 2211 to 2261, and 2212 to 2262.
		/// </summary>
		[ProtoEnum(Name = "CMD_SEND_CHAT", Value = 2201)]
		CMD_SEND_CHAT = 2201,
		[ProtoEnum(Name = "CMD_CHAT_BOARDCAST", Value = 2251)]
		CMD_CHAT_BOARDCAST = 2251,
		[ProtoEnum(Name = "CMD_SEND_GIFT", Value = 2211)]
		CMD_SEND_GIFT = 2211,
		[ProtoEnum(Name = "CMD_GIFT_BOARDCAST", Value = 2261)]
		CMD_GIFT_BOARDCAST = 2261,
		[ProtoEnum(Name = "CMD_SEND_MULTI_GIFT", Value = 2212)]
		CMD_SEND_MULTI_GIFT = 2212,
		[ProtoEnum(Name = "CMD_GIFT_MULTI_BOARDCAST", Value = 2262)]
		CMD_GIFT_MULTI_BOARDCAST = 2262,
		/// <summary>
		/// The two requests 2301 and 2302 map to 2351 and 2352. The round and phase notices at 2355
		/// and 2356 have no request 50 below them.
		/// </summary>
		[ProtoEnum(Name = "CMD_PASS_SPEAK_REQ", Value = 2301)]
		CMD_PASS_SPEAK_REQ = 2301,
		[ProtoEnum(Name = "CMD_CONTINUE_SPEAK_REQ", Value = 2302)]
		CMD_CONTINUE_SPEAK_REQ = 2302,
		[ProtoEnum(Name = "CMD_SPEAKER_CHANGED_NOTICE", Value = 2351)]
		CMD_SPEAKER_CHANGED_NOTICE = 2351,
		[ProtoEnum(Name = "CMD_CONTINUE_SPEAK_NOTICE", Value = 2352)]
		CMD_CONTINUE_SPEAK_NOTICE = 2352,
		[ProtoEnum(Name = "CMD_GAME_ROUND_CHANGE_NOTICE", Value = 2355)]
		CMD_GAME_ROUND_CHANGE_NOTICE = 2355,
		[ProtoEnum(Name = "CMD_GAME_PHASE_CHANGE_NOTICE", Value = 2356)]
		CMD_GAME_PHASE_CHANGE_NOTICE = 2356,
		/// <summary>
		/// The three room info notices take the odd values 2051, 2053 and 2055 of the room hundred,
		/// with 2052 held by the exit room reply between them.
		/// </summary>
		[ProtoEnum(Name = "CMD_RESISTANCE_ROOM_INFO_NOTICE", Value = 2051)]
		CMD_RESISTANCE_ROOM_INFO_NOTICE = 2051,
		[ProtoEnum(Name = "CMD_DETECTIVE_ROOM_INFO_NOTICE", Value = 2053)]
		CMD_DETECTIVE_ROOM_INFO_NOTICE = 2053,
		[ProtoEnum(Name = "CMD_INTEL_ROOM_INFO_NOTICE", Value = 2055)]
		CMD_INTEL_ROOM_INFO_NOTICE = 2055,
		/// <summary>
		/// Each detective hundred (3000, 3100 and 3200) holds one request at xx01 and its replies
		/// from xx51 up, for example 3101 with 3151 to 3153.
		/// </summary>
		[ProtoEnum(Name = "CMD_DETECTIVE_SELECTED_CLUE_NOTICE", Value = 3051)]
		CMD_DETECTIVE_SELECTED_CLUE_NOTICE = 3051,
		[ProtoEnum(Name = "CMD_DETECTIVE_SELECTED_CLUE_REQ", Value = 3001)]
		CMD_DETECTIVE_SELECTED_CLUE_REQ = 3001,
		[ProtoEnum(Name = "CMD_DETECTIVE_SELECTED_CLUE_RESULT", Value = 3052)]
		CMD_DETECTIVE_SELECTED_CLUE_RESULT = 3052,
		[ProtoEnum(Name = "CMD_DETECTIVE_CLUE_STATE_CHANGE", Value = 3053)]
		CMD_DETECTIVE_CLUE_STATE_CHANGE = 3053,
		[ProtoEnum(Name = "CMD_DETECTIVE_KILL_NOTICE1", Value = 3151)]
		CMD_DETECTIVE_KILL_NOTICE1 = 3151,
		[ProtoEnum(Name = "CMD_DETECTIVE_KILL_NOTICE2", Value = 3153)]
		CMD_DETECTIVE_KILL_NOTICE2 = 3153,
		[ProtoEnum(Name = "CMD_DETECTIVE_KILL_REQ", Value = 3101)]
		CMD_DETECTIVE_KILL_REQ = 3101,
		[ProtoEnum(Name = "CMD_DETECTIVE_KILL_RESULT", Value = 3152)]
		CMD_DETECTIVE_KILL_RESULT = 3152,
		[ProtoEnum(Name = "CMD_DETECTIVE_VOTE_MURDERER_NOTICE", Value = 3251)]
		CMD_DETECTIVE_VOTE_MURDERER_NOTICE = 3251,
		[ProtoEnum(Name = "CMD_DETECTIVE_VOTE_MURDERER_REQ", Value = 3201)]
		CMD_DETECTIVE_VOTE_MURDERER_REQ = 3201,
		[ProtoEnum(Name = "CMD_DETECTIVE_VOTE_MURDERER_RESULT", Value = 3252)]
		CMD_DETECTIVE_VOTE_MURDERER_RESULT = 3252,
		/// <summary>
		/// 5051, 5052, 5061 and 5062 are reply-half values with no request in the 5000 hundred
		/// below them. The only request there is 5021, which matches 5071 and 5072.
		/// </summary>
		[ProtoEnum(Name = "CMD_RESISTANCE_GAME_OVER_NOTICE", Value = 5051)]
		CMD_RESISTANCE_GAME_OVER_NOTICE = 5051,
		[ProtoEnum(Name = "CMD_RESISTANCE_LEVELUP_NOTICE", Value = 5052)]
		CMD_RESISTANCE_LEVELUP_NOTICE = 5052,
		[ProtoEnum(Name = "CMD_RESISTANCE_START_INTRODUCING_NOTICE", Value = 5061)]
		CMD_RESISTANCE_START_INTRODUCING_NOTICE = 5061,
		[ProtoEnum(Name = "CMD_RESISTANCE_IDENTITY_NOTICE", Value = 5062)]
		CMD_RESISTANCE_IDENTITY_NOTICE = 5062,
		[ProtoEnum(Name = "CMD_RESISTANCE_SCRAMBLE_NOTICE", Value = 5071)]
		CMD_RESISTANCE_SCRAMBLE_NOTICE = 5071,
		[ProtoEnum(Name = "CMD_RESISTANCE_SCRAMBLE_REQ", Value = 5021)]
		CMD_RESISTANCE_SCRAMBLE_REQ = 5021,
		[ProtoEnum(Name = "CMD_RESISTANCE_SCRAMBLE_RESULT", Value = 5072)]
		CMD_RESISTANCE_SCRAMBLE_RESULT = 5072,
		[ProtoEnum(Name = "CMD_RESISTANCE_OTHER_PLAYER_VOTE_NOTICE", Value = 5081)]
		CMD_RESISTANCE_OTHER_PLAYER_VOTE_NOTICE = 5081,
		/// <summary>
		/// The 5100 hundred holds three requests, 5101, 5111 and 5121, and the tens digit pairs
		/// each one with a reply group 50 higher: 5151 to 5152, 5161 to 5162, and 5171 to 5172.
		/// </summary>
		[ProtoEnum(Name = "CMD_RESISTANCE_PLAYER_VOTE_EVILER_NOTICE", Value = 5151)]
		CMD_RESISTANCE_PLAYER_VOTE_EVILER_NOTICE = 5151,
		[ProtoEnum(Name = "CMD_RESISTANCE_PLAYER_VOTE_EVILER_REQ", Value = 5101)]
		CMD_RESISTANCE_PLAYER_VOTE_EVILER_REQ = 5101,
		[ProtoEnum(Name = "CMD_RESISTANCE_PLAYER_VOTE_EVILER_RESULT", Value = 5152)]
		CMD_RESISTANCE_PLAYER_VOTE_EVILER_RESULT = 5152,
		[ProtoEnum(Name = "CMD_RESISTANCE_PLAYER_VOTE_QUESTER_NOTICE", Value = 5161)]
		CMD_RESISTANCE_PLAYER_VOTE_QUESTER_NOTICE = 5161,
		[ProtoEnum(Name = "CMD_RESISTANCE_PLAYER_VOTE_QUESTER_REQ", Value = 5111)]
		CMD_RESISTANCE_PLAYER_VOTE_QUESTER_REQ = 5111,
		[ProtoEnum(Name = "CMD_RESISTANCE_PLAYER_VOTE_QUESTER_RESULT", Value = 5162)]
		CMD_RESISTANCE_PLAYER_VOTE_QUESTER_RESULT = 5162,
		[ProtoEnum(Name = "CMD_RESISTANCE_VOTE_QUESTING_VOTING_NOTICE", Value = 5171)]
		CMD_RESISTANCE_VOTE_QUESTING_VOTING_NOTICE = 5171,
		[ProtoEnum(Name = "CMD_RESISTANCE_VOTE_QUESTING_REQ", Value = 5121)]
		CMD_RESISTANCE_VOTE_QUESTING_REQ = 5121,
		[ProtoEnum(Name = "CMD_RESISTANCE_VOTE_QUESTING_RESULT_NOTICE", Value = 5172)]
		CMD_RESISTANCE_VOTE_QUESTING_RESULT_NOTICE = 5172,
		/// <summary>
		/// 5201 maps to three replies, 5251 to 5253, and 5211 maps to 5261 and 5262.
		/// </summary>
		[ProtoEnum(Name = "CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_NOTICE_1", Value = 5251)]
		CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_NOTICE_1 = 5251,
		[ProtoEnum(Name = "CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_EVENT_REQ", Value = 5201)]
		CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_EVENT_REQ = 5201,
		[ProtoEnum(Name = "CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_EVENT", Value = 5252)]
		CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_EVENT = 5252,
		[ProtoEnum(Name = "CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_NOTICE_2", Value = 5253)]
		CMD_RESISTANCE_SYSTEMEVENT_A_TO_B_NOTICE_2 = 5253,
		[ProtoEnum(Name = "CMD_RESISTANCE_ASSASSIN_ASSASSINATION_NOTICE", Value = 5261)]
		CMD_RESISTANCE_ASSASSIN_ASSASSINATION_NOTICE = 5261,
		[ProtoEnum(Name = "CMD_RESISTANCE_ASSASSIN_ASSASSINATION_REQ", Value = 5211)]
		CMD_RESISTANCE_ASSASSIN_ASSASSINATION_REQ = 5211,
		[ProtoEnum(Name = "CMD_RESISTANCE_ASSASSIN_ASSASSINATION_RESULT", Value = 5262)]
		CMD_RESISTANCE_ASSASSIN_ASSASSINATION_RESULT = 5262,
		/// <summary>
		/// Intel values 8051 to 8087 are all reply-half numbers. The only request in the 8000
		/// hundred is 8021, paired with 8071 and 8072, so 8081 to 8087 have no request of their
		/// own.
		/// </summary>
		[ProtoEnum(Name = "CMD_INTEL_GAME_OVER_NOTICE", Value = 8051)]
		CMD_INTEL_GAME_OVER_NOTICE = 8051,
		[ProtoEnum(Name = "CMD_INTEL_LEVELUP_NOTICE", Value = 8052)]
		CMD_INTEL_LEVELUP_NOTICE = 8052,
		[ProtoEnum(Name = "CMD_INTEL_IDENTITY_NOTICE", Value = 8062)]
		CMD_INTEL_IDENTITY_NOTICE = 8062,
		[ProtoEnum(Name = "CMD_INTEL_SCRAMBLE_NOTICE", Value = 8071)]
		CMD_INTEL_SCRAMBLE_NOTICE = 8071,
		[ProtoEnum(Name = "CMD_INTEL_SCRAMBLE_REQ", Value = 8021)]
		CMD_INTEL_SCRAMBLE_REQ = 8021,
		[ProtoEnum(Name = "CMD_INTEL_SCRAMBLE_RESULT", Value = 8072)]
		CMD_INTEL_SCRAMBLE_RESULT = 8072,
		[ProtoEnum(Name = "CMD_INTEL_FIRST_NIGHT_NOTICE", Value = 8081)]
		CMD_INTEL_FIRST_NIGHT_NOTICE = 8081,
		[ProtoEnum(Name = "CMD_INTEL_MESSAGE_CHANGE_NOTICE", Value = 8082)]
		CMD_INTEL_MESSAGE_CHANGE_NOTICE = 8082,
		[ProtoEnum(Name = "CMD_INTEL_MORNING_RESULT_NOTICE", Value = 8083)]
		CMD_INTEL_MORNING_RESULT_NOTICE = 8083,
		[ProtoEnum(Name = "CMD_INTEL_LAST_WORD_NOTICE", Value = 8084)]
		CMD_INTEL_LAST_WORD_NOTICE = 8084,
		[ProtoEnum(Name = "CMD_INTEL_GAME_DAY_CHANGE_NOTICE", Value = 8085)]
		CMD_INTEL_GAME_DAY_CHANGE_NOTICE = 8085,
		[ProtoEnum(Name = "CMD_INTEL_MUTE_NOTICE", Value = 8086)]
		CMD_INTEL_MUTE_NOTICE = 8086,
		[ProtoEnum(Name = "CMD_INTEL_RESET_PLAY_NOTICE", Value = 8087)]
		CMD_INTEL_RESET_PLAY_NOTICE = 8087,
		[ProtoEnum(Name = "CMD_INTEL_SPY_CHECK_NOTICE", Value = 8151)]
		CMD_INTEL_SPY_CHECK_NOTICE = 8151,
		[ProtoEnum(Name = "CMD_INTEL_SPY_CHECK_REQ", Value = 8101)]
		CMD_INTEL_SPY_CHECK_REQ = 8101,
		[ProtoEnum(Name = "CMD_INTEL_SPY_CHECK_RESULT", Value = 8152)]
		CMD_INTEL_SPY_CHECK_RESULT = 8152,
		[ProtoEnum(Name = "CMD_INTEL_SPY_OTHER_SPY_CHECK_NOTICE", Value = 8153)]
		CMD_INTEL_SPY_OTHER_SPY_CHECK_NOTICE = 8153,
		[ProtoEnum(Name = "CMD_INTEL_OTHER_SPY_CHECK_NOTICE", Value = 8154)]
		CMD_INTEL_OTHER_SPY_CHECK_NOTICE = 8154,
		/// <summary>
		/// Two requests, 8111 and 8112, share the reply group 8161 to 8164, while 8101 maps to 8151
		/// to 8154.
		/// </summary>
		[ProtoEnum(Name = "CMD_INTEL_SPY_KILL_NOTICE", Value = 8161)]
		CMD_INTEL_SPY_KILL_NOTICE = 8161,
		[ProtoEnum(Name = "CMD_INTEL_SPY_KILL_RESULT_NOTICE", Value = 8162)]
		CMD_INTEL_SPY_KILL_RESULT_NOTICE = 8162,
		[ProtoEnum(Name = "CMD_INTEL_OTHER_SPY_KILL_NOTICE", Value = 8163)]
		CMD_INTEL_OTHER_SPY_KILL_NOTICE = 8163,
		[ProtoEnum(Name = "CMD_INTEL_SPY_KILL_REQ", Value = 8111)]
		CMD_INTEL_SPY_KILL_REQ = 8111,
		[ProtoEnum(Name = "CMD_INTEL_SPY_KILL_CONFIRM_REQ", Value = 8112)]
		CMD_INTEL_SPY_KILL_CONFIRM_REQ = 8112,
		[ProtoEnum(Name = "CMD_INTEL_SPY_KILL_CHOSEN_NOTICE", Value = 8164)]
		CMD_INTEL_SPY_KILL_CHOSEN_NOTICE = 8164,
		/// <summary>
		/// 8201 maps to 8251 and 8252, and 8211 maps to 8261 to 8263, keeping the tens-digit
		/// pairing.
		/// </summary>
		[ProtoEnum(Name = "CMD_INTEL_PLAYER_VOTE_NOTICE", Value = 8251)]
		CMD_INTEL_PLAYER_VOTE_NOTICE = 8251,
		[ProtoEnum(Name = "CMD_INTEL_PLAYER_VOTE_RESULT", Value = 8252)]
		CMD_INTEL_PLAYER_VOTE_RESULT = 8252,
		[ProtoEnum(Name = "CMD_INTEL_PLAYER_VOTE_REQ", Value = 8201)]
		CMD_INTEL_PLAYER_VOTE_REQ = 8201,
		[ProtoEnum(Name = "CMD_INTEL_SEND_HERITAGE_NOTICE", Value = 8261)]
		CMD_INTEL_SEND_HERITAGE_NOTICE = 8261,
		[ProtoEnum(Name = "CMD_INTEL_OTHER_SEND_HERITAGE_NOTICE", Value = 8262)]
		CMD_INTEL_OTHER_SEND_HERITAGE_NOTICE = 8262,
		[ProtoEnum(Name = "CMD_INTEL_SEND_HERITAGE_RESULT", Value = 8263)]
		CMD_INTEL_SEND_HERITAGE_RESULT = 8263,
		[ProtoEnum(Name = "CMD_INTEL_SEND_HERITAGE_REQ", Value = 8211)]
		CMD_INTEL_SEND_HERITAGE_REQ = 8211,
		/// <summary>
		/// The 8300 hundred holds three requests, 8301, 8311 and 8321, each with three replies 50
		/// above it: 8351 to 8353, 8361 to 8363, and 8371 to 8373. Under this scheme the next
		/// request slot would be 8331, with replies from 8381.
		/// </summary>
		[ProtoEnum(Name = "CMD_INTEL_MESSENGER_CHANGE_MESSAGE_NOTICE", Value = 8351)]
		CMD_INTEL_MESSENGER_CHANGE_MESSAGE_NOTICE = 8351,
		[ProtoEnum(Name = "CMD_INTEL_OTHER_MESSENGER_CHANGE_MESSAGE_NOTICE", Value = 8352)]
		CMD_INTEL_OTHER_MESSENGER_CHANGE_MESSAGE_NOTICE = 8352,
		[ProtoEnum(Name = "CMD_INTEL_MESSENGER_CHANGE_MESSAGE_REQ", Value = 8301)]
		CMD_INTEL_MESSENGER_CHANGE_MESSAGE_REQ = 8301,
		[ProtoEnum(Name = "CMD_INTEL_MESSENGER_CHANGE_MESSAGE_RESULT", Value = 8353)]
		CMD_INTEL_MESSENGER_CHANGE_MESSAGE_RESULT = 8353,
		[ProtoEnum(Name = "CMD_INTEL_GUARD_KILL_NOTICE", Value = 8361)]
		CMD_INTEL_GUARD_KILL_NOTICE = 8361,
		[ProtoEnum(Name = "CMD_INTEL_OTHER_GUARD_KILL_NOTICE", Value = 8362)]
		CMD_INTEL_OTHER_GUARD_KILL_NOTICE = 8362,
		[ProtoEnum(Name = "CMD_INTEL_GUARD_KILL_REQ", Value = 8311)]
		CMD_INTEL_GUARD_KILL_REQ = 8311,
		[ProtoEnum(Name = "CMD_INTEL_GUARD_KILL_RESULT", Value = 8363)]
		CMD_INTEL_GUARD_KILL_RESULT = 8363,
		[ProtoEnum(Name = "CMD_INTEL_PROCURATOR_CHECK_NOTICE", Value = 8371)]
		CMD_INTEL_PROCURATOR_CHECK_NOTICE = 8371,
		[ProtoEnum(Name = "CMD_INTEL_OTHER_PROCURATOR_CHECK_NOTICE", Value = 8372)]
		CMD_INTEL_OTHER_PROCURATOR_CHECK_NOTICE = 8372,
		[ProtoEnum(Name = "CMD_INTEL_PROCURATOR_CHECK_REQ", Value = 8321)]
		CMD_INTEL_PROCURATOR_CHECK_REQ = 8321,
		/// <summary>
		/// C# accepts the trailing comma after the last member, so new members can be appended
		/// below without editing this line.
		/// </summary>
		[ProtoEnum(Name = "CMD_INTEL_PROCURATOR_CHECK_RESULT", Value = 8373)]
		CMD_INTEL_PROCURATOR_CHECK_RESULT = 8373,
	}
}
