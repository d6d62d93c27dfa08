/// <summary>
/// Holds one discard condition as an id, a condition type and a threshold value that IsDiscard
/// reads.
/// </summary>
public class FP_SponsorDiscardData {
	private int _id;
	private eType _type;
	private int _val;

	public FP_SponsorDiscardData( int id, int type, int val ) {
		_id = id;
		// Any int outside 0 to 3 is kept as an unnamed eType value, which falls through
		// IsDiscard's switch and returns false.
		_type = (eType)type;
		_val = val;
	}

	public enum eType{
		non,
		not_dethmatch,
		wrestler,
		satisfaction,					//満足度
	}

	/// <summary>
	/// ID.
	/// </summary>
	public int ID {
		get { return _id; }
		set { _id = value; }
	}

	/// <summary>
	/// タイプ.
	/// </summary>
	public eType Type {
		get { return _type; }
		set { _type = value; }
	}

	/// <summary>
	/// 値.
	/// </summary>
	public int Value {
		get { return _val; }
		set { _val = value; }
	}
}
