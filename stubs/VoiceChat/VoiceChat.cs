// Stand-in for the voice chat library (a microphone and speaker device): the recorder records
// nothing, the network proxy keeps the packets it is handed, the packet holds its fields.
using System.Collections.Generic;
using UnityEngine;

// sent as its number, 4
public enum VoiceChatCompression : byte { Speex = 4 }

public class VoiceChatPacket {
	public VoiceChatCompression Compression;
	public int Length;
	public byte[] Data;
	public string NetworkId;
	public int SampleSize;
	public int Frequency;
}

public class VoiceChatRecorder : MonoBehaviour {
	static VoiceChatRecorder instance;
	public static VoiceChatRecorder Instance {
		get {
			if (instance == null) instance = new GameObject("VoiceChatRecorder").AddComponent<VoiceChatRecorder>();
			return instance;
		}
	}
	// the game's own addition: the push-to-talk button is held
	public bool voiceButtonIsDown;
}

public class VoiceChatNetworkProxy : MonoBehaviour {
	public readonly List<VoiceChatPacket> received = new List<VoiceChatPacket>();
	public void OnNewSampleReceived(VoiceChatPacket packet) { received.Add(packet); }
}
