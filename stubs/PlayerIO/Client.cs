// Stand-in for the PlayerIO client API (PlayerIO, QuickConnect, Client, Multiplayer, Connection,
// RoomInfo, ServerEndpoint): sign-in against GameServer's kept users, rooms listed, created and
// joined there, and messages sent recorded; messages from the server arrive when the host sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PlayerIOClient {
	public static class PlayerIO {
		public static readonly QuickConnect QuickConnect = new QuickConnect();
		public static void UnityInit(MonoBehaviour passedBehaviour) { GameServer.Dispatch(passedBehaviour); }
		public static void Connect(string gameId, string connectionId, string userId, string auth, string partnerId, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback) {
			// Any gameId, userId and auth are accepted and errorCallback is never called; PlayerIO
			// checks them and can refuse the connection.
			GameServer.Later(() => successCallback(new Client(userId)));
		}
	}

	public class QuickConnect {
		public void SimpleConnect(string gameId, string usernameOrEmail, string password, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback) {
			GameServer.User user = GameServer.users.Values.FirstOrDefault(u => string.Equals(u.username, usernameOrEmail, StringComparison.OrdinalIgnoreCase) || (!string.IsNullOrEmpty(u.email) && string.Equals(u.email, usernameOrEmail, StringComparison.OrdinalIgnoreCase)));
			if (user == null) GameServer.Later(() => errorCallback(new PlayerIOError(ErrorCode.UnknownUser, "Unknown user: " + usernameOrEmail)));
			else if (user.password != password) GameServer.Later(() => errorCallback(new PlayerIOError(ErrorCode.InvalidPassword, "Invalid password")));
			else GameServer.Later(() => successCallback(new Client("simple" + user.username)));
		}
		public void SimpleRegister(string gameId, string username, string password, string email, string captchaKey, string captchaValue, Dictionary<string, string> extraData, string partnerId, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIORegistrationError> errorCallback) {
			string usernameError = string.IsNullOrEmpty(username) ? "Username is required" : GameServer.users.ContainsKey(username) ? "Username already taken" : null;
			string passwordError = string.IsNullOrEmpty(password) ? "Password is required" : null;
			if (usernameError != null || passwordError != null) {
				GameServer.Later(() => errorCallback(new PlayerIORegistrationError(usernameError ?? passwordError)));
				return;
			}
			GameServer.users[username] = new GameServer.User { username = username, password = password, email = email };
			GameServer.Later(() => successCallback(new Client("simple" + username)));
		}
		public void SimpleRecoverPassword(string gameId, string usernameOrEmail, Callback successCallback, Callback<PlayerIOError> errorCallback) {
			bool known = GameServer.users.Values.Any(u => string.Equals(u.username, usernameOrEmail, StringComparison.OrdinalIgnoreCase) || (!string.IsNullOrEmpty(u.email) && string.Equals(u.email, usernameOrEmail, StringComparison.OrdinalIgnoreCase)));
			// No recovery mail is sent; a known name or email just succeeds.
			if (known) GameServer.Later(() => successCallback());
			else GameServer.Later(() => errorCallback(new PlayerIOError(ErrorCode.UnknownUser, "Unknown user: " + usernameOrEmail)));
		}
		// Kongregate's sign-in is a web portal's, not here
		public void KongregateConnect(string gameId, string userId, string gameAuthToken, string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback) {
			GameServer.Later(() => errorCallback(new PlayerIOError(ErrorCode.AccessDenied, "Kongregate sign-in is not available")));
		}
	}

	public class Client {
		public string ConnectUserId { get; private set; }
		public Multiplayer Multiplayer { get; private set; }
		public BigDB BigDB { get; private set; }
		internal Client(string connectUserId) {
			ConnectUserId = connectUserId;
			Multiplayer = new Multiplayer(this);
			BigDB = new BigDB(this);
		}
	}

	public class ServerEndpoint {
		public string Address;
		public int Port;
		public ServerEndpoint(string address, int port) { Address = address; Port = port; }
	}

	public class RoomInfo {
		public string Id { get; internal set; }
		public string RoomType { get; internal set; }
		public int OnlineUsers { get; internal set; }
		public Dictionary<string, string> RoomData { get; internal set; }
	}

	public class Multiplayer {
		readonly Client client;
		public ServerEndpoint DevelopmentServer { get; set; }
		internal Multiplayer(Client passedClient) { client = passedClient; }

		public void ListRooms(string roomType, Dictionary<string, string> searchCriteria, int resultLimit, int resultOffset, Callback<RoomInfo[]> successCallback, Callback<PlayerIOError> errorCallback) {
			RoomInfo[] found = GameServer.rooms.Where(r => r.roomType == roomType && (searchCriteria == null || searchCriteria.All(c => r.data.TryGetValue(c.Key, out string v) && v == c.Value)))
				.Skip(resultOffset).Take(resultLimit > 0 ? resultLimit : int.MaxValue)
				.Select(r => new RoomInfo { Id = r.id, RoomType = r.roomType, OnlineUsers = r.connections.Count, RoomData = new Dictionary<string, string>(r.data) }).ToArray();
			GameServer.Later(() => successCallback(found));
		}
		public void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData, Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback) {
			// A null roomId finds or makes a room whose id is null, whereas PlayerIO gives a new
			// room a generated id; visible and joinData are ignored.
			GameServer.Room room = GameServer.rooms.FirstOrDefault(r => r.id == roomId && r.roomType == roomType) ?? GameServer.AddRoom(roomType, roomId, roomData ?? new Dictionary<string, string>());
			Connection connection = new Connection(room, client);
			room.connections.Add(connection);
			GameServer.Later(() => successCallback(connection));
		}
	}

	public class Connection {
		public readonly GameServer.Room room;
		public readonly Client client;
		public event MessageReceivedEventHandler OnMessage;
		public bool Connected { get; private set; } = true;
		internal Connection(GameServer.Room passedRoom, Client passedClient) {
			room = passedRoom;
			client = passedClient;
		}

		public void Send(string type, params object[] parameters) { Send(new Message(type, parameters)); }
		public void Send(Message message) {
			if (!Connected) return;
			GameServer.sent.Add(room.roomType + " " + room.id + ": " + message);
		}
		public void Disconnect() {
			if (!Connected) return;
			Connected = false;
			room.connections.Remove(this);
		}
		// the server's side: a message reaches the game's handlers
		public void Receive(Message message) {
			if (Connected) OnMessage?.Invoke(this, message);
		}
	}
}
