/*
 * A menu button with three looks (on, off, disabled), made by swapping its base plane's texture
 * and showing or hiding its side marks. Awake caches the child objects by name and places a
 * recommend badge whose size depends on the language. Set_Label should run before Set_Active,
 * because Set_Active reads the button type to decide whether the right mark shows. Each frame,
 * Update fades the plane in until its alpha reaches 1 and, while the state is On, animates the
 * marks.
 */
using System;
using UnityEngine;

public class ButtonSelect : MonoBehaviour
{
	public enum State
	{
		On,
		Off,
		Disabled
	}

	public const float Width = 300f;

	public const float Height = 40f;

	[SerializeField]
	private GameObject Obj_recommend;

	[SerializeField]
	private Texture[] _tex_list;

	private Ngui_Lib ngui;

	private ButtonSelect.State state;

	private GameObject Obj_Base_Plane;

	private UILabel Obj_Label;

	private GameObject Obj_Mark_Left;

	private GameObject Obj_Mark_Right;

	private float RightMark_Offset;

	private float LeftMark_Scale = 1f;

	private Vector3 RightMark_BasePos;

	private Menu_SceneManager.MainMenuBtnType Button_Type;

	private float Plane_alpha;

	private bool flg_InitFade;

	private void Awake()
	{
		int language = (int)SaveData.GetLanguage();
		this.ngui = Menu_ResourceManager.Get_Ngui();
		this.Obj_Base_Plane = base.transform.Find("BasePlane").gameObject;
		Ngui_Lib.AddBoxCollider(this.Obj_Base_Plane, 0f);
		this.Obj_Label = this.Obj_Base_Plane.transform.Find("Label").gameObject.GetComponent<UILabel>();
		this.Obj_Mark_Left = this.Obj_Base_Plane.transform.Find("Mark_Left").gameObject;
		this.Obj_Mark_Right = this.Obj_Base_Plane.transform.Find("Mark_Right").gameObject;
		// The right mark's starting position is cached so the animated offset is always added to a
		// fixed origin instead of piling up frame after frame.
		this.RightMark_BasePos = this.Obj_Mark_Right.transform.localPosition;
		if (this.Obj_recommend != null)
		{
			this.Obj_recommend.SetActive(false);
			UITexture component = this.Obj_recommend.GetComponent<UITexture>();
			// _tex_list needs an entry for every language index SaveData can return; a shorter
			// array throws here.
			component.mainTexture = this._tex_list[(int)SaveData.GetLanguage()];
			Vector3 localPosition = new Vector3(0f, 0f, 0f);
			// Language 0 gets a 64-wide badge at x 148; every other language gets a 128-wide badge
			// at x 180.
			if (language != 0)
			{
				localPosition.x = 180f;
				component.width = 128;
			}
			else
			{
				localPosition.x = 148f;
				component.width = 64;
			}
			this.Obj_recommend.transform.localPosition = localPosition;
		}
	}

	private void Start()
	{
		this.InitFade();
	}

	public void Set_Label(string text, Menu_SceneManager.MainMenuBtnType button_type = Menu_SceneManager.MainMenuBtnType.Invalid)
	{
		this.Obj_Label.text = text;
		this.Button_Type = button_type;
	}

	public void Set_Recommend(bool flg)
	{
		if (this.Obj_recommend != null)
		{
			this.Obj_recommend.SetActive(flg);
		}
	}

