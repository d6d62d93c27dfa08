/*
 * Unity component with an empty body: no fields, methods or behaviour.
 */
using UnityEngine;


using ActInfo = GlobalDefine.ActionInfo;
using SkillEx = GlobalDefine.SkillInfoEx;
using MoveBaseBonus = GlobalDefine.MoveBaseBonus;
using CalcDamageInfo = GlobalDefine.CalcDamageInfo;

public class FP_DebugMenu : MonoBehaviour
{
}
