using UnityEngine;

/// <summary>
/// One chat or kill-feed line.
/// </summary>
public class ChatEntry {
	public enum EntryTypes {
		None,
		MyKill,
		MyDeath,
		AllyKill,
		EnemyKill
	}

	public string text = string.Empty;
	public bool mine = false;
	public EntryTypes entryType = EntryTypes.None;
}
