/*
 * Sets the text of the label assigned in the inspector.
 */
using UnityEngine;

public class Button_List_Custom : MonoBehaviour
{
	[SerializeField]
	private	UILabel				_label;

	public void SetText( string text )
	{
		_label.text		= text;
	}
}
