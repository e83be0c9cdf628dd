/*
 * NGUI click handler that makes this button's prefabTypeID the builder's type to add; a value of 0
 * counts as unset and is only logged.
 */
using UnityEngine;

public class ButtonAddObject : MonoBehaviour 
{
	public UILabel label = null;
	public int prefabTypeID = 0;

	void OnClick()
	{
		if(BuilderManager.instance != null)
		{
			if(this.prefabTypeID != 0)
			{
				Debug.Log("set uniqueObjectTypeID = "+this.prefabTypeID);
    	    	BuilderManager.instance.selectedPrefabTypeIDToAdd = this.prefabTypeID;
			}
			else
			{
				Debug.Log("No uniqueObjectTypeID");
			}
		}
		else
		{
			Debug.Log("No EditorManager");
		}
	}

}
