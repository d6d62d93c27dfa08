/*
 * Turns a PacketHeader into bytes and back through the Serializer base. Serialize clears the
 * buffer and writes the packet id as a 4-byte int, and Deserialize reads that int from data loaded
 * beforehand.
 */
using UnityEngine;
using System.Net.Sockets;

public class HeaderSerializer : Serializer
{
	public HeaderSerializer()
		: base()
	{
	}

	//--------------------------------------
	// public methods
	//--------------------------------------
	public bool Serialize( PacketHeader data )
	{
		Clear();
		
		bool success = true;
		success &= base.Serialize( (int)data.PacketId );
		
		if( !success ) return false;
		
		return true;
	}
	
	public bool Deserialize( ref PacketHeader serialized )
	{
		bool success = ( GetDataSize() > 0 ? true : false );
		if( !success ) return false;

		int value = 0;
		success &= base.Deserialize( ref value );
		
		serialized.PacketId = (ePacketId)value;

		return success;
	}
}
