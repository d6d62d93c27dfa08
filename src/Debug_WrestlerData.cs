/*
 * Empty Unity component that declares no fields, methods or per-frame behaviour.
 */
using UnityEngine;
using ActInfo = GlobalDefine.ActionInfo;
using SkillEx = GlobalDefine.SkillInfoEx;
using MoveBaseBonus = GlobalDefine.MoveBaseBonus;

public class Debug_WrestlerData : MonoBehaviour
{
}
