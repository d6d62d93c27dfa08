/*
 * Declares the options a room can be configured with, one enum per setting, plus SettingType,
 * whose values index those settings; Num gives their count.
 */
using UnityEngine;

public class Menu_OnlineRoom_RoomSetting
{
    public enum SettingType
    {
        RoomLock = 0x00,       // 部屋の公開／非公開
        OperationType = 0x1,       // 操作方法
        PlayStyle = 0x02,   // エキスパートモード

        PlayMode = 0x03,       // 試合形式
        EditPoint = 0x05,       // 編集ポイント
        /// <summary>
        /// EditPoint and PlayerSkill are declared out of order; their numeric values, not their
        /// position in the list, set their index.
        /// </summary>
        PlayerSkill = 0x04,       // 編集エディット機能
        LineCondition = 0x06,       // ラインの本数

        Num = 0x07,
    }

    public enum RoomLock
    {
        Off = 0x00,
        On = 0x01,
    }



    public enum OperationType
    {
        Logic = 0x00,
        Manual = 0x01,
    }

    public enum PlayStyle
    {
        Prowrestling = 0x00,
        Cement = 0x01,
    }



    public enum PlayMode
    {
        Single = 0x00,
        Tag = 0x01,
        BattleRoyal = 0x02,
        Handicap = 0x03,    // 名前リストには無い (Menu_OnlineRoom_Matching.RefreshTagAndSecond)
    }

    public enum EditPoint
    {
        Unlimited = 0x00,
        _280 = 0x01,
        _180 = 0x02,
    }

    public enum PlayerSkill
    {
        Rookie = 0x00,
        Experienced = 0x01,
        Veteran = 0x02,
        HallOfFamer = 0x03,
        Unlimited = 0x04,
    }

    public enum LineCondition
    {
        Unlimited = 0x00,
        _2 = 0x01,
        _3 = 0x02,
        _4 = 0x03,
    }
}
