// Stand-in for Rewired (Guavaman's input system): a player reads its actions from the controllers
// assigned to it. An action is held when any element bound to it in the player's enabled maps is
// held in Unity's Input (keyboard keys, joystick buttons); down/up compare with the previous frame
// as Unity's Input reports it (GetKeyDown/GetKeyUp).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace Rewired {

	public class Player {
		/// <summary>Seconds a button is held before GetButtonRepeating repeats, and the repeat interval.</summary>
		public static float repeatDelay = 0.4f;
		public static float repeatInterval = 0.1f;

		public int id;
		public readonly ControllerHelper controllers;

		class RepeatState {
			public float start = -1f;
			public float last;
			public int frame = -1;
			public bool result;
		}
		readonly Dictionary<int, RepeatState> m_Repeat = new Dictionary<int, RepeatState>();

		public Player( int id ) {
			this.id = id;
			controllers = new ControllerHelper();
		}

		public bool GetButton( string actionName ) {
			return IsHeld( InputSetup.GetActionId( actionName ) );
		}

		public bool GetButtonDown( string actionName ) {
			int actionId = InputSetup.GetActionId( actionName );
			return IsHeld( actionId ) && !WasHeld( actionId );
		}

		public bool GetButtonUp( string actionName ) {
			int actionId = InputSetup.GetActionId( actionName );
			return !IsHeld( actionId ) && WasHeld( actionId );
		}

		/// <summary>True on the press, then every repeatInterval once held for repeatDelay.</summary>
		public bool GetButtonRepeating( string actionName ) {
			int actionId = InputSetup.GetActionId( actionName );
			RepeatState state;
			if( !m_Repeat.TryGetValue( actionId, out state ) ) {
				state = new RepeatState();
				m_Repeat[actionId] = state;
			}
			if( state.frame == Time.frameCount ) {
				return state.result;
			}
			state.frame = Time.frameCount;
			float now = Time.unscaledTime;
			if( !IsHeld( actionId ) ) {
				state.start = -1f;
				state.result = false;
			} else if( !WasHeld( actionId ) || state.start < 0f ) {
				state.start = now;
				state.last = now;
				state.result = true;
			} else if( now - state.start >= repeatDelay && now - state.last >= repeatInterval ) {
				state.last = now;
				state.result = true;
			} else {
				state.result = false;
			}
			return state.result;
		}

		/// <summary>Sum of the held elements' contributions (+1 positive, -1 negative), clamped to -1..1.</summary>
		public float GetAxis( string actionName ) {
			int actionId = InputSetup.GetActionId( actionName );
			float value = 0f;
			foreach( var map in ElementMaps( actionId ) ) {
				if( map.IsHeld() ) {
					float v = map.axisContribution == Pole.Negative ? -1f : 1f;
					value += map.invert ? -v : v;
				}
			}
			return Mathf.Clamp( value, -1f, 1f );
		}

		bool IsHeld( int actionId ) {
			foreach( var map in ElementMaps( actionId ) ) {
				if( map.IsHeld() ) {
					return true;
				}
			}
			return false;
		}

		bool WasHeld( int actionId ) {
			foreach( var map in ElementMaps( actionId ) ) {
				if( map.WasHeld() ) {
					return true;
				}
			}
			return false;
		}

		IEnumerable<ActionElementMap> ElementMaps( int actionId ) {
			if( actionId < 0 ) {
				yield break;
			}
			ReInput.Refresh();
			foreach( var controllerMap in controllers.maps.AllMaps ) {
				foreach( var map in controllerMap.AllMaps ) {
					if( map.actionId == actionId ) {
						yield return map;
					}
				}
			}
		}

		public class ControllerHelper {
			public readonly List<Joystick> joysticks = new List<Joystick>();
			public readonly MapHelper maps = new MapHelper();

			public int joystickCount {
				get { ReInput.Refresh(); return joysticks.Count; }
			}

			public IList<Joystick> Joysticks {
				get { ReInput.Refresh(); return new ReadOnlyCollection<Joystick>( joysticks ); }
			}

			public void AddKeyboard( Keyboard k ) {
				maps.Add( InputSetup.CreateKeyboardMaps( k ) );
			}

			public void AddJoystick( Joystick j ) {
				joysticks.Add( j );
				maps.Add( InputSetup.CreateJoystickMaps( j ) );
			}

			public void RemoveJoystick( Joystick j ) {
				joysticks.Remove( j );
				maps.RemoveFor( j );
			}
		}

		public class MapHelper {
			readonly List<ControllerMap> m_Maps = new List<ControllerMap>();

			public IList<ControllerMap> AllMaps {
				get { return new ReadOnlyCollection<ControllerMap>( m_Maps ); }
			}

			/// <summary>The first map of the controller in that category, or null.</summary>
			public ControllerMap GetFirstMapInCategory( ControllerType controllerType, int controllerId, string categoryName ) {
				ReInput.Refresh();
				foreach( var map in m_Maps ) {
					if( map.controllerType == controllerType && map.controllerId == controllerId && map.categoryName == categoryName ) {
						return map;
					}
				}
				return null;
			}

			public void Add( List<ControllerMap> maps ) {
				m_Maps.AddRange( maps );
			}

			public void RemoveFor( Controller controller ) {
				m_Maps.RemoveAll( map => map.controller == controller );
			}
		}
	}
}
