using System.Runtime.InteropServices;
using UnityEngine;
using System.Net.Sockets;

/// <summary>
/// Light weight packet header implementation.
/// </summary>
public class Header
{
	public Header( ePacketId packetId )
	{
		m_Header.PacketId = packetId;
	}
	
	/// <summary>
	/// Get the packet id.
	/// </summary>
	/// <returns>The packet id.</returns>
	public ePacketId GetPacketId()
	{
		return m_Header.PacketId;
	}
	
	/// <summary>
	/// Get the serialized packet header.
	/// </summary>
	/// <returns>The data.</returns>
	public byte[] GetData()
	{
		// Serializes the packet id as a 4-byte big-endian int; returns null if that fails.
		HeaderSerializer headerParser = new HeaderSerializer();
		byte[] data = null;
		
		if( headerParser.Serialize( m_Header ) )
		{
			data = headerParser.GetSerializedData();
		}
		
		return data;
	}
	
	/// <summary>
	/// Gets the size of the data.
	/// </summary>
	public int GetSize()
	{
		// Computed from the PacketHeader type by marshalling, not from the bytes GetData returns.
		return Marshal.SizeOf( typeof( PacketHeader ) );
	}

	private PacketHeader m_Header;
}
