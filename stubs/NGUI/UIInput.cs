// Stand-in for NGUI (Tasharen Entertainment's UI kit): the text input, the UI camera's selection
// state and event delegates. While selected, an input takes the characters Unity's Input reports
// (Input.inputString), filtered by its validation and character limit; Return runs onSubmit.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UICamera : MonoBehaviour {
	public enum ControlScheme {
		Mouse,
		Touch,
		Controller,
	}

	public static ControlScheme currentScheme = ControlScheme.Mouse;
	public static GameObject selectedObject;
}

/// <summary>A method of a component, called by name.</summary>
public class EventDelegate {
	public MonoBehaviour target;
	public string methodName;

	public EventDelegate( MonoBehaviour target, string methodName ) {
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute() {
		if( target == null || string.IsNullOrEmpty( methodName ) ) {
			return;
		}
		MethodInfo method = target.GetType().GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null );
		if( method != null ) {
			method.Invoke( target, null );
		}
	}

	public static void Execute( List<EventDelegate> list ) {
		foreach( var del in list.ToArray() ) {
			del.Execute();
		}
	}
}

public class UIInput : MonoBehaviour {
	public enum Validation {
		None,
		Integer,
		Float,
	}

	public Validation validation = Validation.None;
	public int characterLimit = 0;
	public bool selectAllTextOnFocus = true;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	string mValue = string.Empty;

	public string value {
		get { return mValue; }
		set { mValue = Limit( value ?? string.Empty ); }
	}

	public bool isSelected {
		get { return UICamera.selectedObject == gameObject; }
		set {
			if( value ) {
				UICamera.selectedObject = gameObject;
			} else if( isSelected ) {
				UICamera.selectedObject = null;
			}
		}
	}

	void Update() {
		if( !isSelected ) {
			return;
		}
		foreach( char c in Input.inputString ) {
			if( c == '\b' ) {
				if( mValue.Length > 0 ) {
					mValue = mValue.Substring( 0, mValue.Length - 1 );
				}
			} else if( c == '\n' || c == '\r' ) {
				EventDelegate.Execute( onSubmit );
			} else {
				char v = Validate( mValue, c );
				if( v != 0 ) {
					value = mValue + v;
				}
			}
		}
	}

	string Limit( string s ) {
		if( characterLimit > 0 && s.Length > characterLimit ) {
			return s.Substring( 0, characterLimit );
		}
		return s;
	}

	/// <summary>The character to add after text, or 0 when validation refuses it.</summary>
	char Validate( string text, char c ) {
		switch( validation ) {
		case Validation.Integer:
			if( c >= '0' && c <= '9' ) return c;
			if( c == '-' && text.Length == 0 ) return c;
			return ( char )0;
		case Validation.Float:
			if( c >= '0' && c <= '9' ) return c;
			if( c == '-' && text.Length == 0 ) return c;
			if( c == '.' && text.IndexOf( '.' ) < 0 ) return c;
			return ( char )0;
		default:
			return c;
		}
	}
}
