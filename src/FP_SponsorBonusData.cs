/// <summary>
/// Describes one sponsor bonus as an id, a bonus type, a type-specific id and a value. Rows are
/// looked up by FP_SponsorBonusDataTable and are referenced by FP_SponsorData.BonusID.
/// </summary>
public class FP_SponsorBonusData {
	private int _id;
	private eType _type;
	private int _type_id;
	private int _val;

	public FP_SponsorBonusData( int id, int type, int type_id, int val ) {
		_id = id;
		// The int is cast without a range check: 0 to 4 map to non through accident, and any other
		// number becomes an unnamed eType value.
		_type = (eType)type;
		_type_id = type_id;
		_val = val;
	}

	public enum eType{
		non,
		goods,
		facility,
		training,
		accident,							//怪我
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
	/// タイプID.
	/// </summary>
	public int TypeID {
		get { return _type_id; }
		set { _type_id = value; }
	}

	/// <summary>
	/// 値.
	/// </summary>
	public int Value {
		get { return _val; }
		set { _val = value; }
	}
}
