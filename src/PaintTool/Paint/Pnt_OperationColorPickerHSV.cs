/*
 * Hovering this control calls the shared color picker's Select with H and SV combined into one
 * mask. Leaving clears both bits from the current Selected mask, e.g. H|SV|R becomes R. Deciding
 * and color changes do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
	public class Pnt_OperationColorPickerHSV : Pnt_Operation
	{
		// Use this for initialization
		void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
		}

		public override void OnUpdate()
		{
		}

		public override void OnSelect()
		{
			Pnt_PaintOperation.GetInst().colorPicker.Select((uint)(Pnt_ColorPicker.Parameter.H | Pnt_ColorPicker.Parameter.SV));
		}

		public override void OnDeselect()
		{
			uint selected = Pnt_PaintOperation.GetInst().colorPicker.Selected;
			Pnt_PaintOperation.GetInst().colorPicker.Select(selected & ~(uint)(Pnt_ColorPicker.Parameter.H | Pnt_ColorPicker.Parameter.SV));
		}

		public override void OnDecide()
		{
		}

		public override void OnDecideOther(OperationTypeEnum type)
		{
		}

		public override void OnColorChange(Color color)
		{
		}
	}
}
