/*
 * Registers a static instance and exposes nine parameterless methods, one per language. Each
 * assigns a fixed language name to Localization.language and changes nothing else.
 */
using UnityEngine;

public class LocalizationManager : MonoBehaviour
{
	public static LocalizationManager instance;
	
	private void Awake()
	{	
		instance = this;
	}
	
	public void English()
	{
		Localization.language = "English";
	}
	
	public void Japanese()
	{
		Localization.language = "Japanese";
	}
	
	public void French()
	{
		Localization.language = "French";
	}
	
	public void Spanish()
	{
		Localization.language = "Spanish";
	}
	
	public void Russian()
	{
		Localization.language = "Russian";
	}

	public void Portuguese()
	{
		Localization.language = "Portuguese";
	}

	public void Korean()
	{
		Localization.language = "Korean";
	}

	public void German()
	{
		Localization.language = "German";
	}

	public void Arabic()
	{
		Localization.language = "Arabic";
	}
}
