// Stand-in for Steamworks.NET (namespace Steamworks): the id and handle types that the game passes around
// (CSteamID, CGameID, AppId_t, PublishedFileId_t, UGCQueryHandle_t, UGCUpdateHandle_t, SteamAPICall_t).
// A SteamID packs account id (bits 0-31), instance (32-51), account type (52-55) and universe (56-63).
namespace Steamworks
{
	/// <summary>
	/// Steam ids and handles kept as single numbers, each compared by its one field. CSteamID packs
	/// and reads its parts with shifts and masks, and Make always sets the public universe. Account
	/// type and universe are plain ints here, not the EAccountType and EUniverse enums of
	/// Steamworks.NET.
	/// </summary>
	public struct CSteamID : System.IEquatable<CSteamID>
	{
		public static readonly CSteamID Nil = new CSteamID(0);

		public const uint LobbyInstanceFlag = 0x20000;
		public const int AccountTypeIndividual = 1;
		public const int AccountTypeAnonGameServer = 4;
		public const int AccountTypeChat = 8;
		public const int UniversePublic = 1;

		public ulong m_SteamID;

		public CSteamID(ulong ulSteamID)
		{
			m_SteamID = ulSteamID;
		}

		public static CSteamID Make(uint accountID, uint instance, int accountType)
		{
			return new CSteamID(((ulong)UniversePublic << 56) | ((ulong)accountType << 52) | ((ulong)instance << 32) | accountID);
		}

		public uint GetAccountID() { return (uint)(m_SteamID & 0xFFFFFFFFul); }
		public uint GetUnAccountInstance() { return (uint)((m_SteamID >> 32) & 0xFFFFFul); }
		public int GetEAccountType() { return (int)((m_SteamID >> 52) & 0xFul); }
		public int GetEUniverse() { return (int)((m_SteamID >> 56) & 0xFFul); }

		public bool IsValid()
		{
			int type = GetEAccountType();
			int universe = GetEUniverse();
			// Here an account id of 0 fails for every account type, and the instance is never
			// checked. Steamworks.NET rejects id 0 only for individual, clan and game-server ids,
			// and it also checks the instance of individual and clan ids.
			return type > 0 && type < 11 && universe > 0 && universe < 5 && GetAccountID() != 0;
		}

		public bool IsLobby()
		{
			return GetEAccountType() == AccountTypeChat && (GetUnAccountInstance() & LobbyInstanceFlag) != 0;
		}

		public override string ToString() { return m_SteamID.ToString(); }
		public override bool Equals(object other) { return other is CSteamID && this == (CSteamID)other; }
		public bool Equals(CSteamID other) { return m_SteamID == other.m_SteamID; }
		public override int GetHashCode() { return m_SteamID.GetHashCode(); }
		public static bool operator ==(CSteamID x, CSteamID y) { return x.m_SteamID == y.m_SteamID; }
		public static bool operator !=(CSteamID x, CSteamID y) { return !(x == y); }
		public static explicit operator CSteamID(ulong value) { return new CSteamID(value); }
		public static explicit operator ulong(CSteamID that) { return that.m_SteamID; }
	}

	public struct CGameID
	{
		public ulong m_GameID;

		// A plain application's game id is its AppID (type bits 0).
		public CGameID(AppId_t nAppID)
		{
			m_GameID = nAppID.m_AppId;
		}

		public override string ToString() { return m_GameID.ToString(); }
		public static explicit operator ulong(CGameID that) { return that.m_GameID; }
	}

	public struct AppId_t : System.IEquatable<AppId_t>
	{
		public uint m_AppId;

		public AppId_t(uint value) { m_AppId = value; }

		public override string ToString() { return m_AppId.ToString(); }
		public override bool Equals(object other) { return other is AppId_t && this == (AppId_t)other; }
		public bool Equals(AppId_t other) { return m_AppId == other.m_AppId; }
		public override int GetHashCode() { return m_AppId.GetHashCode(); }
		public static bool operator ==(AppId_t x, AppId_t y) { return x.m_AppId == y.m_AppId; }
		public static bool operator !=(AppId_t x, AppId_t y) { return !(x == y); }
		public static explicit operator AppId_t(uint value) { return new AppId_t(value); }
		public static explicit operator uint(AppId_t that) { return that.m_AppId; }
	}

