/*
 * Shows or hides a name tag by its distance from the local player and colors it by relation: ally,
 * enemy, clan or group. Setting nameTagType recolors the tag and sets its view distance at once.
 * FixedUpdate then turns the tag away from the player and checks the distance at most every
 * quarter second. It does nothing while the type is None.
 */
using UnityEngine;

public class NetworkNameTagController : MonoBehaviour 
{
	public enum NameTagTypes
	{
		None = 0,
		IsAllyTarget = 1,
		IsGroupTarget = 2,
		IsEnemyTarget = 3,
		IsClanTarget = 4
	}
	
	NameTagTypes _nameTagType = NameTagTypes.None;
	
	public NameTagTypes nameTagType
	{
		get { return _nameTagType; }
		set { _nameTagType = value; UpdateNameTag(); }
	}
	
	Transform target;
	float dist;
	
	int _distanceToSee = 500;
	int distanceToSee = 500;

	float updateFrequency = 1f;
	float lastTime = -1;
	
	void Start() 
	{
	}
	
	void FixedUpdate ()
	{
		
		if(nameTagType != NameTagTypes.None)
		{
			if(Time.time > lastTime)
			{
				// Looking at 2p − c aims the tag directly away from the player: a tag at (0,0,0)
				// with the player at (0,0,10) looks toward (0,0,−10).
				transform.LookAt(2 * transform.position - VehicleManager.currentFPSPlayer.transform.position);
				
				dist = Vector3.Distance(VehicleManager.currentFPSPlayer.transform.position, transform.position);
				
				//make visible
				if(dist < distanceToSee)
				{
					if(!renderer.enabled)
					{
						if(nameTagType == NameTagTypes.IsEnemyTarget)
						{
							renderer.enabled = true;
							
						}
						
						else
						{
							renderer.enabled = true;
						}
					}
				}//end make visible
					
				//make invisible
				else if(dist > distanceToSee)
				{
					if(renderer.enabled)
					{
						renderer.enabled = false;
					}
				}//end make invisible
				
				lastTime = Time.time + 0.25f;
			}
		}
		else
		{

		}
	}
	
	void UpdateNameTag()
	{
		if(nameTagType == NameTagTypes.IsAllyTarget)
		{
			renderer.material.color = ColorsCustom.cyanBright;
			distanceToSee = _distanceToSee;
		}
		
		else if(nameTagType == NameTagTypes.IsEnemyTarget)
		{
			renderer.material.color = ColorsCustom.redBright;
			distanceToSee = 3;
			renderer.enabled = false;
		}
		
		else if(nameTagType == NameTagTypes.IsClanTarget)
		{
			renderer.material.color = ColorsCustom.orangeBright;
			distanceToSee = 1000;
		}
		
		else if(nameTagType == NameTagTypes.IsGroupTarget)
		{
			renderer.material.color = ColorsCustom.greenBright;
			distanceToSee = 1000;
		}
	}
}
