/*
 * Writes the given string into the TextMesh on the child named NameTag.
 */
using UnityEngine;

public class NameTagText : MonoBehaviour {

	void SetNameTagText(string passedText)
	{
		transform.Find("NameTag").GetComponent<TextMesh>().text = passedText;
	}
}
