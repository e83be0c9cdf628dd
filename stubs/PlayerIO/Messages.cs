// Stand-in for PlayerIO's client messages and errors (PlayerIOClient.Message, PlayerIOError,
// PlayerIORegistrationError, Callback): a message is a type and a list of values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PlayerIOClient {
	public delegate void Callback();
	public delegate void Callback<T>(T value);
	public delegate void MessageReceivedEventHandler(object sender, Message e);

	public class Message {
		readonly List<object> values = new List<object>();
		public string Type { get; private set; }
		public Message(string type, params object[] parameters) {
			Type = type;
			Add(parameters);
		}
		public uint Count { get { return (uint)values.Count; } }
		public void Add(params object[] parameters) { values.AddRange(parameters); }

		// numbers convert between their kinds, and from their text, as the sender's form may differ
		public string GetString(uint index) { return Convert.ToString(values[(int)index], CultureInfo.InvariantCulture); }
		public int GetInt(uint index) { return Convert.ToInt32(values[(int)index], CultureInfo.InvariantCulture); }
		public long GetLong(uint index) { return Convert.ToInt64(values[(int)index], CultureInfo.InvariantCulture); }
		public float GetFloat(uint index) { return Convert.ToSingle(values[(int)index], CultureInfo.InvariantCulture); }
		public bool GetBoolean(uint index) { return Convert.ToBoolean(values[(int)index], CultureInfo.InvariantCulture); }
		/// <summary>
		/// A value that is not a byte array gives an empty array here, where PlayerIO's message
		/// throws on a mistyped value.
		/// </summary>
		public byte[] GetByteArray(uint index) { return values[(int)index] as byte[] ?? new byte[0]; }

		public override string ToString() {
			return Type + string.Concat(values.Select(v => " " + (v is byte[] b ? "bytes[" + b.Length + "]" : Convert.ToString(v, CultureInfo.InvariantCulture))));
		}
	}

	public enum ErrorCode { UnknownUser, InvalidPassword, InvalidRegistrationData, UnknownIndex, AccessDenied }

	public class PlayerIOError : Exception {
		public ErrorCode ErrorCode { get; private set; }
		public PlayerIOError(ErrorCode errorCode, string message) : base(message) { ErrorCode = errorCode; }
		public override string ToString() { return "PlayerIOError[" + ErrorCode + "]: " + Message; }
	}

	public class PlayerIORegistrationError : PlayerIOError {
		public PlayerIORegistrationError(string message) : base(ErrorCode.InvalidRegistrationData, message) { }
	}
}
