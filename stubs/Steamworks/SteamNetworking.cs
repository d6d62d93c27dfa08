// Stand-in for Steamworks.NET's SteamNetworking (peer-to-peer packets) and the game-server side the host's
// room server uses (SteamGameServer, SteamGameServerNetworking). Packets are queued in memory for their target
// SteamID in this process, per channel, and read from the reader's own queue; reliable and unreliable sends
// both arrive. There is no network: a target outside this process never receives anything.
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamP2P
	{
		public class Packet
		{
			public CSteamID Sender;
			public int Channel;
			public byte[] Data;
		}

		public static readonly Dictionary<CSteamID, List<Packet>> Queues = new Dictionary<CSteamID, List<Packet>>();

		public static bool Send(CSteamID from, CSteamID to, byte[] data, uint size, int channel)
		{
			if (!from.IsValid() || !to.IsValid() || data == null || size > data.Length)
			{
				return false;
			}
			Packet packet = new Packet();
			packet.Sender = from;
			packet.Channel = channel;
			packet.Data = new byte[size];
			Buffer.BlockCopy(data, 0, packet.Data, 0, (int)size);
			lock (Queues)
			{
				List<Packet> queue;
				if (!Queues.TryGetValue(to, out queue))
				{
					queue = new List<Packet>();
					Queues[to] = queue;
				}
				queue.Add(packet);
			}
			return true;
		}

		public static Packet Peek(CSteamID reader, int channel, bool remove)
		{
			lock (Queues)
			{
				List<Packet> queue;
				if (!Queues.TryGetValue(reader, out queue))
				{
					return null;
				}
				int index = queue.FindIndex(p => p.Channel == channel);
				if (index < 0)
				{
					return null;
				}
				Packet packet = queue[index];
				if (remove)
				{
					queue.RemoveAt(index);
				}
				return packet;
			}
		}

		public static bool IsAvailable(CSteamID reader, out uint size, int channel)
		{
			Packet packet = Peek(reader, channel, false);
			size = packet == null ? 0 : (uint)packet.Data.Length;
			return packet != null;
		}

		public static bool Read(CSteamID reader, byte[] dest, uint cubDest, out uint size, out CSteamID sender, int channel)
		{
			Packet packet = Peek(reader, channel, true);
			if (packet == null || dest == null)
			{
				size = 0;
				sender = CSteamID.Nil;
				return false;
			}
			Buffer.BlockCopy(packet.Data, 0, dest, 0, (int)Math.Min(Math.Min(cubDest, (uint)dest.Length), (uint)packet.Data.Length));
			size = (uint)packet.Data.Length;
			sender = packet.Sender;
			return true;
		}

		// Closing a session drops what the remote sent that is still unread.
		public static bool Close(CSteamID reader, CSteamID remote)
		{
			lock (Queues)
			{
				List<Packet> queue;
				if (Queues.TryGetValue(reader, out queue))
				{
					queue.RemoveAll(p => p.Sender == remote);
				}
			}
			return true;
		}
	}

	public static class SteamNetworking
	{
		/// <summary>
		/// No session request is raised here and a packet of any size is queued, unlike Steam,
		/// which has the target accept the session first and caps an unreliable packet at 1200
		/// bytes and a reliable one at 1 MB.
		/// </summary>
		public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0)
		{
			return SteamStandIn.Running && SteamP2P.Send(SteamStandIn.LocalUser, steamIDRemote, pubData, cubData, nChannel);
		}

		public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0)
		{
			pcubMsgSize = 0;
			return SteamStandIn.Running && SteamP2P.IsAvailable(SteamStandIn.LocalUser, out pcubMsgSize, nChannel);
		}

		public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0)
		{
			pcubMsgSize = 0;
			psteamIDRemote = CSteamID.Nil;
			return SteamStandIn.Running && SteamP2P.Read(SteamStandIn.LocalUser, pubDest, cubDest, out pcubMsgSize, out psteamIDRemote, nChannel);
		}

		public static bool CloseP2PSessionWithUser(CSteamID steamIDRemote)
		{
			return SteamP2P.Close(SteamStandIn.LocalUser, steamIDRemote);
		}
	}

	// The room host's game server signs on anonymously and gets its own SteamID, to which clients send packets.
	public static class SteamGameServer
	{
		public static CSteamID ServerID = CSteamID.Nil;
		public static uint LastServerAccount;

		/// <summary>
		/// The server gets its SteamID at once here, so BLoggedOn is true right after this call,
		/// unlike Steam, where sign-on finishes later with a SteamServersConnected_t callback.
		/// </summary>
		public static void LogOnAnonymous()
		{
			if (SteamStandIn.Running && !ServerID.IsValid())
			{
				ServerID = CSteamID.Make(++LastServerAccount, 0, CSteamID.AccountTypeAnonGameServer);
			}
		}

		public static void LogOff()
		{
			ServerID = CSteamID.Nil;
		}

		public static bool BLoggedOn()
		{
			return SteamStandIn.Running && ServerID.IsValid();
		}

		public static CSteamID GetSteamID()
		{
			return ServerID;
		}
	}

	public static class SteamGameServerNetworking
	{
		public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0)
		{
			return SteamGameServer.BLoggedOn() && SteamP2P.Send(SteamGameServer.ServerID, steamIDRemote, pubData, cubData, nChannel);
		}

		public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0)
		{
			pcubMsgSize = 0;
			return SteamGameServer.BLoggedOn() && SteamP2P.IsAvailable(SteamGameServer.ServerID, out pcubMsgSize, nChannel);
		}

		public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0)
		{
			pcubMsgSize = 0;
			psteamIDRemote = CSteamID.Nil;
			return SteamGameServer.BLoggedOn() && SteamP2P.Read(SteamGameServer.ServerID, pubDest, cubDest, out pcubMsgSize, out psteamIDRemote, nChannel);
		}

		public static bool CloseP2PSessionWithUser(CSteamID steamIDRemote)
		{
			return SteamP2P.Close(SteamGameServer.ServerID, steamIDRemote);
		}
	}
}
