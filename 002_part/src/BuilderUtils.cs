/*
 * Static helpers for the builder: mode checks based on whether a GameManager exists, a
 * builder-version check, recursive layer and name setters, and a millisecond timestamp.
 */
using System;
using System.Globalization;
using UnityEngine;

public class BuilderUtils : MonoBehaviour
{
	public static bool IsInBuilderModeOnline()
	{
		if(GameManager.instance != null && GameManager.isEditorServer)
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Offline editing is detected solely by the absence of a GameManager.
	/// </summary>
	public static bool IsInEditorOffline()
	{ 
		if(GameManager.instance == null)
		{
			return true;
		}
		
		return false;
	}
	
	public static bool IsGuest()
	{
		if(GameManager.instance != null && GameManager.isLoggedInAsGuest)
		{
			return true;
		}
		
		return false;
	}

    public static bool MeetsBuilderVersion(int passedVersionNumber)
    {
		// Reads the builder version from the edit profile keyed "18"; a version equal to the given
		// number counts as met.
		if(MapManager.GetMapProfileEdit("18").mapVersionNumber >= passedVersionNumber)
		{
			return true;
		}

		return false;
    }

	/// <summary>
	/// With setChildren, the whole hierarchy below is set depth-first; without it, only the object
	/// itself is set.
	/// </summary>
	public static void SetLayer(GameObject passedGameObject, int passedLayerInt, bool setChildren = false)
	{
		passedGameObject.layer = passedLayerInt;

		if(setChildren && passedGameObject.transform.childCount > 0)
		{
			for(int i = 0; i < passedGameObject.transform.childCount; i++)
			{
				SetLayer(passedGameObject.transform.GetChild(i).gameObject, passedLayerInt, setChildren);
			}
		}
	}

	public static void SetName(GameObject passedGameObject, String passedName, bool setChildren = false)
	{
		passedGameObject.name = passedName;
		
		if(setChildren && passedGameObject.transform.childCount > 0)
		{
			for(int i = 0; i < passedGameObject.transform.childCount; i++)
			{
				SetName(passedGameObject.transform.GetChild(i).gameObject, passedName, setChildren);
			}
		}
	}

	/// <summary>
	/// Returns the milliseconds from a fixed reference moment, which is not the Unix epoch, to the
	/// local clock's current time; CBShortCuts sends this value with a reward receipt.
	/// </summary>
	public static long GetTotalMillisecondsSinceEpoch()
	{
		DateTime t1 = DateTime.Now;

		// Invariant culture makes the literal parse the same way on every device locale.
		DateTime t0 = Convert.ToDateTime("9/28/2014 08:00:00 AM", CultureInfo.InvariantCulture);

		return (long)t1.Subtract(t0).TotalMilliseconds;
	}

}