	public struct PublishedFileId_t : System.IEquatable<PublishedFileId_t>
	{
		public ulong m_PublishedFileId;

		public PublishedFileId_t(ulong value) { m_PublishedFileId = value; }

		public override string ToString() { return m_PublishedFileId.ToString(); }
		public override bool Equals(object other) { return other is PublishedFileId_t && this == (PublishedFileId_t)other; }
		public bool Equals(PublishedFileId_t other) { return m_PublishedFileId == other.m_PublishedFileId; }
		public override int GetHashCode() { return m_PublishedFileId.GetHashCode(); }
		public static bool operator ==(PublishedFileId_t x, PublishedFileId_t y) { return x.m_PublishedFileId == y.m_PublishedFileId; }
		public static bool operator !=(PublishedFileId_t x, PublishedFileId_t y) { return !(x == y); }
		public static explicit operator PublishedFileId_t(ulong value) { return new PublishedFileId_t(value); }
		public static explicit operator ulong(PublishedFileId_t that) { return that.m_PublishedFileId; }
	}

	/// <summary>
	/// This handle and the two below don't override ToString, so it gives the type name; in
	/// Steamworks.NET it gives the number.
	/// </summary>
	public struct UGCQueryHandle_t : System.IEquatable<UGCQueryHandle_t>
	{
		public static readonly UGCQueryHandle_t Invalid = new UGCQueryHandle_t(0xffffffffffffffff);

		public ulong m_UGCQueryHandle;

		public UGCQueryHandle_t(ulong value) { m_UGCQueryHandle = value; }

		public override bool Equals(object other) { return other is UGCQueryHandle_t && this == (UGCQueryHandle_t)other; }
		public bool Equals(UGCQueryHandle_t other) { return m_UGCQueryHandle == other.m_UGCQueryHandle; }
		public override int GetHashCode() { return m_UGCQueryHandle.GetHashCode(); }
		public static bool operator ==(UGCQueryHandle_t x, UGCQueryHandle_t y) { return x.m_UGCQueryHandle == y.m_UGCQueryHandle; }
		public static bool operator !=(UGCQueryHandle_t x, UGCQueryHandle_t y) { return !(x == y); }
	}

	public struct UGCUpdateHandle_t : System.IEquatable<UGCUpdateHandle_t>
	{
		public static readonly UGCUpdateHandle_t Invalid = new UGCUpdateHandle_t(0xffffffffffffffff);

		public ulong m_UGCUpdateHandle;

		public UGCUpdateHandle_t(ulong value) { m_UGCUpdateHandle = value; }

		public override bool Equals(object other) { return other is UGCUpdateHandle_t && this == (UGCUpdateHandle_t)other; }
		public bool Equals(UGCUpdateHandle_t other) { return m_UGCUpdateHandle == other.m_UGCUpdateHandle; }
		public override int GetHashCode() { return m_UGCUpdateHandle.GetHashCode(); }
		public static bool operator ==(UGCUpdateHandle_t x, UGCUpdateHandle_t y) { return x.m_UGCUpdateHandle == y.m_UGCUpdateHandle; }
		public static bool operator !=(UGCUpdateHandle_t x, UGCUpdateHandle_t y) { return !(x == y); }
	}

	public struct SteamAPICall_t : System.IEquatable<SteamAPICall_t>
	{
		public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0x0);

		public ulong m_SteamAPICall;

		public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }

		public override bool Equals(object other) { return other is SteamAPICall_t && this == (SteamAPICall_t)other; }
		public bool Equals(SteamAPICall_t other) { return m_SteamAPICall == other.m_SteamAPICall; }
		public override int GetHashCode() { return m_SteamAPICall.GetHashCode(); }
		public static bool operator ==(SteamAPICall_t x, SteamAPICall_t y) { return x.m_SteamAPICall == y.m_SteamAPICall; }
		public static bool operator !=(SteamAPICall_t x, SteamAPICall_t y) { return !(x == y); }
	}
}
