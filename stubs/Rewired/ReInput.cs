// Stand-in for Rewired (Guavaman's input system): the entry point. Eight players; the keyboard
// belongs to player 0. On every access the pads in Unity's Input.GetJoystickNames are matched to
// joysticks: a newly listed pad becomes a joystick (new id) given to the first player that has
// none, and a pad whose name is gone is taken from its player, as Rewired does on connect and
// disconnect.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {

	public static class ReInput {
		public const int PlayerCount = 8;

		static Player[] s_Players;
		static readonly Dictionary<int, Joystick> s_BySlot = new Dictionary<int, Joystick>();
		static int s_NextJoystickId = 0;
		static bool s_Refreshing;

		public static readonly PlayerHelper players = new PlayerHelper();
		public static readonly ControllerHelper controllers = new ControllerHelper();

		static void Init() {
			if( s_Players != null ) {
				return;
			}
			s_Players = new Player[PlayerCount];
			for( int i = 0 ; i < PlayerCount ; i++ ) {
				s_Players[i] = new Player( i );
			}
			s_Players[0].controllers.AddKeyboard( new Keyboard() );
		}

		/// <summary>Follows Unity's joystick list (connects and disconnects pads).</summary>
		public static void Refresh() {
			if( s_Refreshing ) {
				return;
			}
			s_Refreshing = true;
			try {
				Init();
				string[] names = Input.GetJoystickNames() ?? new string[0];
				for( int slot = 0 ; slot < names.Length || slot < 16 ; slot++ ) {
					string name = slot < names.Length ? names[slot] : null;
					Joystick joystick;
					bool known = s_BySlot.TryGetValue( slot, out joystick );
					if( known && joystick.name != name ) {
						Disconnect( slot, joystick );
						known = false;
					}
					if( !known && !string.IsNullOrEmpty( name ) ) {
						Connect( slot, name );
					}
				}
			} finally {
				s_Refreshing = false;
			}
		}

		static void Connect( int slot, string name ) {
			var joystick = new Joystick( s_NextJoystickId++, name, slot + 1 );
			s_BySlot[slot] = joystick;
			foreach( var player in s_Players ) {
				if( player.controllers.joysticks.Count == 0 ) {
					player.controllers.AddJoystick( joystick );
					return;
				}
			}
		}

		static void Disconnect( int slot, Joystick joystick ) {
			s_BySlot.Remove( slot );
			foreach( var player in s_Players ) {
				player.controllers.RemoveJoystick( joystick );
			}
		}

		public class PlayerHelper {
			/// <summary>The player with that id, or null when there is none.</summary>
			public Player GetPlayer( int playerId ) {
				Refresh();
				if( playerId < 0 || playerId >= PlayerCount ) {
					return null;
				}
				return s_Players[playerId];
			}
		}

		public class ControllerHelper {
			/// <summary>The connected joystick with that id, or null.</summary>
			public Joystick GetJoystick( int joystickId ) {
				Refresh();
				foreach( var joystick in s_BySlot.Values ) {
					if( joystick.id == joystickId ) {
						return joystick;
					}
				}
				return null;
			}
		}
	}
}
