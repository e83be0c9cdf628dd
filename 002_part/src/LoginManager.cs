/*
 * Binds the login form and the quality settings UI. UpdateUserInfo copies stored credentials and
 * flags from GameManagerMenu.thisInstance into the form. Login copies them back, then hides the
 * account panel and starts a SimpleLogin connection; LoginAsGuest skips the copy and starts a
 * GuestLogin. The quality buttons step VideoManager's levels, and both labels are also refreshed
 * every frame from QualityManager.
 */
using UnityEngine;

public class LoginManager : MonoBehaviour
{
	public static LoginManager instance;

	public UIInput usernameField;
	public UIInput passwordField;
	
	public UIToggle saveUsername;
	public UIToggle savePassword;
	
	public UILabel	shaderQualityValueLabel;
	public UILabel	textureQualityValueLabel;
	
	public GameObject textureQualityParent;

	private void Awake()
	{	
		instance = this;

		// On this graphics vendor the texture quality control is hidden; other vendors leave it as
		// set in the scene.
		if (SystemInfo.graphicsDeviceVendor == "Imagination Technologies") 
		{
			ShowTextureQualityParent(false);
		}
	}

	void Update()
	{	
		UpdateShaderQualityValueText();
		UpdateTextureQualityValueText();
	}

	public void UpdateUserInfo()
	{
		usernameField.value = GameManagerMenu.thisInstance.usernameInputField;
		passwordField.value = GameManagerMenu.thisInstance.passwordInputField;
		saveUsername.value = GameManagerMenu.thisInstance.saveUserName;
		savePassword.value = GameManagerMenu.thisInstance.autoLogin;
	}

	public void Login()
	{
		GameManagerMenu.thisInstance.usernameInputField = usernameField.value; 
		GameManagerMenu.thisInstance.passwordInputField = passwordField.value;
		GameManagerMenu.thisInstance.autoLogin = savePassword.value;
		
		// Auto-login forces the username to be saved; otherwise the save-username toggle decides.
		if (savePassword.value == true)
		{
			GameManagerMenu.thisInstance.saveUserName = true;
		}
		else
		{
			GameManagerMenu.thisInstance.saveUserName = saveUsername.value;
		}
		
		MenuManager.instance.ShowAccount(false);
		GameManager.instance.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.SimpleLogin);
	}
	
	public void LoginAsGuest()
	{
		MenuManager.instance.ShowAccount(false);
		GameManager.instance.StartLoginConnection(GameManager.pioCurrentRoomConnectionTypes.GuestLogin);
	}

	public void ShowTextureQualityParent(bool showUIElement)
	{
		if (textureQualityParent.activeSelf != showUIElement)
		{
			textureQualityParent.SetActive(showUIElement);
		}
	}

	public void DecreaseAndUpdateShaderQuality()
	{
		VideoManager.instance.DecreaseShaderQuality();
		UpdateShaderQualityValueText();
	}

	public void IncreaseAndUpdateShaderQuality()
	{
		VideoManager.instance.IncreaseShaderQuality();
		UpdateShaderQualityValueText();
	}

	public void UpdateShaderQualityValueText()
	{
		// The label shows the localized text for the key at the selected index, so the index must
		// lie within QualityManager.shaderQuality.
		shaderQualityValueLabel.text = Localization.Get(QualityManager.shaderQuality[QualityManager.shaderQualitySelectedID]); 
	}
	
	public void DecreaseAndUpdateTextureQuality()
	{
		VideoManager.instance.DecreaseTextureQuality();
		UpdateTextureQualityValueText();
	}

	public void IncreaseAndUpdateTextureQuality()
	{
		VideoManager.instance.IncreaseTextureQuality();
		UpdateTextureQualityValueText();
	}
	
	public void UpdateTextureQualityValueText()
	{
		// This is the same lookup for textures; the index must lie within
		// QualityManager.textureQuality.
		textureQualityValueLabel.text = Localization.Get(QualityManager.textureQuality[QualityManager.textureQualitySelectedID]);	
	}
}
