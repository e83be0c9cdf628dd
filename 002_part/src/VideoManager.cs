using UnityEngine;

public class VideoManager : MonoBehaviour {

	public static VideoManager instance;
	public UILabel shaderQualityValueLabel;
	public UILabel textureQualityValueLabel;
	

	void Awake(){
		instance = this;
	}
	
	public void DecreaseAndUpdateShaderQuality(){
		DecreaseShaderQuality();
		UpdateShaderQualityValueText();
	}

	public void IncreaseAndUpdateShaderQuality(){
		IncreaseShaderQuality();
		UpdateShaderQualityValueText();
	}

	/// <summary>
	/// The index is not clamped; stepping past either end makes the label update index out of
	/// range.
	/// </summary>
	public void DecreaseShaderQuality(){
		QualityManager.shaderQualitySelectedID -- ;
	}
	
	public void IncreaseShaderQuality(){
		QualityManager.shaderQualitySelectedID ++ ;
	}

	public void UpdateShaderQualityValueText(){
		shaderQualityValueLabel.text = QualityManager.shaderQuality[QualityManager.shaderQualitySelectedID];
	}

	public void DecreaseAndUpdateTextureQuality(){
		DecreaseTextureQuality();
		UpdateTextureQualityValueText();
	}
	
	public void IncreaseAndUpdateTextureQuality(){
		IncreaseTextureQuality();
		UpdateTextureQualityValueText();
	}
	
	/// <summary>
	/// Not clamped either; the label update relies on the index staying within textureQuality.
	/// </summary>
	public void DecreaseTextureQuality(){
		QualityManager.textureQualitySelectedID -- ;
	}
	
	public void IncreaseTextureQuality(){
		QualityManager.textureQualitySelectedID ++ ;
	}
	
	public void UpdateTextureQualityValueText(){
		textureQualityValueLabel.text = QualityManager.textureQuality[QualityManager.textureQualitySelectedID];
	}
}
