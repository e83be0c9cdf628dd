/*
 * On click, selects the builder map object with this button's objectID. It checks mapObjects
 * first, and the selectedObjectID setter repeats that check and also requires a live GameObject.
 */
using UnityEngine;

public class ButtonListObject : MonoBehaviour 
{
	public UILabel label = null;
	public long objectID = 0;
	public ButtonProperties buttonProperties = null;

	void OnClick()
	{
		if(BuilderManager.instance != null)
		{
			if(this.objectID != 0)
			{
				if(BuilderActions.instance.mapObjects.ContainsKey(this.objectID))
				{
	    	    	BuilderManager.instance.selectedObjectID = this.objectID;
				}
				else
				{
					Debug.Log("mapObjects does not contain "+this.objectID);
				}
			}
			else
			{
				Debug.Log("No objectID");
			}
		}
		else
		{
			Debug.Log("No EditorManager");
		}
	}

}
