/*
 * Hovering the red control calls the shared color picker's Select with a mask that holds only R.
 * Leaving passes the current Selected mask with just the R bit cleared, so any other selected
 * parameters stay. Deciding and color changes do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PaintTool.Paint
{
	public class Pnt_OperationColorPickerR : Pnt_Operation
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
			Pnt_PaintOperation.GetInst().colorPicker.Select((uint)Pnt_ColorPicker.Parameter.R);
		}

		public override void OnDeselect()
		{
			uint selected = Pnt_PaintOperation.GetInst().colorPicker.Selected;
			Pnt_PaintOperation.GetInst().colorPicker.Select(selected & ~(uint)Pnt_ColorPicker.Parameter.R);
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
