/*
 * Static logging front end over UnityEngine.Debug: error, warning and exception calls are
 * forwarded, while Network and Logic calls produce no output.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Log {
	#region Network

	/// <summary>
	/// Conditional on UNITY_EDITOR, so calls and their argument evaluation are removed from builds
	/// without that symbol.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public static void Network(string format, params object[] args) {
	}
	[Conditional("UNITY_EDITOR")]
	public static void Network(UnityEngine.Object context, string format, params object[] args) {
	}

	#endregion

	#region Logic

	/// <summary>
	/// Has no Conditional attribute and an empty body, so its calls stay in every build but log
	/// nothing.
	/// </summary>
	public static void Logic(string format, params object[] args) {
	}

	[Conditional("UNITY_EDITOR")]
	public static void Logic(UnityEngine.Object context, string format, params object[] args) {
	}

	#endregion

	#region Error

	/// <summary>
	/// These reach Unity's log as non-Log types, so BugReport records them.
	/// </summary>
	public static void Error(string format, params object[] args) {
		Debug.LogErrorFormat(format, args);
	}

	public static void Error(UnityEngine.Object context, string format, params object[] args) {
		Debug.LogErrorFormat(context, format, args);
	}

	#endregion

	#region Warning

	public static void Warning(string format, params object[] args) {
		Debug.LogWarningFormat(format, args);
	}

	public static void Warning(UnityEngine.Object context, string format, params object[] args) {
		Debug.LogWarningFormat(context, format, args);
	}

	#endregion

	#region Exception
	public static void Exception(Exception e) {
		Debug.LogException(e);
	}

	public static void Exception(Exception e, UnityEngine.Object context) {
		Debug.LogException(e, context);
	}
	#endregion
}
