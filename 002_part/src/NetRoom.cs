/*
 * Pairs a Player.IO connection with its room kind, Game by default, and a list of messages for
 * that room.
 */
using System.Collections.Generic;
using PlayerIOClient;

public class NetRoomType
{
	public const int Game = 0;
	public const int Voice = 1;
	public const int Info = 2;
}

public class NetRoom
{
	public Connection connection;
	public int netRoomType = NetRoomType.Game;
	
	public List<Message> msgList = new List<Message>();
}
