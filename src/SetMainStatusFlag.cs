/*
 * Two private methods, reachable by SendMessage, set or clear the static MainStatus.fukituModeFl
 * flag.
 */
using UnityEngine;

public class SetMainStatusFlag : MonoBehaviour
{	//ボタンが押されたら、ゲーム内の通常時のプラグインの処理を停止させるフラグをON。
	private void SetFukituModeFlagOn()
	{
		MainStatus.fukituModeFl = true;
	}
	//ボタンが離されたら、ゲーム内の通常時のプラグインの処理を停止させるフラグをOFF。
	private void SetFukituModeFlagOff()
	{
		MainStatus.fukituModeFl = false;
	}
	
}
