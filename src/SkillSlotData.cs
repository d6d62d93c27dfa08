/// <summary>
/// スキル選択スロットの各種情報
/// </summary>
public class SkillSlotData
{
    public WeaponAtkEnum weaponAnm;       // 使用する武器のアニメーション
    public float consumeBreath;           // 消費するブレス量
    public PrimarySkillStrength slotStrength; // スロットのスキル威力
    public SlotDamageMdfType slotDamageMdf; // スロットのダメージ修正
    public PadBtnEnum attackButton;           // 攻撃ボタン
    /// <summary>
    /// The constructor puts nm_jp at index 0 and nm_en at index 1, the same Japanese-then-English
    /// order SkillInfoManager uses for skill names and filter labels.
    /// </summary>
    public string[] name = new string[2];     // 名前

    // コンストラクタ
    public SkillSlotData(string nm_jp, string nm_en, WeaponAtkEnum weapon_atk, float consume_breath, PrimarySkillStrength slot_str, SlotDamageMdfType slot_dmg_mdf, PadBtnEnum atk_btn)
    {
        name[0] = nm_jp;
        name[1] = nm_en;
        weaponAnm = weapon_atk;
        consumeBreath = consume_breath;
        slotStrength = slot_str;
        slotDamageMdf = slot_dmg_mdf;
        attackButton = atk_btn;
    }
}
