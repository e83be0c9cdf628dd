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
	/// The QualityManager setter wraps the index, so stepping past either end goes to the other.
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
	/// Wrapped the same way, so the label update stays within textureQuality.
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
