/*
 * Shows ten selectable images that can be switched between belt and plate sprites from
 * Blt_BeltTexManager. Awake wires each List/N slot's events and gives each slot's Image its own
 * additive material. Choosing a slot passes its number to onImageDecided, and cancelling calls
 * onImageCanceled. m_Sprite mirrors what each slot shows, so GetImageSprite can return it by
 * number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


// プレート画像選択パネル
public class Blt_PlateSelectPanel : Blt_MenuBase
{
    // プロパティ ---------------------------------------------------------------



    // 変数 ---------------------------------------------------------------------
    private const int imageNum = 10;
    /// <summary>
    /// These three arrays run in parallel: each has imageNum entries, indexed by slot number.
    /// </summary>
    private Sprite[] m_Sprite;
    private Image[] m_Image;
    private Material[] m_Material;


    // 定数 ---------------------------------------------------------------------



    // イベントハンドラー -----------------------------------------------------------
    public delegate void OnImageDecided(int no);
    public delegate void OnImageCanceled();

    public OnImageDecided onImageDecided { get; set; }
    public OnImageCanceled onImageCanceled { get; set; }



    // Initialization
    void Awake()
    {
        m_Sprite = new Sprite[imageNum];
        m_Image = new Image[imageNum];
        m_Material = new Material[imageNum];
        for (int i = 0; i < imageNum; ++i) {
            Blt_UIEventHandler eventHandler = transform.Find("List/" + i).GetComponent<Blt_UIEventHandler>();
            eventHandler.onPointerClick += ImageDecided;
            eventHandler.onSubmit += ImageDecided;
            eventHandler.onCancel += ImageCanceled;
            eventHandler.onPointerEnter += OnPointerEnter;
            eventHandler.onMove += OnMove;

            m_Image[i] = transform.Find("List/" + i + "/Image").GetComponent<Image>();
            // Until SetBeltPanelSprite or SetPlatePanelSprite runs, the cached sprite is whatever
            // the scene assigned.
            m_Sprite[i] = transform.Find("List/" + i + "/Image").GetComponent<Image>().sprite;

            // Each slot gets a fresh Material, so setting _AddTex or _AddAlpha on one slot leaves
            // the others unchanged. The shader UI/Additive2 is looked up by name.
            m_Material[i] = new Material(Shader.Find("UI/Additive2"));
            m_Material[i].color = Color.white;
            m_Material[i].SetFloat("_AddAlpha", 1f);

            m_Image[i].material = m_Material[i];
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    // decided callback
    private void ImageDecided(BaseEventData eventData)
    {
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        GameObject go = eventData.selectedObject;
        // Only objects directly under List count. The object's own name is the slot number, so
        // List/3 yields 3. int.Parse throws on a non-numeric name.
        if (go.transform.parent.name != "List") { return; }
        int no = int.Parse(go.name);
        onImageDecided(no);
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.SELECT, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // cancel decided callback
    private void ImageCanceled(BaseEventData eventData)
    {
        if (eventData is PointerEventData) {
            if ((eventData as PointerEventData).button != PointerEventData.InputButton.Left) {
                return;
            }
        }
        onImageCanceled();
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CANCEL, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    private void OnPointerEnter(PointerEventData eventData)
    {
        if (eventData.pointerCurrentRaycast.gameObject != EventSystem.current.currentSelectedGameObject) {
            SetGameObjectSelected(eventData);
            #region Expert thumb
            Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
            #endregion
        }
    }

    /// <summary>
    /// Any move direction plays the cursor sound.
    /// </summary>
    private void OnMove(AxisEventData eventData)
    {
        #region Expert thumb
        Menu_SoundManager.Play_SE(Menu_SoundManager.SYSTEM_SOUND.CURSOR, Menu_SoundManager.PLAY_TYPE.ONCE, 1.0f);
        #endregion
    }

    // 指定された番号のスプライト取得
    public Sprite GetImageSprite(int no) {
        // Returns the sprite last cached for that slot by Awake or by a SetBeltPanelSprite or
        // SetPlatePanelSprite call.
        if (no < 0 || no >= imageNum) { return null; }
        return m_Sprite[no];
    }

    // ベルトパネルのスプライトを更新する
    public void SetBeltPanelSprite()
    {
        for (int i = 0; i < m_Sprite.Length; ++i) {
            // Slot i takes belt sprite i and belt highlight texture i, while the highlight alpha
            // is the same for every slot. The sprite is also cached so GetImageSprite matches what
            // is displayed.
            Sprite sprite = Blt_BeltTexManager.GetInstance.GetBeltSprite(i);
            m_Image[i].sprite = sprite;

            Texture tex = Blt_BeltTexManager.GetInstance.GetBeltHighLightSprite(i);
            m_Material[i].SetTexture("_AddTex", tex);
            m_Material[i].SetFloat("_AddAlpha", Blt_BeltTexManager.GetInstance.GetPlateHighLightAlpha(0));

            m_Sprite[i] = sprite;
        }
    }

    // プレートパネルのスプライトを表示する
    public void SetPlatePanelSprite()
    {
        for (int i = 0; i < m_Sprite.Length; ++i) {
            // Works like SetBeltPanelSprite, but with plate sprites and highlights and a different
            // shared alpha argument.
            Sprite sprite = Blt_BeltTexManager.GetInstance.GetPlateSprite(i);
            m_Image[i].sprite = sprite;
            
            Texture tex = Blt_BeltTexManager.GetInstance.GetPlateHighLightSprite(i);
            m_Material[i].SetTexture("_AddTex", tex);
            m_Material[i].SetFloat("_AddAlpha", Blt_BeltTexManager.GetInstance.GetPlateHighLightAlpha(8));

            m_Sprite[i] = sprite;
        }
    }
}
