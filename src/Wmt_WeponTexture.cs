/*
 * Keeps the weapon pick list in step with the shared menu context. Start reads the stored weapon
 * number, maps it to a list row and replays that row's click handler. Each row handler passes a
 * vertical mark offset and a weapon to SetWeapon, which writes the weapon number back into the
 * context, moves the mark, updates the preview avatar and closes the list. Start depends on
 * Wmt_WindouwsMenuSetting having already created its static context.
 */
using UnityEngine;

public class Wmt_WeponTexture : MonoBehaviour
{
    [SerializeField]
    private GameObject mWeponList;
    [SerializeField]
    private RectTransform mMark;

    /// <summary>
    /// Last weapon applied through SetWeapon; the value set in Start is replaced at once, because
    /// SetWeponTexture always ends in some row handler.
    /// </summary>
    private WeaponEnum wepon;

    void Start()
    {
        wepon = WeaponEnum.Chair;
        SetWeponTexture();
    }

    /// <summary>
    /// マウスカーソルがアイテムに入った
    /// </summary>
    public void OnEnterItem()
    {
        mWeponList.SetActive(true);
    }
    /// <summary>
    /// マウスカーソルがリストの外に出た
    /// </summary>
    public void OnExitList()
    {
        mWeponList.SetActive(false);
    }
    /// <summary>
    /// リスト1を押したとき
    /// </summary>
    public void OnClickList1()
    {
        // Rows are 30 units apart starting at 0, so row n sits at -(n-1)*30; for example row 5
        // (Bat) gives -120.
        SetWeapon(0, WeaponEnum.Chair);
    }
    /// <summary>
    /// リスト2を押したとき
    /// </summary>
    public void OnClickList2()
    {
        SetWeapon(-30, WeaponEnum.Desk);
    }
    /// <summary>
    /// リスト3を押したとき
    /// </summary>
    public void OnClickList3()
    {
        SetWeapon(-60, WeaponEnum.BambooSword);
    }
    public void OnClickList4()
    {
        SetWeapon(-90, WeaponEnum.Hammer);
    }
    public void OnClickList5()
    {
        SetWeapon(-120, WeaponEnum.Bat);
    }
    public void OnClickList6()
    {
        SetWeapon(-150, WeaponEnum.SpikedBat);
    }
    public void OnClickList7()
    {
        SetWeapon(-180, WeaponEnum.FluorescentLamp);
    }
    public void OnClickList8()
    {
        SetWeapon(-210, WeaponEnum.IronFinger);
    }
    public void OnClickList9()
    {
        SetWeapon(-240, WeaponEnum.Sickle);
    }
    public void OnClickListA()
    {
        SetWeapon(-270, WeaponEnum.Fork);
    }
    public void OnClickListB()
    {
        SetWeapon(-300, WeaponEnum.Mic);
    }
    public void OnClickListC()
    {
        SetWeapon(-330, WeaponEnum.BrassKnuckle);
    }
    public void OnClickListD()
    {
        // A thirteenth row that also selects Chair, with the mark at -360; SetWeponTexture never
        // picks this row because Chair maps to row 1.
        SetWeapon(-360, WeaponEnum.Chair);
    }

    /// <summary>
    /// 武器を設定
    /// </summary>
    /// <param name="posy"></param>
    /// <param name="type"></param>
    private void SetWeapon(float posy, WeaponEnum type)
    {
        wepon = type;

        //コンテキストに保存
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        // Stores the enum as an int in the shared context object, so other readers of
        // Wmt_WindouwsMenuSetting.Context see the new weapon.
        context.menu.weapon = (int)wepon;

        //マーク押した場所に移動
        mMark.anchoredPosition = new Vector2(0, posy);

        //アバターに武器設定
        Wmt_Preview.inst.SetWeaponType(wepon);

        //リスト閉じる
        OnExitList();
    }

    /// <summary>
    /// 武器スキン更新
    /// </summary>
    private void SetWeponTexture()
    {
        Wmt_WindowsMenuContext context = Wmt_WindouwsMenuSetting.Context;
        // Local copy that shadows the field; the field itself is assigned inside SetWeapon by
        // whichever handler runs below.
        WeaponEnum wepon = (WeaponEnum)context.menu.weapon;

        switch (wepon)
        {
            case WeaponEnum.Chair:
                OnClickList1();
                break;

            case WeaponEnum.Desk:
                OnClickList2();
                break;

            case WeaponEnum.BambooSword:
                OnClickList3();
                break;

            case WeaponEnum.Hammer:
                OnClickList4();
                break;

            case WeaponEnum.Bat:
                OnClickList5();
                break;

            case WeaponEnum.SpikedBat:
                OnClickList6();
                break;

            case WeaponEnum.FluorescentLamp:
                OnClickList7();
                break;

            case WeaponEnum.IronFinger:
                OnClickList8();
                break;

            case WeaponEnum.Sickle:
                OnClickList9();
                break;

            case WeaponEnum.Fork:
                OnClickListA();
                break;

            case WeaponEnum.Mic:
                OnClickListB();
                break;

            case WeaponEnum.BrassKnuckle:
                OnClickListC();
                break;

            // Any stored number with no matching case falls back to row 1, so the list and the
            // avatar always end up on some weapon.
            default:
                OnClickList1();
                break;
        }
    }
}
