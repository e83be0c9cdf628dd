/*
 * Pushes its lightLayerMaskAll flag into QualityManager on Awake when a manager instance exists.
 */
using UnityEngine;

public class SetLightLayerMask : MonoBehaviour {
public bool lightLayerMaskAll=true;

	private void Awake(){
		if(QualityManager.instance!=null){
			QualityManager.lightLayerMaskShowAll=lightLayerMaskAll;
		}
		
	}

}
