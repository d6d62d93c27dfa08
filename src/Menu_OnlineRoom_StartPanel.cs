/*
 * A selectable panel whose child text is set at Awake: the start-match label for the network host,
 * the ready label for anyone else.
 */
using UnityEngine;


public class Menu_OnlineRoom_StartPanel : Menu_OnlineRoom_Selectable
{
	//	Initialize
	protected override void Awake()
	{
		base.Awake();

		//	ホストならスタートボタン
		//	クライアントならレディボタンの調整
		if( MonoSingleton<Network>.instance.IsHost() )
		{
			GetComponentInChildren<UnityEngine.UI.Text>().text = Menu_OnlineRoom_TextResources.Get( OnlineRoomText.StartMatch );
		}
		else
		{
			GetComponentInChildren<UnityEngine.UI.Text>().text = Menu_OnlineRoom_TextResources.Get( OnlineRoomText.ReadyMatch );
		}
	}



	public override void UpdateInput()
	{
		base.UpdateInput();
	}
}
