/*
 * On click, marks this button's mapID as selected in whichever map window is present, trying the
 * builder pair CustomMapLoader and MapWin before the in-game pair. A map is selected only if its
 * loader holds a profile for that ID, and a mapID of 0 counts as unset.
 */
using UnityEngine;

public class ButtonSelectMap : MonoBehaviour 
{
	public UILabel label = null;
	public long mapID = 0;

	void OnClick()
	{
		if(this.mapID != 0)
		{
			// Both objects of a pair must exist; if only one of the builder pair exists, the
			// in-game pair is tried next.
			if(CustomMapLoader.instance != null && MapWin.instance != null)
			{
				if(CustomMapLoader.instance.customMapProfiles.ContainsKey(this.mapID))
				{
					MapWin.instance.selectedMapID = this.mapID;
				}
				else
				{
					Debug.Log("mapObjects does not contain "+this.mapID);
				}	
			}
			else if(InGameCustomMapLoader.instance != null && InGameMapWin.instance != null)
			{
				if(InGameCustomMapLoader.instance.customMapProfiles.ContainsKey(this.mapID))
				{
					InGameMapWin.instance.selectedMapID = this.mapID;
				}
				else
				{
					Debug.Log("mapObjects does not contain "+this.mapID);
				}	
			}
			else
			{
				Debug.Log("No CustomMapLoader and MapWin, also no InGameCustomMapLoader and InGameMapWin");
			}
		}
		else
		{
			Debug.Log("No mapID");
		}


	}


}
