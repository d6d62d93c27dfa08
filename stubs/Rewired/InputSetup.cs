// Stand-in for Rewired (Guavaman's input system): the input setup that the game's Rewired Input
// Manager prefab would hold. Action ids and categories follow PadAction (src/BeltSort.cs); the
// names are the ones GamePadMan asks for. The keyboard "Match" map keeps the order and keys of
// GamePadMan's PadActIDTbl_Keyboard / DefaultRemapData_Keyboard, because keyboard remapping writes
// AllMaps[i] by position.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {

	public class InputAction {
		public int id;
		public string name;
		public string categoryName;

		public InputAction( int id, string name, string categoryName ) {
			this.id = id;
			this.name = name;
			this.categoryName = categoryName;
		}
	}

	public static class InputSetup {
		public const string MenuCategory = "Menu";
		public const string MatchCategory = "Match";

		public static readonly InputAction[] Actions = {
			new InputAction( 9, "CursorUp", MenuCategory ),
			new InputAction( 10, "CursorDown", MenuCategory ),
			new InputAction( 11, "CursorLeft", MenuCategory ),
			new InputAction( 12, "CursorRight", MenuCategory ),
			new InputAction( 13, "Confirm", MenuCategory ),
			new InputAction( 14, "Cancel", MenuCategory ),
			new InputAction( 15, "Start", MenuCategory ),
			new InputAction( 16, "Back", MenuCategory ),
			new InputAction( 18, "NextPage", MenuCategory ),
			new InputAction( 19, "PrevPage", MenuCategory ),
			new InputAction( 34, "FrameAdvance", MenuCategory ),
			new InputAction( 35, "Copy", MenuCategory ),
			new InputAction( 36, "Paste", MenuCategory ),
			new InputAction( 37, "ResetScale", MenuCategory ),
			new InputAction( 38, "ScrollUp", MenuCategory ),
			new InputAction( 39, "ScrollDown", MenuCategory ),
			new InputAction( 40, "ChangeColor_V", MenuCategory ),
			new InputAction( 41, "ChangeColor_H", MenuCategory ),
			new InputAction( 42, "HideTime", MenuCategory ),
			new InputAction( 44, "ShowGauge", MenuCategory ),
			new InputAction( 45, "ChangeHUE", MenuCategory ),
			new InputAction( 46, "XButton", MenuCategory ),
			new InputAction( 47, "YButton", MenuCategory ),
			new InputAction( 48, "ContextMenu", MenuCategory ),
			new InputAction( 49, "LShoulder2", MenuCategory ),
			new InputAction( 50, "RShoulder2", MenuCategory ),
			// PadAction lists no id for these three; they take the next free ones.
			new InputAction( 51, "ChangeBtnGuid", MenuCategory ),
			new InputAction( 52, "RingEditStickX", MenuCategory ),
			new InputAction( 53, "RingEditStickY", MenuCategory ),

			new InputAction( 43, "NoAct", MatchCategory ),
			new InputAction( 17, "MoveUp", MatchCategory ),
			new InputAction( 20, "MoveDown", MatchCategory ),
			new InputAction( 21, "MoveLeft", MatchCategory ),
			new InputAction( 22, "MoveRight", MatchCategory ),
			new InputAction( 23, "Attack_L", MatchCategory ),
			new InputAction( 24, "Attack_M", MatchCategory ),
			new InputAction( 25, "Attack_H", MatchCategory ),
			new InputAction( 26, "Run", MatchCategory ),
			new InputAction( 27, "Rest", MatchCategory ),
			new InputAction( 28, "Special", MatchCategory ),
			new InputAction( 29, "Fall", MatchCategory ),
			new InputAction( 30, "Performance_1", MatchCategory ),
			new InputAction( 31, "Performance_2", MatchCategory ),
			new InputAction( 32, "Performance_3", MatchCategory ),
			new InputAction( 33, "Performance_4", MatchCategory ),
		};

		/// <summary>The action id for name, or -1 when no action has that name.</summary>
		public static int GetActionId( string name ) {
			foreach( var action in Actions ) {
				if( action.name == name ) {
					return action.id;
				}
			}
			return -1;
		}

		static int Id( string name ) {
			return GetActionId( name );
		}

		public static List<ControllerMap> CreateKeyboardMaps( Keyboard keyboard ) {
			var menu = new KeyboardMap( keyboard, MenuCategory );
			AddKey( menu, KeyCode.UpArrow, "CursorUp" );
			AddKey( menu, KeyCode.DownArrow, "CursorDown" );
			AddKey( menu, KeyCode.LeftArrow, "CursorLeft" );
			AddKey( menu, KeyCode.RightArrow, "CursorRight" );
			AddKey( menu, KeyCode.Z, "Confirm" );
			AddKey( menu, KeyCode.Return, "Confirm" );
			AddKey( menu, KeyCode.X, "Cancel" );
			AddKey( menu, KeyCode.Backspace, "Cancel" );
			AddKey( menu, KeyCode.Escape, "Start" );
			AddKey( menu, KeyCode.Tab, "Back" );
			AddKey( menu, KeyCode.Q, "PrevPage" );
			AddKey( menu, KeyCode.E, "NextPage" );
			AddKey( menu, KeyCode.C, "XButton" );
			AddKey( menu, KeyCode.V, "YButton" );
			AddKey( menu, KeyCode.F, "ContextMenu" );
			AddKey( menu, KeyCode.PageUp, "ScrollUp" );
			AddKey( menu, KeyCode.PageDown, "ScrollDown" );
			AddKey( menu, KeyCode.R, "ResetScale" );
			AddKey( menu, KeyCode.H, "HideTime" );
			AddKey( menu, KeyCode.G, "ShowGauge" );
			AddKey( menu, KeyCode.B, "ChangeBtnGuid" );
			AddKey( menu, KeyCode.Alpha9, "LShoulder2" );
			AddKey( menu, KeyCode.Alpha0, "RShoulder2" );
			AddKey( menu, KeyCode.Period, "FrameAdvance" );
			AddKey( menu, KeyCode.C, "Copy" ).modifierKeyFlags = ModifierKeyFlags.Control;
			AddKey( menu, KeyCode.V, "Paste" ).modifierKeyFlags = ModifierKeyFlags.Control;

			var match = new KeyboardMap( keyboard, MatchCategory );
			AddKey( match, KeyCode.UpArrow, "MoveUp" );
			AddKey( match, KeyCode.DownArrow, "MoveDown" );
			AddKey( match, KeyCode.LeftArrow, "MoveLeft" );
			AddKey( match, KeyCode.RightArrow, "MoveRight" );
			AddKey( match, KeyCode.Z, "Attack_L" );
			AddKey( match, KeyCode.X, "Attack_M" );
			AddKey( match, KeyCode.C, "Attack_H" );
			AddKey( match, KeyCode.S, "Run" );
			AddKey( match, KeyCode.A, "Rest" );
			AddKey( match, KeyCode.D, "Special" );
			AddKey( match, KeyCode.F, "Fall" );
			AddKey( match, KeyCode.Alpha1, "Performance_1" );
			AddKey( match, KeyCode.Alpha2, "Performance_2" );
			AddKey( match, KeyCode.Alpha3, "Performance_3" );
			AddKey( match, KeyCode.Alpha4, "Performance_4" );

			return new List<ControllerMap> { menu, match };
		}

		static ActionElementMap AddKey( ControllerMap map, KeyCode key, string action ) {
			return map.Add( ( int )key, key.ToString(), key, Id( action ) );
		}

		// Element ids of the stand-in pad layout (Joystick.ElementNames).
		const int A = 0, B = 1, X = 2, Y = 3, LB = 4, RB = 5, BACK = 6, START = 7, LS = 8, RS = 9, LT = 10, RT = 11;
		const int DPAD_U = 12, DPAD_D = 13, DPAD_L = 14, DPAD_R = 15, RSTICK_U = 16, RSTICK_D = 17, RSTICK_L = 18, RSTICK_R = 19;

		public static List<ControllerMap> CreateJoystickMaps( Joystick joystick ) {
			var menu = new JoystickMap( joystick, MenuCategory );
			AddButton( menu, DPAD_U, "CursorUp" );
			AddButton( menu, DPAD_D, "CursorDown" );
			AddButton( menu, DPAD_L, "CursorLeft" );
			AddButton( menu, DPAD_R, "CursorRight" );
			AddButton( menu, A, "Confirm" );
			AddButton( menu, B, "Cancel" );
			AddButton( menu, X, "XButton" );
			AddButton( menu, Y, "YButton" );
			AddButton( menu, LB, "PrevPage" );
			AddButton( menu, RB, "NextPage" );
			AddButton( menu, LT, "LShoulder2" );
			AddButton( menu, RT, "RShoulder2" );
			AddButton( menu, BACK, "Back" );
			AddButton( menu, START, "Start" );
			AddButton( menu, LS, "ChangeBtnGuid" );
			AddButton( menu, RS, "ContextMenu" );
			AddButton( menu, RSTICK_U, "ScrollUp" );
			AddButton( menu, RSTICK_D, "ScrollDown" );
			AddButton( menu, RSTICK_U, "ChangeColor_V" );
			AddButton( menu, RSTICK_D, "ChangeColor_V", Pole.Negative );
			AddButton( menu, RSTICK_R, "ChangeColor_H" );
			AddButton( menu, RSTICK_L, "ChangeColor_H", Pole.Negative );
			AddButton( menu, RSTICK_R, "ChangeHUE" );
			AddButton( menu, RSTICK_L, "ChangeHUE", Pole.Negative );
			AddButton( menu, RSTICK_R, "RingEditStickX" );
			AddButton( menu, RSTICK_L, "RingEditStickX", Pole.Negative );
			AddButton( menu, RSTICK_U, "RingEditStickY" );
			AddButton( menu, RSTICK_D, "RingEditStickY", Pole.Negative );

			// The first ten elements are the ones GamePadMan lets the player remap (actions 23-29,
			// and 43 for a free button); their positions are what remap data stores.
			var match = new JoystickMap( joystick, MatchCategory );
			AddButton( match, X, "Attack_L" );
			AddButton( match, A, "Attack_M" );
			AddButton( match, B, "Attack_H" );
			AddButton( match, Y, "Run" );
			AddButton( match, RB, "Rest" );
			AddButton( match, LB, "Special" );
			AddButton( match, RT, "Fall" );
			AddButton( match, LT, "NoAct" );
			AddButton( match, LS, "NoAct" );
			AddButton( match, RS, "NoAct" );
			AddButton( match, DPAD_U, "MoveUp" );
			AddButton( match, DPAD_D, "MoveDown" );
			AddButton( match, DPAD_L, "MoveLeft" );
			AddButton( match, DPAD_R, "MoveRight" );
			AddButton( match, RSTICK_U, "Performance_1" );
			AddButton( match, RSTICK_D, "Performance_2" );
			AddButton( match, RSTICK_L, "Performance_3" );
			AddButton( match, RSTICK_R, "Performance_4" );

			return new List<ControllerMap> { menu, match };
		}

		static void AddButton( ControllerMap map, int element, string action, Pole pole = Pole.Positive ) {
			map.Add( element, Joystick.ElementNames[element], KeyCode.None, Id( action ), pole );
		}
	}
}
