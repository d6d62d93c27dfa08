/*
 * Relays costume-editor events to every GameObject registered through AddListener. Each public
 * handler loops over the shared static listener list. For every listener, it uses
 * ExecuteEvents.Execute to call the matching Cos_ICoseditEvent method, passing along the costume
 * data or dropdown it received. The list is static, so registrations are shared by every instance
 * regardless of when each one wakes, and inst points at the most recently awakened instance. A few
 * handlers filter first: name clicks pass only right clicks, and banks 2 to 4 are ignored in story
 * mode.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// イベント受信クラス.
/// </summary>

public class Cos_EventReceiver : MonoBehaviour
{


	/// <summary>
	/// Static and only ever appended to here, so entries outlive any instance of this component;
	/// adding the same GameObject twice makes it receive every event twice.
	/// </summary>
	private static List<GameObject> mListener=new  List<GameObject>();
	/// <summary>
	/// Set in Awake, so with several instances it refers to whichever woke last, and it stays null
	/// until one has.
	/// </summary>
	public static Cos_EventReceiver inst;

	void Awake()
	{
		inst=this;
	}

	/// <summary>
	/// No null or duplicate check is made; registration order is the order in which listeners are
	/// notified.
	/// </summary>
	public static void AddListener(GameObject listener){
		mListener.Add(listener);
	}


	public void OnLoadCostumeData(CostumeData costume)
	{
		for(int i=0;i<mListener.Count;i++){

			// Null is passed as event data because the callback takes its argument from the
			// closure; Execute calls each Cos_ICoseditEvent component on the listener and does
			// nothing for a listener that has none.
			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnLoadCostumeData(costume));
		}
	}
	public void OnNameClicked(BaseEventData data)
	{
		// Unlike the other handlers this one receives raw event data, and only the pointer form
		// carries the mouse button checked below.
		PointerEventData ped = data as PointerEventData;
		// Only right-button clicks are forwarded; left and middle clicks on the name reach no
		// listener.
		if (ped.button == PointerEventData.InputButton.Right) {
			for (int i = 0; i < mListener.Count; i++) {

				ExecuteEvents.Execute<Cos_ICoseditEvent> (mListener [i], null,
				(reciever,eventData) => reciever.OnNameClicked ());
			}
		}

	}

	public void OnKamaeChanged(Cos_Dropdown dropdown)
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnKamaeChanged(dropdown));
		}
	}
	public void OnSizeChanged(Cos_Dropdown dropdown)
	{

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnSizeChanged(dropdown));
		}
	}

	public void OnZenshinChanged(Cos_Dropdown dropdown)
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnZenshinChanged(dropdown));
		}
	}
	public void OnZenshinPreviewChanged(Cos_Dropdown dropdown)
	{

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnZenshinPreviewChanged(dropdown));
		}
	}
	public void OnZenshinSelectCanceled(Cos_Dropdown dropdown)
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnZenshinSelectCanceled(dropdown));
		}
	}

	public void OnCostumeBank1Selected()
	{

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank1Selected());
		}
	}


	public void OnCostumeBank2Selected()
	{
		// In story mode only bank 1 reacts, because banks 2 to 4 return before any listener is
		// notified.
		if (GlobalParam.IsStoryMode ()) {
			return;
		}

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank2Selected());
		}
	}
	public void OnCostumeBank3Selected()
	{
		if (GlobalParam.IsStoryMode ()) {
			return;
		}

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank3Selected());
		}
	}
	public void OnCostumeBank4Selected()
	{
		if (GlobalParam.IsStoryMode ()) {
			return;
		}

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank4Selected());
		}
	}

	/// <summary>
	/// Bank 1 has no story-mode check, so its clicks always reach listeners, matching
	/// OnCostumeBank1Selected.
	/// </summary>
	public void OnCostumeBank1Clicked()
	{

		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank1Clicked());
		}
	}


	public void OnCostumeBank2Clicked()
	{
		// Same story-mode gate as the bank selection handlers, so a click and a selection on banks
		// 2 to 4 are both ignored there.
		if (GlobalParam.IsStoryMode ()) {
			return;
		}
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank2Clicked());
		}
	}
	public void OnCostumeBank3Clicked()
	{
		if (GlobalParam.IsStoryMode ()) {
			return;
		}
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank3Clicked());
		}
	}
	public void OnCostumeBank4Clicked()
	{
		if (GlobalParam.IsStoryMode ()) {
			return;
		}
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCostumeBank4Clicked());
		}
	}

	public void OnBuiChanged(Cos_Dropdown dropdown)
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnBuiChanged(dropdown));
		}
	}
	public void OnDropdownSubmit(Cos_Dropdown dropdown)
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnDropdownSubmit(dropdown));
		}
	}

	public void OnSkinColorClicked()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnSkinColorClicked());
		}
	}


	/// <summary>
	/// Enter and exit are sent as separate events, so any pairing of the two is left to listeners.
	/// </summary>
	public void OnPointerEnterWindowsMenu()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnPointerEnterWindowsMenu());
		}
	}
	public void OnPointerExitWindowsMenu()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnPointerExitWindowsMenu());
		}
	}


	public void OnClickWindowsMenuFile()
	{


		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnClickWindowsMenuFile());
		}
	}


	public void OnClickWindowsMenuLoadPresetArea()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnClickWindowsMenuLoadPresetArea());
		}
	}

	public void OnCancelWindowsMenu()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnCancelWindowsMenu());
		}
	}


	public void OnSelectLoadPresetArea()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnSelectLoadPresetArea());
		}
	}

	public void OnSelectLoadWorkArea()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnSelectLoadWorkArea());
		}
	}
	/// <summary>
	/// Like the other load choices, this only relays the selection; what is loaded is decided by
	/// whichever listener handles it.
	/// </summary>
	public void OnSelectLoadKumikae()
	{
		for(int i=0;i<mListener.Count;i++){

			ExecuteEvents.Execute<Cos_ICoseditEvent>(mListener[i],null,
				(reciever,eventData)=>reciever.OnSelectLoadKumikae());
		}
	}
}
