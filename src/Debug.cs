/*
 * Wraps UnityEngine.Debug so that logs, warnings, errors and lines are emitted only when
 * isDebugBuild is true; otherwise each call returns at once. In global-namespace code, an
 * unqualified Debug names this class rather than the UnityEngine one.
 */
using UnityEngine;

public class Debug
{
	// =============ログ出力===============
	public static void Log(object aMessage)
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		// Joining the message with a newline turns it into a string, so a null message logs just
		// the newline.
		UnityEngine.Debug.Log(aMessage + "\n");

	}

	public static void Log( object aMessage, Object context )
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		UnityEngine.Debug.Log(aMessage, context);
	}

	// エラーメッセージ出力
	public static void LogError( object aMessage )
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		UnityEngine.Debug.LogError(aMessage);
	}
	public static void LogError( object aMessage, Object context)
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		UnityEngine.Debug.LogError(aMessage,context);
	}

	// ワーニング出力
	public static void LogWarning( object aMessage )
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		// ToString is called directly, so a null message throws here in debug builds.
		UnityEngine.Debug.LogWarning(aMessage.ToString());
	}
	// ワーニング出力
	public static void LogWarning( object aMessage , Object context)
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		UnityEngine.Debug.LogWarning( aMessage.ToString(), context);
	}

	//==========ラインの描画==========
	public static void DrawLine(Vector3 start, Vector3 end, Color color)
	{
		if (UnityEngine.Debug.isDebugBuild == false){
			return;
		}
		UnityEngine.Debug.DrawLine(start, end, color);
	}
}
