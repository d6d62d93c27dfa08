/*
 * Packs primitive values into a growable memory stream and reads them back, keeping one offset
 * shared by writing and reading. The constructor detects the host byte order; on a little-endian
 * host WriteBuffer reverses each value's bytes so the stream holds them most-significant first,
 * and ReadBuffer reverses them back. Subclasses call the protected Serialize and Deserialize
 * overloads, and reads must follow the same order and types as the writes. A buffer to be read is
 * loaded with SetDeserializedData, which resets the offset to the start.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Net.Sockets;

public class Serializer
{
	//--------------------------------------
	// public types
	//--------------------------------------
	public enum eEndianness
	{
		BigEndian,
		LittleEndian
	}
	
	//--------------------------------------
	// constructor
	//--------------------------------------
	public Serializer()
	{
		m_Buffer = new MemoryStream();
		
		// Storing 1 and checking the first byte of its BitConverter form gives the host order: 01
		// 00 00 00 on a little-endian host, 00 00 00 01 on a big-endian one.
		int value = 0x00000001;
		byte[] bytes = BitConverter.GetBytes( value );
		
		m_Endianness = ( (bytes[ 0 ] == 1) ? eEndianness.LittleEndian : eEndianness.BigEndian );
	}
	
	//--------------------------------------
	// public methods
	//--------------------------------------
	public byte[] GetSerializedData()
	{
		return m_Buffer.ToArray();
	}

	public void Clear()
	{
		// Zeroes the whole backing array, not just the used length, then resets position, length
		// and the shared offset so the next write or read starts at byte 0.
		Array.Clear( m_Buffer.GetBuffer(), 0, m_Buffer.GetBuffer().Length );
		m_Buffer.Position = 0;
		m_Buffer.SetLength( 0 );
		
		m_Offset = 0;
	}

	/// <summary>
	/// Copies data into the emptied stream; Write moves the stream position but not m_Offset, which
	/// stays 0 so reads begin at the first byte. A null array throws inside the try and yields
	/// false.
	/// </summary>
	public bool SetDeserializedData( byte[] data )
	{
		Clear();

		try
		{
			m_Buffer.Write( data, 0, data.Length );
		}
		catch
		{
			return false;
		}

		return true;
	}

	//--------------------------------------
	// protected methods
	//--------------------------------------
	protected bool Serialize( bool element )
	{
		// BitConverter returns its own array, so the preallocated one is replaced; the byte count
		// written comes from the returned array: 1 for bool, 2 for char and short, 4 for float and
		// int, 8 for double and long.
		byte[] bytes = new byte[1];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}

	protected bool Serialize( char element )
	{
		byte[] bytes = new byte[2];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( float element )
	{
		byte[] bytes = new byte[4];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( double element )
	{
		byte[] bytes = new byte[8];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( short element )
	{
		byte[] bytes = new byte[2];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( ushort element )
	{
		byte[] bytes = new byte[2];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( int element )
	{
		byte[] bytes = new byte[4];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( uint element )
	{
		byte[] bytes = new byte[4];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( long element )
	{
		byte[] bytes = new byte[8];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	protected bool Serialize( ulong element )
	{
		byte[] bytes = new byte[8];
		bytes = BitConverter.GetBytes( element );
		
		return WriteBuffer( bytes, bytes.Length );
	}
	
	/// <summary>
	/// On a little-endian host element is reversed here and again in WriteBuffer, so its first
	/// length bytes reach the stream in their given order and the caller's array ends as it
	/// started.
	/// </summary>
	protected bool Serialize( byte[] element, int length )
    {
		if( m_Endianness == eEndianness.LittleEndian )
			Array.Reverse( element );
		
		return WriteBuffer( element, length );
	}
	
	/// <summary>
	/// Writes exactly length bytes: the UTF-8 form is cut or padded with zero bytes to fit, e.g.
	/// "ab" with length 4 becomes 61 62 00 00. The two reversals on a little-endian host cancel, so
	/// the text is stored front to back.
	/// </summary>
	protected bool Serialize( string element, int length )
	{
        byte[] bytes = new byte[length]; // has to be same length!
        byte[] serializedData = Encoding.UTF8.GetBytes(element);
		int actualLength = Math.Min(serializedData.Length, bytes.Length);
		Buffer.BlockCopy(serializedData, 0, bytes, 0, actualLength);
		
		if( m_Endianness == eEndianness.LittleEndian )
			Array.Reverse( bytes );
		
		return WriteBuffer( bytes, bytes.Length );
	}

	protected bool Deserialize( ref bool element )
	{
		int bufferLength = 1;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToBoolean( bytes, 0 );

			return true;
		}
		
		return false;
	}

	protected bool Deserialize( ref char element )
	{
		int bufferLength = 2;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToChar( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref float element )
	{
		int bufferLength = 4;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToSingle( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref double element )
	{
		int bufferLength = 8;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToDouble( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref short element )
	{
		int bufferLength = 2;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToInt16( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref ushort element )
	{
		int bufferLength = 2;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToUInt16( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref int element )
	{
		int bufferLength = 4;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToInt32( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref uint element )
	{
		int bufferLength = 4;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToUInt32( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref long element )
	{
		int bufferLength = 8;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToInt64( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref ulong element )
	{
		int bufferLength = 8;
		byte[] bytes = new byte[bufferLength];

		bool success = ReadBuffer( ref bytes, bytes.Length );
		if( success )
		{
			element = BitConverter.ToUInt64( bytes, 0 );

			return true;
		}
		
		return false;
	}
	
	protected bool Deserialize( ref byte[] element, int length )
    {
        // ReadBuffer already reversed the array on a little-endian host after a successful read,
        // so this second reversal restores the order found in the stream; it runs before success
        // is checked.
        bool success = ReadBuffer( ref element, length );

		if( m_Endianness == eEndianness.LittleEndian )
			Array.Reverse( element );
		
		if( success )
			return true;
		
		return false;
	}
	
	protected bool Deserialize( ref string element, int length )
    {
        byte[] bytes = new byte[length];
        bool success = ReadBuffer(ref bytes, bytes.Length);

		if( success )
		{
			if( m_Endianness == eEndianness.LittleEndian )
				Array.Reverse( bytes );
			string raw = Encoding.UTF8.GetString(bytes);
			// Trimming zero characters drops the padding added by Serialize(string, length), so
			// "ab" written with length 4 reads back as "ab".
			element = raw.Trim('\0');
			return true;
		}

		return false;
	}
	
	//--------------------------------------
	// buffer methods
	//--------------------------------------
	protected bool ReadBuffer( ref byte[] data, int size )
	{
		try
		{
			// read from the buffer
			m_Buffer.Position = m_Offset;
			// A short read, such as asking for 4 bytes when 2 remain, returns false and leaves
			// m_Offset where it was.
			if( m_Buffer.Read( data, 0, size ) < size )
				return false;
			
			// update offset
			m_Offset += size;
		}
		catch
		{
			return false;
		}

		// Together with the write-side reversal this turns the stored most-significant-first bytes
		// back into host order for BitConverter.
		if( m_Endianness == eEndianness.LittleEndian )
		{
			System.Array.Reverse( data );
		}
		
		return true;
	}
	
	protected bool WriteBuffer( byte[] data, int size )
	{
		// Reverses the caller's array in place before writing, so on a little-endian host int 1 is
		// stored as 00 00 00 01.
		if( m_Endianness == eEndianness.LittleEndian )
		{
			System.Array.Reverse( data );
		}
		
		try
		{
			// write to buffer
			m_Buffer.Position = m_Offset;
			m_Buffer.Write( data, 0, size );
			
			// set offset
			m_Offset += size;
		}
		catch
		{
			return false;
		}
		
		return true;
	}
	
	public eEndianness GeteEndianness()
	{
		return m_Endianness;
	}
	
	public long GetDataSize()
	{
		// Total bytes in the stream, not bytes left to read; HeaderSerializer.Deserialize uses it
		// only to reject an empty buffer.
		return m_Buffer.Length;
	}

	private MemoryStream	m_Buffer;
	/// <summary>
	/// One cursor for both ReadBuffer and WriteBuffer; Clear and SetDeserializedData reset it to 0.
	/// </summary>
	private int 			m_Offset;

	private eEndianness	m_Endianness;
}
