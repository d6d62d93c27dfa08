/// <summary>
/// Numbers fourteen skill types 0 to 13, with Num equal to 14.
/// </summary>
public enum SkillTypeEnum{
Striking=0,
Shooting=1,
Choking=2,
JointLocking=3,
Throwing=4,
Power=5,
Technique=6,
Flying=7,
Rough=8,
RoughStriking=9,
Performance=10,
ValeTudoStriking=11,
ValeTudoGround=12,
Entertaimnent=13,
Num=14,
}
