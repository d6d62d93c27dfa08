/*
 * Reads input for up to eight Rewired players by action name and manages joystick button
 * remapping. Awake caches the players and allocates the per-port arrays, and each Update turns the
 * action states into held and newly-pressed bitmasks in padOn and padPush. For remapping,
 * StoreDefaultKeySetting records the first joystick's "Match" map layout per hardware GUID in
 * defaultRemapData. IsValidRemapData checks the saved data against the connected hardware,
 * SetDefaultRemapData_GamePad resets it from that record, and ApplyRemappingData_GamePad rewrites
 * the map. Every static query indexes rewiredPlayer, so Awake must have run before any of them is
 * called.
 */
using System.Collections.Generic;

using UnityEngine;
using Rewired;

/// <summary>
/// All state is static, so callers use GamePadMan's members directly; the component instance is
/// only needed so that Unity runs Awake and Update.
/// </summary>
public class GamePadMan : MonoBehaviour {
    //--------------------------------------------------------------

    private static Rewired.Player[] rewiredPlayer = new Rewired.Player[8];

    //--------------------------------------------------------------

    public static bool	initialized = false;//初期化フラグ

    //--------------------------------------------------------------

    private static PadBtnEnum[]	lastPadOn;
    /// <summary>
    /// Held-button bitmask per port, indexed 0 to 7 and rebuilt by Update each frame; it stays null
    /// until Awake runs.
    /// </summary>
    public static PadBtnEnum[]	padOn;
    /// <summary>
    /// Buttons that went down this frame, per port. Direction bits are dropped when that direction
    /// was already held in the previous Update.
    /// </summary>
    public static PadBtnEnum[]	padPush;

    //--------------------------------------------------------------

    private static string[] ButtonActName =
    {
        //Common
        "CursorUp",
        "CursorDown",
        "CursorLeft",
        "CursorRight",
        "Confirm",
        "Cancel",
        "Start",
        "Back",
        "PrevPage",
        "NextPage",
        "FrameAdvance",
        "Copy",
        "Paste",
        "ResetScale",
        "ScrollUp",
        "ScrollDown",
        "ChangeColor_V",
        "ChangeColor_H",
        "HideTime",
        "ShowGauge",
        "ChangeHUE",
        "XButton",
        "YButton",
        "ContextMenu",
        "LShoulder2",
        "RShoulder2",
        "ChangeBtnGuid",
        "RingEditStickX",
        "RingEditStickY",

        //Action
        "MoveUp",
        "MoveDown",
        "MoveLeft",
        "MoveRight",
        "Attack_L",
        "Attack_M",
        "Attack_H",
        "Run",
        "Rest",
        "Special",
        "Fall",
        "Performance_1",
        "Performance_2",
        "Performance_3",
        "Performance_4",
    };

    //--------------------------------------------------------------

    //ゲームパッドボタンと割り当てのデフォルト
    private static int[] PadActIDTbl_GamePad =
    {
        23,
        24,
        25,
        26,
        27,
        28,
        29,
    };

    //キーボードボタンと割り当てのデフォルト
    private static int[] PadActIDTbl_Keyboard =
    {
        17,
        20,
        21,
        22,
        23,
        24,
        25,
        26,
        27,
        28,
        29,
        30,
        31,
        32,
        33,
    };

    /// <summary>
    /// Parallel to PadActIDTbl_Keyboard: entry i is the default key for the action at the same
    /// index, and both tables hold 15 entries. Keys are stored as int so they fit the int[] saved
    /// keyboard data.
    /// </summary>
    private static int[] DefaultRemapData_Keyboard =
    {
        (int)KeyCode.UpArrow,
        (int)KeyCode.DownArrow ,
        (int)KeyCode.LeftArrow,
        (int)KeyCode.RightArrow,
        (int)KeyCode.Z,
        (int)KeyCode.X,
        (int)KeyCode.C,
        (int)KeyCode.S,
        (int)KeyCode.A,
        (int)KeyCode.D,
        (int)KeyCode.F,
        (int)KeyCode.Alpha1,
        (int)KeyCode.Alpha2,
        (int)KeyCode.Alpha3,
        (int)KeyCode.Alpha4,
    };