	public void Set_Active(ButtonSelect.State st)
	{
		this.state = st;
		switch (this.state)
		{
		case ButtonSelect.State.On:
			this.Obj_Mark_Left.SetActive(true);
			if (this.Button_Type == Menu_SceneManager.MainMenuBtnType.BTN_TYPE_NEXT)
			{
				this.Obj_Mark_Right.SetActive(true);
			}
			else
			{
				this.Obj_Mark_Right.SetActive(false);
			}
			this.ngui.changeTexture(this.Obj_Base_Plane, "button_01_active");
			Ngui_Lib.change_color(this.Obj_Base_Plane, Color.white);
			this.Obj_Label.color = Color.white;
			// These values seed Update_Animation: the left mark starts at scale 3 and the right
			// mark 10 units out from its cached position.
			this.LeftMark_Scale = 2f;
			this.RightMark_Offset = 10f;
			break;
		case ButtonSelect.State.Off:
			this.Obj_Mark_Left.SetActive(false);
			this.Obj_Mark_Right.SetActive(false);
			this.ngui.changeTexture(this.Obj_Base_Plane, "button_01_off");
			Ngui_Lib.change_color(this.Obj_Base_Plane, Color.white);
			this.Obj_Label.color = Color.white;
			this.LeftMark_Scale = 0f;
			this.RightMark_Offset = 0f;
			break;
		case ButtonSelect.State.Disabled:
			this.Obj_Mark_Left.SetActive(false);
			this.Obj_Mark_Right.SetActive(false);
			this.ngui.changeTexture(this.Obj_Base_Plane, "button_01_none_lightoff");
			Ngui_Lib.change_color(this.Obj_Base_Plane, Color.white);
			this.Obj_Label.color = Color.white;
			this.LeftMark_Scale = 0f;
			this.RightMark_Offset = 0f;
			break;
		}
	}

	public void DeleteElement()
	{
		// Destroy(this) at the end removes only this component, not the root GameObject.
		GameObject gameObject = base.transform.Find("BasePlane/Label").gameObject;
		UnityEngine.Object.Destroy(gameObject);
		UnityEngine.Object.Destroy(this.Obj_Base_Plane);
		UnityEngine.Object.Destroy(this.Obj_Mark_Left);
		UnityEngine.Object.Destroy(this.Obj_Mark_Right);
		UnityEngine.Object.Destroy(this);
	}

	private void Update_Animation()
	{
		if (this.state == ButtonSelect.State.On)
		{
			// The scale decays toward 1 because LeftMark_Scale shrinks by 0.8 each frame: 3, 2.6,
			// 2.28 and so on. Off and Disabled set it to 0, so re-entering On restarts the pop.
			float num = 1f + this.LeftMark_Scale;
			Vector3 localScale = new Vector3(num, num, num);
			this.Obj_Mark_Left.transform.localScale = localScale;
			this.LeftMark_Scale *= 0.8f;
			if (this.Button_Type == Menu_SceneManager.MainMenuBtnType.BTN_TYPE_NEXT)
			{
				Vector3 localPosition = this.RightMark_BasePos;
				localPosition.x += this.RightMark_Offset;
				this.Obj_Mark_Right.transform.localPosition = localPosition;
				this.RightMark_Offset *= 0.75f;
				// The offset goes 10, 7.5, 5.625 and so on, and drops below 0.1 after about 17
				// frames. Resetting it to 10 makes the right mark slide in a repeating loop.
				if (this.RightMark_Offset < 0.1f)
				{
					this.RightMark_Offset = 10f;
				}
			}
		}
	}

	private void InitFade()
	{
		if (!this.flg_InitFade)
		{
			// Alpha rises by 0.075 per call and passes 1 on the 14th call (1.05), where it is
			// clamped. Start and the first Update both step it, so the first frame advances twice.
			this.Plane_alpha += 0.075f;
			if (this.Plane_alpha > 1f)
			{
				this.Plane_alpha = 1f;
				this.flg_InitFade = true;
			}
			Ngui_Lib.change_color_alpha(this.Obj_Base_Plane, this.Plane_alpha);
		}
	}

	public bool IsHitMousePointer()
	{
		if (!Menu_MouseInput.Check_HitObject())
		{
			return false;
		}
		// This is true only when the object under the pointer is the base plane itself, which
		// carries the collider added in Awake. A hit on a child does not count.
		if (this.Obj_Base_Plane == Menu_MouseInput.GetHiTObject())
		{
			return true;
		}
		return false;
	}

	public void ActiveCollider(bool flg)
	{
		Ngui_Lib.ChangeWidgetCollider(this.Obj_Base_Plane, flg);
	}

	public void SetDepth(int Depth)
	{
		this.Obj_Base_Plane.GetComponent<UIWidget>().depth = Depth;
		// The label and marks sit one depth above the plane so they draw on top of it.
		this.Obj_Label.GetComponent<UIWidget>().depth = Depth + 1;
		this.Obj_Mark_Left.GetComponent<UIWidget>().depth = Depth + 1;
		this.Obj_Mark_Right.GetComponent<UIWidget>().depth = Depth + 1;
	}

	private void Update()
	{
		this.InitFade();
		this.Update_Animation();
	}
}
