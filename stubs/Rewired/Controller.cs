// Stand-in for Rewired (Guavaman's input system): controllers. The keyboard reads Unity's
// Input.GetKey for each mapped key; a joystick is one of the pads Unity lists in
// Input.GetJoystickNames, and its element n is Unity's button n of that pad
// (KeyCode.Joystick<k>Button<n>).
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Rewired {

	public abstract class Controller {
		public int id;
		public string name;
		public ControllerType type;

		public abstract KeyCode GetElementKey( ActionElementMap map );

		public abstract string GetElementName( int elementIdentifierId );
	}

	public class Keyboard : Controller {
		public Keyboard() {
			id = 0;
			name = "Keyboard";
			type = ControllerType.Keyboard;
		}

		public override KeyCode GetElementKey( ActionElementMap map ) {
			return map.keyCode;
		}

		public override string GetElementName( int elementIdentifierId ) {
			return ( ( KeyCode )elementIdentifierId ).ToString();
		}
	}

	public class Joystick : Controller {
		/// <summary>Element names of the stand-in's gamepad layout; element n is Unity button n.</summary>
		public static readonly string[] ElementNames = {
			"A", "B", "X", "Y",
			"Left Shoulder", "Right Shoulder", "Back", "Start",
			"Left Stick Button", "Right Stick Button", "Left Trigger", "Right Trigger",
			"D-Pad Up", "D-Pad Down", "D-Pad Left", "D-Pad Right",
			"Right Stick Up", "Right Stick Down", "Right Stick Left", "Right Stick Right",
		};

		/// <summary>1-based index of the pad in Unity's joystick list.</summary>
		public int unityJoystickNumber;
		public Guid hardwareTypeGuid;
		public int vibrationMotorCount = 2;
		readonly float[] m_MotorLevel = new float[2];

		public Joystick( int id, string name, int unityJoystickNumber ) {
			this.id = id;
			this.name = name;
			this.type = ControllerType.Joystick;
			this.unityJoystickNumber = unityJoystickNumber;
			// Pads of the same model report the same name, so the hardware type is derived from it.
			using( var md5 = MD5.Create() ) {
				hardwareTypeGuid = new Guid( md5.ComputeHash( Encoding.UTF8.GetBytes( name ) ) );
			}
		}

		public bool supportsVibration {
			get { return vibrationMotorCount > 0; }
		}

		/// <summary>No device to drive: the level asked for is only kept per motor.</summary>
		public void SetVibration( int motorIndex, float motorLevel, float duration ) {
			if( motorIndex < 0 || motorIndex >= vibrationMotorCount ) {
				return;
			}
			m_MotorLevel[motorIndex] = Mathf.Clamp01( motorLevel );
		}

		public void StopVibration() {
			for( int i = 0 ; i < vibrationMotorCount ; i++ ) {
				m_MotorLevel[i] = 0f;
			}
		}

		public override KeyCode GetElementKey( ActionElementMap map ) {
			return ButtonKey( unityJoystickNumber, map.elementIdentifierId );
		}

		public override string GetElementName( int elementIdentifierId ) {
			if( elementIdentifierId >= 0 && elementIdentifierId < ElementNames.Length ) {
				return ElementNames[elementIdentifierId];
			}
			return "Button " + elementIdentifierId;
		}

		/// <summary>Unity's key code for button of pad number (1-based), or None past Unity's range.</summary>
		public static KeyCode ButtonKey( int number, int button ) {
			KeyCode key;
			if( Enum.TryParse( "Joystick" + number + "Button" + button, out key ) ) {
				return key;
			}
			return KeyCode.None;
		}
	}
}
