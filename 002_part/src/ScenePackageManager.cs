/*
 * Keeps only the scene package for the current game mode: PackageInitializer destroys each
 * reference package whose mode is not active, activates the matching one with all its children,
 * then hands control to GameManager.SceneSetup. The MMO package serves both survival MMO modes,
 * and missing references are skipped.
 */
using UnityEngine;
public class ScenePackageManager : MonoBehaviour {


	public static ScenePackageManager thisInstance;

	public GameObject referenceMMOPackage;
	public GameObject referenceTDMPackage;
	public GameObject referenceCTPPackage;


	private	void Awake(){
		thisInstance=this;			

	}


	void Start () {

	}

	/// <summary>
	/// Removal runs first; Destroy takes effect at the end of the frame, so destroyed packages
	/// still exist while SceneSetup runs.
	/// </summary>
	public void PackageInitializer(){
		PackageRemover();
		PackageEnabler();

		GameManager.instance.SceneSetup();
	}
	private void PackageEnabler(){
		if(GameManager.currentGameMode==GameManager.GameModeTypes.SurvivalMMO || GameManager.currentGameMode==GameManager.GameModeTypes.COOPSurvivalMMO){EnablePackage(referenceMMOPackage);}
		if(GameManager.currentGameMode==GameManager.GameModeTypes.TDM){EnablePackage(referenceTDMPackage);}
		if(GameManager.currentGameMode==GameManager.GameModeTypes.CTP){EnablePackage(referenceCTPPackage);}
	}
	private void EnablePackage(GameObject passedPackageGameObject){
		if(passedPackageGameObject!=null){passedPackageGameObject.SetActiveRecursively(true);}
	}
	
	private void PackageRemover(){
		if(GameManager.currentGameMode!=GameManager.GameModeTypes.SurvivalMMO && GameManager.currentGameMode!=GameManager.GameModeTypes.COOPSurvivalMMO){RemovePackage(referenceMMOPackage);}
		if(GameManager.currentGameMode!=GameManager.GameModeTypes.TDM){RemovePackage(referenceTDMPackage);}
		if(GameManager.currentGameMode!=GameManager.GameModeTypes.CTP){RemovePackage(referenceCTPPackage);}
	}
	private void RemovePackage(GameObject passedPackageGameObject){
		if(passedPackageGameObject!=null){Destroy(passedPackageGameObject);}
	}	
	
	
}
