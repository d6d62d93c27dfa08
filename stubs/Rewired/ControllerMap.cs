// Stand-in for Rewired (Guavaman's input system): controller maps. A map binds the elements of one
// controller (keys, joystick buttons) to action ids for one category ("Menu", "Match");
// ReplaceElementMap rewrites a binding in place, which is how key remapping changes the maps.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace Rewired {

	/// <summary>
	/// Unlike Rewired, where ActionElementMap exposes these members as read-only properties and
	/// changes go through ReplaceElementMap, this stub makes them public writable fields. Its ids
	/// come from one static counter shared by all maps, starting at 1.
	/// </summary>
	public class ActionElementMap {
		static int s_NextId = 1;

		public int id;
		public ControllerMap controllerMap;
		public ControllerElementType elementType;
		public int elementIdentifierId;
		public string elementIdentifierName;
		public AxisRange axisRange;
		public KeyCode keyCode;
		public ModifierKeyFlags modifierKeyFlags;
		public int actionId;
		public Pole axisContribution;
		public bool invert;

		public ActionElementMap( ControllerMap map, int elementIdentifierId, string elementIdentifierName, KeyCode keyCode, int actionId, Pole axisContribution ) {
			this.id = s_NextId++;
			this.controllerMap = map;
			this.elementType = ControllerElementType.Button;
			this.elementIdentifierId = elementIdentifierId;
			this.elementIdentifierName = elementIdentifierName;
			this.axisRange = AxisRange.Positive;
			this.keyCode = keyCode;
			this.modifierKeyFlags = ModifierKeyFlags.None;
			this.actionId = actionId;
			this.axisContribution = axisContribution;
		}

		/// <summary>The Unity key this element is read from (a keyboard key or a joystick button).</summary>
		public KeyCode inputKey {
			get { return controllerMap.controller.GetElementKey( this ); }
		}

		/// <summary>Held this frame.</summary>
		public bool IsHeld() {
			return controllerMap.enabled && IsKeyHeld( inputKey ) && ModifiersHeld();
		}

		/// <summary>Held in the previous frame, told from the Unity Input's per-frame down/up state.</summary>
		public bool WasHeld() {
			if( !controllerMap.enabled ) {
				return false;
			}
			KeyCode k = inputKey;
			if( k == KeyCode.None ) {
				return false;
			}
			return ( Input.GetKey( k ) && !Input.GetKeyDown( k ) ) || Input.GetKeyUp( k );
		}

		static bool IsKeyHeld( KeyCode k ) {
			return k != KeyCode.None && Input.GetKey( k );
		}

		bool ModifiersHeld() {
			if( ( modifierKeyFlags & ModifierKeyFlags.Control ) != 0 && !IsKeyHeld( KeyCode.LeftControl ) && !IsKeyHeld( KeyCode.RightControl ) ) return false;
			if( ( modifierKeyFlags & ModifierKeyFlags.Alt ) != 0 && !IsKeyHeld( KeyCode.LeftAlt ) && !IsKeyHeld( KeyCode.RightAlt ) ) return false;
			if( ( modifierKeyFlags & ModifierKeyFlags.Shift ) != 0 && !IsKeyHeld( KeyCode.LeftShift ) && !IsKeyHeld( KeyCode.RightShift ) ) return false;
			if( ( modifierKeyFlags & ModifierKeyFlags.Command ) != 0 && !IsKeyHeld( KeyCode.LeftCommand ) && !IsKeyHeld( KeyCode.RightCommand ) ) return false;
			return true;
		}
	}

	public struct ElementAssignment {
		public ControllerType type;
		public ControllerElementType elementType;
		public int elementIdentifierId;
		public AxisRange axisRange;
		public KeyCode keyboardKey;
		public ModifierKeyFlags modifierKeyFlags;
		public int actionId;
		public Pole axisContribution;
		public bool invert;
		public int elementMapId;

		public ElementAssignment( ControllerType controllerType, ControllerElementType elementType, int elementIdentifierId, AxisRange axisRange, KeyCode keyboardKey, ModifierKeyFlags modifierKeyFlags, int actionId, Pole axisContribution, bool invert, int elementMapId ) {
			this.type = controllerType;
			this.elementType = elementType;
			this.elementIdentifierId = elementIdentifierId;
			this.axisRange = axisRange;
			this.keyboardKey = keyboardKey;
			this.modifierKeyFlags = modifierKeyFlags;
			this.actionId = actionId;
			this.axisContribution = axisContribution;
			this.invert = invert;
			this.elementMapId = elementMapId;
		}
	}

	public class ControllerMap {
		public Controller controller;
		public string categoryName;
		public bool enabled = true;
		readonly List<ActionElementMap> m_Maps = new List<ActionElementMap>();

		public ControllerMap( Controller controller, string categoryName ) {
			this.controller = controller;
			this.categoryName = categoryName;
		}

		public ControllerType controllerType {
			get { return controller.type; }
		}

		public int controllerId {
			get { return controller.id; }
		}

		public IList<ActionElementMap> AllMaps {
			get { return new ReadOnlyCollection<ActionElementMap>( m_Maps ); }
		}

		public ActionElementMap[] GetElementMaps() {
			return m_Maps.ToArray();
		}

		public ActionElementMap Add( int elementIdentifierId, string elementIdentifierName, KeyCode keyCode, int actionId, Pole axisContribution = Pole.Positive ) {
			var map = new ActionElementMap( this, elementIdentifierId, elementIdentifierName, keyCode, actionId, axisContribution );
			m_Maps.Add( map );
			return map;
		}

		/// <summary>
		/// Rewrites the element map whose id is assignment.elementMapId, keeping its place in the
		/// list. False when this map holds no such element map or the controller type differs.
		/// </summary>
		public bool ReplaceElementMap( ElementAssignment assignment ) {
			if( assignment.type != controllerType ) {
				return false;
			}
			foreach( var map in m_Maps ) {
				if( map.id != assignment.elementMapId ) {
					continue;
				}
				map.elementType = assignment.elementType;
				map.axisRange = assignment.axisRange;
				map.modifierKeyFlags = assignment.modifierKeyFlags;
				map.actionId = assignment.actionId;
				map.axisContribution = assignment.axisContribution;
				map.invert = assignment.invert;
				if( controllerType == ControllerType.Keyboard ) {
					// A keyboard element is identified by its key.
					map.keyCode = assignment.keyboardKey;
					map.elementIdentifierId = ( int )assignment.keyboardKey;
					map.elementIdentifierName = assignment.keyboardKey.ToString();
				} else {
					map.elementIdentifierId = assignment.elementIdentifierId;
					map.elementIdentifierName = controller.GetElementName( assignment.elementIdentifierId );
				}
				return true;
			}
			return false;
		}
	}

	public class KeyboardMap : ControllerMap {
		public KeyboardMap( Controller controller, string categoryName ) : base( controller, categoryName ) {
		}
	}

	public class JoystickMap : ControllerMap {
		public JoystickMap( Controller controller, string categoryName ) : base( controller, categoryName ) {
		}
	}
}
