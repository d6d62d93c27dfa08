/// <summary>
/// Holds one wrestler's fight values for the CPU side: overall HP and SP, HP for the neck, arm,
/// waist and leg, a WrestlerParam, EP and the flg_blood flag. The constructor starts with an
/// Invalid ID and every HP and SP field at 65535. copy builds a new instance from its argument,
/// field by field.
/// </summary>
public class Cpu_FightWrestler
{
    public WrestlerID wrestlerID;
    public float HP;
    public float SP;
    public float HP_Neck;
    public float HP_Arm;
    public float HP_Waist;
    public float HP_Leg;
    public WrestlerParam param;
    public int EP;
    public bool flg_blood;


    public Cpu_FightWrestler()
    {
        wrestlerID = WrestlerID.Invalid;
        HP = 65535;
        SP = 65535;
        HP_Neck = 65535;
        HP_Arm = 65535;
        HP_Waist = 65535;
        HP_Leg = 65535;
        flg_blood = false;
    }

    /// <summary>
    /// Reads only from the argument and never from this instance, so it can be called on any
    /// instance. A null argument throws a NullReferenceException.
    /// </summary>
    public Cpu_FightWrestler copy(Cpu_FightWrestler wrestler){
        Cpu_FightWrestler r = new Cpu_FightWrestler();
        r.wrestlerID = wrestler.wrestlerID;
        r.HP = wrestler.HP;
        r.SP = wrestler.SP;
        r.HP_Neck = wrestler.HP_Neck;
        r.HP_Arm = wrestler.HP_Arm;
        r.HP_Waist = wrestler.HP_Waist;
        r.HP_Leg = wrestler.HP_Leg;
        r.param = wrestler.param;
        r.EP = wrestler.EP;
        r.flg_blood = wrestler.flg_blood;
        return r;
    }

}