    //--------------------------------------------------------------

    void Awake () {
        initialized = true;

        // One slot per port, 0 to 7, matching the eight cached players; Update writes into all
        // three arrays each frame.
        lastPadOn	= new PadBtnEnum[8];
        padOn		= new PadBtnEnum[8];
        padPush		= new PadBtnEnum[8];

        for( int i = 0 ; i < 8 ; i++ ) {
            // Player index i matches (int)PadPort, which is how every method below picks its
            // player. The repeated null checks cover ports that have no player.
            rewiredPlayer[i] = ReInput.players.GetPlayer( i );
        }
    }

    /// <summary>
    /// Resets the saved remap for one port to the recorded default layout of that player's first
    /// joystick. It does nothing when there is no player or no joystick.
    /// </summary>
    public static void SetDefaultRemapData_GamePad( PadPort port ) {
        // remap is the saved object itself, because GamePadRemapData is a reference type
        // (GetDefaultKeySetting can return null for it). The GUID change and Set below therefore
        // edit SaveData directly.
        var remap = SaveData.inst.remapData_GamePad[( int )port];
        var pl = rewiredPlayer[(int)port];
        if( pl == null ) {
            return;
        }
        if( pl.controllers.joystickCount <= 0 ) {
            return;
        }
        // Only the first joystick of the player is ever considered for remapping.
        var joy_id = pl.controllers.Joysticks[0].id;
        var joystick = ReInput.controllers.GetJoystick( joy_id );

        // Makes sure a default entry exists for this hardware before the lookup at the end.
        // Otherwise the first reset on a new controller type would find nothing and return.
        StoreDefaultKeySetting( pl );

        var guid = joystick.hardwareTypeGuid.ToByteArray();

        // A saved GUID that is all zero or belongs to other hardware is replaced with the
        // connected joystick's GUID. After this step remap.guid always matches the current
        // hardware.
        if( IsUnknownGUID( remap.guid ) || !IsMatchGUID( remap.guid, guid ) ) {
            remap.guid = guid;
        }
        var baseRemap = GetDefaultKeySetting( remap.guid );
        if( baseRemap == null ) {
            return;
        }
        // Hands the recorded default layout for this GUID to remap.Set.
        remap.Set( baseRemap );
    }

    public static void SetDefaultRemapData_Keyboard( int[] data ) {
        // data must hold at least 15 entries, or the loop throws IndexOutOfRangeException.
        for( int i = 0 ; i < PadActIDTbl_Keyboard.Length ; i++ ) {
            data[i] = DefaultRemapData_Keyboard[i];
        }
    }

    //リマップデータ重複チェック
    public static bool CheckDuplicateAssign( GamePadRemapData remap ) {
        // Compares every ordered pair of the seven remappable slots and reports true on the first
        // equal pair. Example: {3,5,3,…} matches at slots 0 and 2. Two slots that both hold the
        // same negative "unassigned" value also count as a duplicate.
        for( int j = 0 ; j < PadActIDTbl_GamePad.Length ; j++ ) {
            for( int i = 0 ; i < PadActIDTbl_GamePad.Length ; i++ ) {
                if( i == j ) {
                    continue;
                }
                if( remap.remapData[i] == remap.remapData[j] ) {
                    return true;
                }
            }
        }
        return false;
    }

    //リマップデータの正当性チェック
    public static bool IsValidAssign( GamePadRemapData remap, Rewired.ActionElementMap[] map ) {
        // Each of the seven slots must be an index inside map, and the element map at that index
        // must currently carry a remappable action id. Example: with 12 element maps, a slot value
        // of 12 or -1 fails.
        for( int i = 0 ; i < PadActIDTbl_GamePad.Length ; i++ ) {
            if( remap.remapData[i] < 0 || remap.remapData[i] >= map.Length ) {
                return false;
            }
            if( !IsRemappableActID_GamePad( map[remap.remapData[i]].actionId ) ) {
                return false;
            }
        }
        return true;
    }

