/// <summary>
/// Enums for game procedure states, QA redirect results, socket task states and routing types; only
/// QaRedirectCode sets explicit numbers, and the others count up from zero.
/// </summary>
public enum GameProcedureState {
GPS_NONE, GPS_GAME, GPS_AUTO_PATCH, GPS_RELOGIN, GPS_GAME_READY, GPS_LOAD_GAME
}

public enum QaRedirectCode {
OK = 0,
DispatchServerIpInvalid = 1,
BinNotFound = 2,
XmlQaNodeNotConfig = 3
}

public enum SocketTaskState { 
	STS_IDLE, STS_CONNECTING, STS_CONNECT_SUCCESS, STS_WORKING, STS_DISCONNECT
}

public enum NetRoutingType
{
	SCENE_ROUTING,
	WORLD_ROUTING
}
