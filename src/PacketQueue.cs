using System;
using System.Collections.Generic;

/// <summary>
/// Received P2P packets waiting for the main thread: SteamGameClient's receive thread enqueues a
/// copy of each packet, Network dequeues them one at a time in arrival order.
/// </summary>
public class PacketQueue
{
	private Queue<byte[]> m_Queue = new Queue<byte[]>();
	private object m_Lock = new object();

	/// <summary>
	/// Stores a copy of the first size bytes of data; returns the size stored.
	/// </summary>
	public int Enqueue(byte[] data, int size)
	{
		if (data == null || size <= 0)
		{
			return 0;
		}
		size = Math.Min(size, data.Length);
		byte[] packet = new byte[size];
		Buffer.BlockCopy(data, 0, packet, 0, size);
		lock (m_Lock)
		{
			m_Queue.Enqueue(packet);
		}
		return size;
	}

	/// <summary>
	/// Takes the oldest packet into a new buffer of its length (at most size bytes) and returns
	/// that length, or 0 when nothing is waiting.
	/// </summary>
	public int Dequeue(ref byte[] buffer, int size)
	{
		byte[] packet;
		lock (m_Lock)
		{
			if (m_Queue.Count == 0)
			{
				return 0;
			}
			packet = m_Queue.Dequeue();
		}
		int length = Math.Min(size, packet.Length);
		buffer = new byte[length];
		Buffer.BlockCopy(packet, 0, buffer, 0, length);
		return length;
	}
}