    //リマップデータの正当性チェック
    public static bool IsValidRemapData( PadPort port ) {
        // Checks run in this order: the saved GUID is set, there are no duplicates, a player and
        // joystick exist, the GUID matches the hardware, and the indices fit the live map. Any
        // failure returns false, which ApplyRemappingData_GamePad answers with a reset to
        // defaults.
        var remap = SaveData.inst.remapData_GamePad[( int )port];


        // An all-zero GUID means no controller was ever recorded for this port.
        if( IsUnknownGUID( remap.guid ) ) {
            return false;
        }

        if( CheckDuplicateAssign( remap ) ) {
            return false;
        }

        var pl = rewiredPlayer[(int)port];
        if( pl == null ) {
            return false;
        }
        if( pl.controllers.joystickCount <= 0 ) {
            return false;
        }

        int joy_id = pl.controllers.Joysticks[0].id;
        Rewired.Joystick joystick = ReInput.controllers.GetJoystick( joy_id );
        var guid = joystick.hardwareTypeGuid.ToByteArray();
        // When the connected hardware has no recorded default yet, one is taken now, so a later
        // reset has something to copy.
        var base_data = GetDefaultKeySetting( guid );
        if( base_data == null ) {
            StoreDefaultKeySetting( pl );
        }
        // Saved data from a different controller type is rejected even if its indices would fit.
        if( !IsMatchGUID( remap.guid, guid ) ) {
            return false;
        }

        // Uses the "Match" category map for this joystick, the same map the snapshot and apply
        // steps work on.
        var controller = pl.controllers.maps.GetFirstMapInCategory( ControllerType.Joystick, joystick.id, "Match" );
        var map = controller.GetElementMaps();
        if( !IsValidAssign( remap, map ) ) {
            return false;
        }
        return true;
    }

    //全要素0かどうかのチェック
    public static bool IsUnknownGUID( byte[] guid ) {
        // Both GUID helpers read exactly 16 bytes, the length Guid.ToByteArray returns. Shorter
        // arrays throw.
        for( int i = 0 ; i < 16 ; i++ ) {
            if( guid[i] != 0 ) {
                return false;
            }
        }
        return true;
    }

