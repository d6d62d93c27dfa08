/*
 * Pairs a skill-slot trigger with the priority action it starts, serializable for saving.
 */
using System;


[Serializable()]
public struct AIPriorityAct
{
    public SkillSlotEnum triggerAct;             // 行動をするトリガー
    public AIPriorityActEnum moveAct;            // 行動をする

    public AIPriorityAct(SkillSlotEnum trig, AIPriorityActEnum mv)
    {
        triggerAct = trig;
        moveAct = mv;
    }
}
