/*
 * Holds the editor's selected size and a clipboard of per-part position and scale for one size,
 * plus a flag that is false until the first copy. WrestlerSizeCopy always holds exactly 20
 * entries, defaulting to zero position and scale 1.
 */
using UnityEngine;

public class Wmt_WrestlerSizeContext
{
	private FormSizeEnum size = FormSizeEnum.M;
	private WrestlerSizeCopy copy = new WrestlerSizeCopy();
	private bool copyValid = false;

	public FormSizeEnum Size
	{
		get
		{
			return size;
		}
		set
		{
			size = value;
		}
	}


	public WrestlerSizeCopy Copy
	{
		get
		{
			return copy;
		}
	}

	public bool CopyValid
	{
		get
		{
			return copyValid;
		}
		set
		{
			copyValid = value;
		}
	}

	public class WrestlerSizeCopy
	{
		public Param[] param;
		public FormSizeEnum size;

		public class Param
		{
			public Vector2 pos;
			public float scale;
		}

		public WrestlerSizeCopy()
		{
			param = new Param[20];
			for (int i = 0; i < 20; i++)
			{
				param[i] = new Param();
				param[i].pos = Vector2.zero;
				param[i].scale = 1.0f;
			}
		}

		/// <summary>
		/// Deep copy: new Param objects, so editing the clone leaves the source untouched.
		/// </summary>
		public WrestlerSizeCopy(WrestlerSizeCopy src)
		{
			param = new Param[20];
			for (int i = 0; i < 20; i++)
			{
				param[i] = new Param();
				param[i].pos = src.param[i].pos;
				param[i].scale = src.param[i].scale;
			}
			size = src.size;
		}

		public void Set(FormPartsData[] data, FormSizeEnum sz)
		{
			// Reads the first 20 parts at index (int)sz, so data needs at least 20 elements.
			for (int i = 0; i < 20; i++)
			{
				param[i].pos = data[i].pos[(int)sz];
				param[i].scale = data[i].scale[(int)sz];
			}
			size = sz;
		}
	}
}