    //要素が同じかどうかのチェック
    public static bool IsMatchGUID( byte[] guid0, byte[] guid1 ) {
        // Byte-by-byte comparison of the first 16 bytes; it stops at the first difference.
        for( int i = 0 ; i < 16 ; i++ ) {
            if( guid0[i] != guid1[i] ) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// One recorded default layout per hardware GUID. Entries are only ever added, so it lasts for
    /// the rest of the run.
    /// </summary>
    private static List<GamePadRemapData> defaultRemapData = new List<GamePadRemapData>();
    public static GamePadRemapData GetDefaultKeySetting( byte[] guid ) {
        // Linear search that returns the first entry with an equal GUID, or null when none
        // matches.
        foreach( var data in defaultRemapData ) {
            if( IsMatchGUID( guid, data.guid ) ) {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// Records the current "Match" map layout for the player's first joystick as that hardware's
    /// default. The first recording per GUID wins, so it has to happen while the map still holds
    /// its original bindings.
    /// </summary>
    public static void StoreDefaultKeySetting( Rewired.Player pl ) {
        if( pl.controllers.joystickCount <= 0 ) {
            return;
        }
        var joy_id = pl.controllers.Joysticks[0].id;
        var joystick = ReInput.controllers.GetJoystick( joy_id );
        var guid = joystick.hardwareTypeGuid.ToByteArray();

        var base_data = GetDefaultKeySetting( guid );
        // Keeps the first recording; a later call with an already remapped map must not overwrite
        // it.
        if( base_data != null ) {
            // 既に登録済みなのでやんない
            return;
        }

        var controller = pl.controllers.maps.GetFirstMapInCategory( ControllerType.Joystick, joystick.id, "Match" );
        var allmaps = controller.GetElementMaps();
        var dat = new GamePadRemapData();
        guid.CopyTo( dat.guid, 0 );
        // For each remappable slot m, stores the index of the first element map whose action is
        // PadActIDTbl_GamePad[m]. Example: if allmaps[4] carries action 25 (slot 2), remapData[2]
        // becomes 4. A slot with no matching element keeps whatever value a new GamePadRemapData
        // starts with.
        for( int m = 0 ; m < PadActIDTbl_GamePad.Length ; m++ ) {
            for( int i = 0 ; i < allmaps.Length ; i++ ) {
                var map = allmaps[i];
                if( map.actionId == PadActIDTbl_GamePad[m] ) {
                    dat.remapData[m] = i;
                    break;
                }
            }
        }
        defaultRemapData.Add( dat );
    }

    //リマップデータの適用
    public static void ApplyRemappingData_GamePad() {
        // Applies the saved remap for all eight ports; ports without a player or joystick return
        // early inside.
        for( int i = 0 ; i < 8 ; i++ ) {
            ApplyRemappingData_GamePad( ( PadPort )i, SaveData.inst.remapData_GamePad[i] );
        }
    }
    public static void ApplyRemappingData_GamePad( PadPort port, GamePadRemapData remap ) {

        var pl = rewiredPlayer[(int)port];
        if( pl == null ) {
            return;
        }
        if( pl.controllers.joystickCount <= 0 ) {
            return;
        }
        // Invalid saved data is reset first. When called from the loop above, remap is that same
        // saved object, so the reset values are used below.
        if( !IsValidRemapData( port ) ) {
            SetDefaultRemapData_GamePad( port );
        }
        int joy_id = pl.controllers.Joysticks[0].id;
        Rewired.Joystick joystick = ReInput.controllers.GetJoystick( joy_id );

        // Runs before ReplaceElementMap, so a first-time recording still sees the map's original
        // layout.
        StoreDefaultKeySetting( pl );

        ControllerMap controller = pl.controllers.maps.GetFirstMapInCategory( ControllerType.Joystick, joystick.id, "Match" );
        ActionElementMap[] allmaps = controller.GetElementMaps();
        // First pass: every element holding a remappable action, including ones already on id 43,
        // is moved to action 43. This clears the seven slot actions so the second pass starts with
        // none of them still bound.
        foreach( var map in allmaps ) {
            if( !IsRemappableActID_GamePad( map.actionId ) ) {
                continue;
            }
            // Copies every field of the existing element map except the action id; map.id tells
            // ReplaceElementMap which entry to overwrite.
            ElementAssignment ea = new ElementAssignment( map.controllerMap.controllerType, //controller type
                                                          map.elementType, //element type
                                                          map.elementIdentifierId, //element identifier id
                                                          map.axisRange, //axis range
                                                          map.keyCode, //keyboard key
                                                          map.modifierKeyFlags, //modifier key flags
                                                          43, //assign to this action id
                                                          map.axisContribution, //axis contribution
                                                          map.invert, //invert setting
                                                          map.id ); //id of element map being replaced
            controller.ReplaceElementMap( ea );
        }


        // Second pass: slot i gives the element at index remapData[i] the action
        // PadActIDTbl_GamePad[i]. Example: remapData[1] = 6 binds AllMaps[6] to action 24.
        // Negative or out-of-range indices leave that slot unbound.
        for( int i = 0 ; i < PadActIDTbl_GamePad.Length ; i++ ) {
            if( remap.remapData[i] < 0 ) {//割り当て無し
                continue;
            }
            if( controller.AllMaps.Count - 1 < remap.remapData[i] ) {
                continue;
            }
            var map = controller.AllMaps[remap.remapData[i]];
            ElementAssignment ea = new ElementAssignment( map.controllerMap.controllerType, //controller type
                                                          map.elementType, //element type
                                                          map.elementIdentifierId, //element identifier id
                                                          map.axisRange, //axis range
                                                          map.keyCode, //keyboard key
                                                          map.modifierKeyFlags, //modifier key flags
                                                          PadActIDTbl_GamePad[i], //assign to this action id
                                                          map.axisContribution, //axis contribution
                                                          map.invert, //invert setting
                                                          map.id ); //id of element map being replaced
            controller.ReplaceElementMap( ea );
        }
    }

    //リマップ情報の適用
    public static void ApplyRemappingData_Keyboard( int[] remap ) {
        // Keyboard remapping only ever touches player 0's keyboard map.
        Rewired.Player pl = rewiredPlayer[0];
        if( pl == null ) {
            return;
        }
        KeyboardMap controller = ( KeyboardMap )pl.controllers.maps.GetFirstMapInCategory( ControllerType.Keyboard, 0, "Match" );
        // Entry i overwrites AllMaps[i] with key remap[i] and action PadActIDTbl_Keyboard[i].
        // Example: remap[4] = (int)KeyCode.Z binds AllMaps[4] to Z and action 27. The map needs at
        // least 15 element maps and remap at least 15 entries; negative entries leave that element
        // unchanged.
        for( int i = 0 ; i < PadActIDTbl_Keyboard.Length ; i++ ) {
            if( remap[i] < 0 ) {
                continue;
            }
            var map = controller.AllMaps[i];
            ElementAssignment ea = new ElementAssignment( map.controllerMap.controllerType, //controller type
                                                          map.elementType, //element type
                                                          map.elementIdentifierId, //element identifier id
                                                          map.axisRange, //axis range
                                                          ( ( KeyCode )remap[i] ), //keyboard key
                                                          map.modifierKeyFlags, //modifier key flags
                                                          PadActIDTbl_Keyboard[i], //assign to this action id
                                                          map.axisContribution, //axis contribution
                                                          map.invert, //invert setting
                                                          map.id ); //id of element map being replaced
            controller.ReplaceElementMap( ea );
        }
    }

    //--------------------------------------------------------------

    //ゲームパッドリマップ対象のかボタンかどうか
    private static bool IsRemappableActID_GamePad( int act_id ) {
        // Counts an id as remappable when it is 43 or appears in PadActIDTbl_GamePad. Because of
        // this, elements parked on 43 by the first apply pass still show up in the button list and
        // can be reassigned.
        for( int i = 0 ; i < PadActIDTbl_GamePad.Length ; i++ ) {
            if( act_id == 43 ) {
                return true;
            }

            if( act_id == PadActIDTbl_GamePad[i] ) {
                return true;
            }
        }
        return false;
    }

    //リマップ対象ボタン情報リストの取得
    public static List<RemappableButton> GetRemappableButtonList( PadPort port ) {
        // Returns null when the port has no player or joystick, so callers must check before using
        // the list.
        Rewired.Player pl = rewiredPlayer[(int)port];
        if( pl == null ) {
            return null;
        }
        if( pl.controllers.joystickCount <= 0 ) {
            return null;
        }
        int joy_id = pl.controllers.Joysticks[0].id;
        Rewired.Joystick joystick = ReInput.controllers.GetJoystick( joy_id );

        var controller = pl.controllers.maps.GetFirstMapInCategory( ControllerType.Joystick, joystick.id, "Match" );

        List<RemappableButton> ret = new List<RemappableButton>();

        ActionElementMap[] allmaps = controller.GetElementMaps();
        for( int i = 0 ; i < allmaps.Length ; i++ ) {
            var map = allmaps[i];
            if( !IsRemappableActID_GamePad( map.actionId ) ) {
                continue;
            }
            var data = new RemappableButton();
            // buttonId is the index in GetElementMaps, the same index space that remapData and
            // IsValidAssign use.
            data.buttonId = i;
            data.buttonName = map.elementIdentifierName;
            ret.Add( data );
        }
        return ret;
    }

    /// <summary>
    /// Linear search by buttonId that falls back to "Unknown" when no entry matches.
    /// </summary>
    public static string GetButtonName( List<RemappableButton> list, int btn_id ) {
        for( int i = 0 ; i < list.Count ; i++ ) {
            if( list[i].buttonId == btn_id ) {
                return list[i].buttonName;
            }
        }
        return "Unknown";
    }

    //パッドの接続状況
    public static bool IsPadConnected( PadPort port ) {
        // Only joysticks count; a player with just a keyboard reports not connected.
        Rewired.Player pl = rewiredPlayer[(int)port];
        if( pl == null ) {
            return false;
        }
        if( pl.controllers.joystickCount <= 0 ) {
            return false;
        }

        return true;
    }

    //方向ボタンの一致確認
    public static bool IsMatchDirKey( PadBtnEnum a, PadBtnEnum b ) {
        // XOR keeps the bits that differ, and the mask keeps only the four directions. Example: a
        // = Dir_U|Atk_L and b = Dir_U gives Atk_L, which masks to 0, so the result is true and the
        // other buttons are ignored.
        if( ( ( a ^ b ) & ( PadBtnEnum.Dir_U
                         | PadBtnEnum.Dir_D
                         | PadBtnEnum.Dir_L
                         | PadBtnEnum.Dir_R ) ) == 0 ) {
            return true;
        }
        return false;
    }

    private static PadBtnEnum GetPadInput_On( PadPort port ) {
        // Ports outside 0 to 7 give an empty mask. While a fade runs, every GetButton call returns
        // false, so the mask is empty then too.
        if( port < 0 || ( int )port >= 8 ) {
            return ( PadBtnEnum )0;
        }
        var ret = ( PadBtnEnum )0;
        // Each action sets its own bit independently, so any combination of held buttons can be
        // reported at once.
        if( GetButton( port, ButtonAct.Attack_L ) ) ret |= PadBtnEnum.Atk_L;
        if( GetButton( port, ButtonAct.Attack_M ) ) ret |= PadBtnEnum.Atk_M;
        if( GetButton( port, ButtonAct.Attack_H ) ) ret |= PadBtnEnum.Atk_H;

        if( GetButton( port, ButtonAct.Run ) ) ret |= PadBtnEnum.Run;
        if( GetButton( port, ButtonAct.Rest ) ) ret |= PadBtnEnum.Rest;
        if( GetButton( port, ButtonAct.Special ) ) ret |= PadBtnEnum.SpMove;
        if( GetButton( port, ButtonAct.Fall ) ) ret |= PadBtnEnum.Fall;
        if( GetButton( port, ButtonAct.Performance_1 ) ) ret |= PadBtnEnum.Performance1;
        if( GetButton( port, ButtonAct.Performance_2 ) ) ret |= PadBtnEnum.Performance2;
        if( GetButton( port, ButtonAct.Performance_3 ) ) ret |= PadBtnEnum.Performance3;
        if( GetButton( port, ButtonAct.Performance_4 ) ) ret |= PadBtnEnum.Performance4;

        if( GetButton( port, ButtonAct.Start ) ) ret |= PadBtnEnum.Start;
        if( GetButton( port, ButtonAct.Back ) ) ret |= PadBtnEnum.Back;

        if( GetButton( port, ButtonAct.MoveUp ) ) ret |= PadBtnEnum.Dir_U;
        if( GetButton( port, ButtonAct.MoveDown ) ) ret |= PadBtnEnum.Dir_D;
        if( GetButton( port, ButtonAct.MoveLeft ) ) ret |= PadBtnEnum.Dir_L;
        if( GetButton( port, ButtonAct.MoveRight ) ) ret |= PadBtnEnum.Dir_R;

        return ret;
    }
    private static PadBtnEnum GetPadInput_Push( PadPort port ) {
        if( port < 0 || ( int )port >= 8 ) {
            return ( PadBtnEnum )0;
        }
        var ret = ( PadBtnEnum )0;
        // Same layout as GetPadInput_On, but built from GetButtonDown, so only actions that went
        // down this frame are set.
        if( GetButtonDown( port, ButtonAct.Attack_L ) ) ret |= PadBtnEnum.Atk_L;
        if( GetButtonDown( port, ButtonAct.Attack_M ) ) ret |= PadBtnEnum.Atk_M;
        if( GetButtonDown( port, ButtonAct.Attack_H ) ) ret |= PadBtnEnum.Atk_H;

        if( GetButtonDown( port, ButtonAct.Run ) ) ret |= PadBtnEnum.Run;
        if( GetButtonDown( port, ButtonAct.Rest ) ) ret |= PadBtnEnum.Rest;
        if( GetButtonDown( port, ButtonAct.Special ) ) ret |= PadBtnEnum.SpMove;
        if( GetButtonDown( port, ButtonAct.Fall ) ) ret |= PadBtnEnum.Fall;
        if( GetButtonDown( port, ButtonAct.Performance_1 ) ) ret |= PadBtnEnum.Performance1;
        if( GetButtonDown( port, ButtonAct.Performance_2 ) ) ret |= PadBtnEnum.Performance2;
        if( GetButtonDown( port, ButtonAct.Performance_3 ) ) ret |= PadBtnEnum.Performance3;
        if( GetButtonDown( port, ButtonAct.Performance_4 ) ) ret |= PadBtnEnum.Performance4;

        if( GetButtonDown( port, ButtonAct.Start ) ) ret |= PadBtnEnum.Start;
        if( GetButtonDown( port, ButtonAct.Back ) ) ret |= PadBtnEnum.Back;

        if( GetButtonDown( port, ButtonAct.MoveUp ) ) ret |= PadBtnEnum.Dir_U;
        if( GetButtonDown( port, ButtonAct.MoveDown ) ) ret |= PadBtnEnum.Dir_D;
        if( GetButtonDown( port, ButtonAct.MoveLeft ) ) ret |= PadBtnEnum.Dir_L;
        if( GetButtonDown( port, ButtonAct.MoveRight ) ) ret |= PadBtnEnum.Dir_R;

        return ret;
    }

    //--------------------------------------------------------------

    //ボタン状態の取得
    public static bool GetButton( PadPort port, ButtonAct act ) {
        // During a screen fade every button query reports "not pressed", so input is dropped
        // across transitions. The GetButtonDown, GetButtonUp and GetButtonRepeating checks below
        // do the same.
        if( Fade.GetInst().IsFade() ) {
            return false;
        }

        if( port >= PadPort.Pad1 && ( int )port < 8 ) {
            Rewired.Player pl = rewiredPlayer[(int)port];
            if( pl == null ) {
                return false;
            }
            // ButtonActName is indexed by (int)act, so the ButtonAct order must match the order of
            // that table exactly.
            return pl.GetButton( ButtonActName[( int )act] );
        }
        else if( port == PadPort.Any ) {
            // Any: true as soon as one player reports the action.
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButton( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        else if( port == PadPort.All ) {
            // All takes the same path as Any here; it returns true when any single player reports
            // the action.
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButton( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }

        }
        return false;
    }

    //ボタン状態の取得(押した瞬間のみ)
    public static bool GetButtonDown( PadPort port, ButtonAct act ) {
        // Down is true only in the frame the action becomes pressed; the port handling is the same
        // as in GetButton.
        if( Fade.GetInst().IsFade() ) {
            return false;
        }

        if( port >= PadPort.Pad1 && ( int )port < 8 ) {
            Rewired.Player pl = rewiredPlayer[(int)port];
            if( pl == null ) {
                return false;
            }
            return pl.GetButtonDown( ButtonActName[( int )act] );
        }
        else if( port == PadPort.Any ) {
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButtonDown( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        else if( port == PadPort.All ) {
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButtonDown( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        return false;
    }

    //ボタン状態の取得(離した瞬間のみ)
    public static bool GetButtonUp( PadPort port, ButtonAct act ) {
        // Up is true only in the frame the action is released.
        if( Fade.GetInst().IsFade() ) {
            return false;
        }

        if( port >= PadPort.Pad1 && ( int )port < 8 ) {
            Rewired.Player pl = rewiredPlayer[(int)port];
            if( pl == null ) {
                return false;
            }
            return pl.GetButtonUp( ButtonActName[( int )act] );
        }
        else if( port == PadPort.Any ) {
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButtonUp( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        else if( port == PadPort.All ) {
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButtonUp( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        return false;
    }

    //ボタン状態の取得(長押し中に一定間隔で反応)
    public static bool GetButtonRepeating( PadPort port, ButtonAct act ) {
        // Rewired decides the repeat timing; this method passes it through for the port, or for
        // any player.
        if( Fade.GetInst().IsFade() ) {
            return false;
        }

        if( port >= PadPort.Pad1 && ( int )port < 8 ) {
            Rewired.Player pl = rewiredPlayer[(int)port];
            if( pl == null ) {
                return false;
            }
            return pl.GetButtonRepeating( ButtonActName[( int )act] );
        }
        else if( port == PadPort.Any ) {
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButtonRepeating( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        else if( port == PadPort.All ) {
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                if( pl.GetButtonRepeating( ButtonActName[( int )act] ) ) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the button queries, axes are still read during a fade.
    /// </summary>
    public static float GetAxis( PadPort port, ButtonAct act ) {
        if( port >= PadPort.Pad1 && ( int )port < 8 ) {
            Rewired.Player pl = rewiredPlayer[(int)port];
            if( pl == null ) {
                return 0f;
            }
            return pl.GetAxis( ButtonActName[( int )act] );
        }
        else if( port == PadPort.Any ) {
            float ret = 0f;
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                float tmp = pl.GetAxis( ButtonActName[( int )act] );

                // Keeps the reading with the largest magnitude and its sign. Example: -0.8 and 0.5
                // give -0.8. On a tie the earlier player wins, because the comparison is strict.
                if( Mathf.Abs( ret ) < Mathf.Abs( tmp ) ) {
                    ret = tmp;
                }
            }
            return ret;
        }
        else if( port == PadPort.All ) {
            float ret = 0f;
            for( var p = PadPort.Pad1 ; ( int )p < 8 ; p++ ) {
                Rewired.Player pl = rewiredPlayer[(int)p];
                if( pl == null ) {
                    continue;
                }
                float tmp = pl.GetAxis( ButtonActName[( int )act] );

                if( Mathf.Abs( ret ) < Mathf.Abs( tmp ) ) {
                    ret = tmp;
                }
            }
            return ret;
        }
        return 0f;
    }

    //--------------------------------------------------------------

    // 振動指示
    public static void SetVibration( PadPort port, float power, float duration ) {
        // When the vibration option is off, the request is ignored.
        if( !SaveData.GetInst().optionSettings.vibration ) {
            return; // オプションで振動がOFFなら振動させない
        }
        Rewired.Player pl = rewiredPlayer[(int)port];
        if( pl == null ) {
            return;
        }

        // Every joystick of the player that supports vibration gets the same power and duration on
        // each of its motors.
        foreach( var joy in pl.controllers.Joysticks ) {
            if( !joy.supportsVibration ) {
                continue;
            }
            for( int i = 0 ; i < joy.vibrationMotorCount ; i++ ) {
                joy.SetVibration( i, power, duration );
            }
        }
    }
    // 振動停止
    public static void StopVibration() {
        // Stops the joysticks on all eight ports regardless of the vibration option.
        for( int port = 0 ; port < 8 ; port++ ) {
            Rewired.Player pl = rewiredPlayer[port];
            if( pl == null ) {
                continue;
            }

            foreach( var joy in pl.controllers.Joysticks ) {
                joy.StopVibration();
            }
        }
    }

    //--------------------------------------------------------------

    //キャンセルボタンが押された
    public static bool IsCancelButtonPushed( PadPort port = PadPort.Any ) {
        // A right mouse click also counts as cancel; the default port Any accepts cancel from
        // every player.
        if( GetButtonDown( port, ButtonAct.Cancel ) ||
            Input.GetMouseButtonDown( 1 ) ) {
            return true;
        }
        return false;
    }

    //--------------------------------------------------------------

    public void Update() {
        // For each port the previous held mask is saved first, then both masks are rebuilt. A
        // direction counts as pushed only if it was not held in the previous Update. Example:
        // lastPadOn has Dir_U and GetButtonDown gives Dir_U|Atk_L, so padPush becomes Atk_L.
        // Non-direction bits are not filtered.
        for( int i = 0 ; i < 8 ; i++ ) {
            lastPadOn[i] = padOn[i];
            padOn[i] = GetPadInput_On( ( PadPort )i );
            padPush[i] = GetPadInput_Push( ( PadPort )i );
            if( ( lastPadOn[i] & PadBtnEnum.Dir_U ) != 0 ) {
                padPush[i] &= ~PadBtnEnum.Dir_U;
            }
            if( ( lastPadOn[i] & PadBtnEnum.Dir_D ) != 0 ) {
                padPush[i] &= ~PadBtnEnum.Dir_D;
            }
            if( ( lastPadOn[i] & PadBtnEnum.Dir_L ) != 0 ) {
                padPush[i] &= ~PadBtnEnum.Dir_L;
            }
            if( ( lastPadOn[i] & PadBtnEnum.Dir_R ) != 0 ) {
                padPush[i] &= ~PadBtnEnum.Dir_R;
            }
        }
    }
}
