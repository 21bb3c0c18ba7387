/*
 * Shared numeric constants: a small floating tolerance, gesture type codes, and socket error codes
 * numbered one to seven.
 */
using UnityEngine;

public static class FloatConst {
    public static double EPS = .000001;
}
 
public class Const {
	//gesture type
	public const uint GESTURE_TYPE_NONE = 0;
	/// <summary>
	/// Gesture codes 1, 2 and 4 each occupy a separate bit.
	/// </summary>
	public const uint GESTURE_TYPE_SWIPE_SCREEN = 1;  //single finger drag
	public const uint GESTURE_TYPE_DB_SWIPE_SCREEN = 2; //double finger drag
	public const uint GESTURE_TYPE_PINCH = 4; //pinch operate

    //socket error
    public const int SOCKET_READ_POOL_SELECTERROR = 1;
    public const int SOCKET_RECV_SIZE_NOT_MATCH = 2;
    public const int SOCKET_RECV_EXCEPTION = 3;
    public const int SOCKET_RECV_TIMEOUT = 4;
    public const int SOCKET_BAD_PACKAGE = 5;
    public const int SOCKET_SEND_EXCEPTION = 6;
    public const int SOCKET_SEND_LENGTH_NOTMATCH = 7;
}
