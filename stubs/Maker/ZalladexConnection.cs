// Stand-in for the maker's ZalladexConnection library: the game's TCP session (no key is kept: nothing reads it) and the multiplayer room check, on the stand-in server.
using System;
using SimpleJSON;
using UnityEngine;
using ZallaDexLogin;

namespace ZalladexConnection
{
	public class TcpNetwork
	{
		public static TcpNetwork instance = new TcpNetwork();

		public void setkey() { }
	}

	public class MultiplayerNetwork
	{
		public static MultiplayerNetwork instance = new MultiplayerNetwork();

		/// <summary>Answers next frame {"action": 1, "room": id} when the signed-in player has an unfinished room in the world, else {"action": 0}.</summary>
		public void CheckForUnfinishedRoom(Action<JSONClass> callback)
		{
			Player.Later(() => {
				string pid = GameServer.playerInfo.pid;
				Room room = GameServer.world.rooms.Find(r => !r.finished && pid.Length > 0 && r.pid == pid);
				JSONClass response = new JSONClass();
				response["action"].AsInt = room != null ? 1 : 0;
				if(room != null) response["room"] = room.id;
				if(callback != null) callback(response);
			});
		}
	}
}
