/*
 * On click, shows the character with this objectID in CharacterCustomizer and highlights it in
 * CharacterList; an objectID of 0 counts as unset.
 */
using UnityEngine;

public class ButtonCharacterObject : MonoBehaviour 
{
	public UILabel label = null;
	public long objectID = 0;
	public ButtonProperties buttonProperties = null;

	void OnClick()
	{
		if(this.objectID != 0)
		{
			CharacterCustomizer.instance.SetCharacter(this.objectID);
			CharacterList.instance.SetSelectedButton(this.objectID);
		}
		else
		{
			Debug.Log("No objectID");
		}
	}

}
