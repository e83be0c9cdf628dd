/*
 * Controls which menu panels and toggles are visible. UpdateScreen maps
 * GameManagerMenu.thisInstance.displayScreenType to a menu category and calls
 * SetMainMenuAndSubMenu. That method shows or hides the menu parent, syncs the deploy button with
 * the joined-room state and switches the category toggle, handing Play and Customize on to
 * PlayManager and CustomizeManager for their own tabs. Awake starts on the account screen, where
 * the login panels are shown and the main menu is hidden. The Show methods call SetActive only
 * when the state differs.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public static MenuManager instance;
	
	public MenuCategoryTypes currentMenuCategory; 
	public bool popupIsOpen = false;
	bool showUI;
	bool showHUD;
	
	public GameObject popUpUI;
	public UILabel popUpDescription;
	
	GameObject currentSubMenu;
	GameObject currentContent;
	
	//Main
	public GameObject menuParent;

	public GameObject mainMenu;

	public GameObject background;
	public GameObject deployButton;
			
	public UIToggle serversUIToggle;
	public UIToggle buildMapUIToggle;
	public UIToggle exitUIToggle;
	public UIToggle socialUIToggle;
	public UIToggle customizeUIToggle;
	public UIToggle deployUIToggle;

	//Play
	public GameObject deploySubMenu;
	public GameObject deploy;
	
	//Customize
	public GameObject customizeSubMenu;
	public GameObject customizeCharacter;
	
	public GameObject customizePurchaseHistory;
	
	public GameObject customizePremiumCurrency;
	public GameObject getPremiumButton;
	public GameObject purchaseHistoryButton;

	//Social
	public GameObject socialSubMenu;
	
	//Exit
	public GameObject exitContent;
	
	//Account
	public GameObject loginSubMenu;
	public GameObject loginContent;

	private void Awake()
	{	
		instance = this;
			
		HideCurrentSubMenu();
		HideCurrentContent();
		ShowAccount(true);
	}
	
	public void CheckForGuest()
	{
		// Guests lose the premium and purchase history buttons, and this method never shows them
		// again.
		if (GameManager.isLoggedInAsGuest == true || GameManager.youAreAGuest == true)
		{
			getPremiumButton.SetActive(false);
			purchaseHistoryButton.SetActive(false);
		}
	}

	public void UpdateScreen()
	{
		// These are defaults that the switch can change; only the None screen turns the HUD on.
		showUI = true;
		showHUD = false;
		currentMenuCategory = MenuCategoryTypes.None;
			
		switch(GameManagerMenu.thisInstance.displayScreenType)
		{
		case GameManagerMenu.DisplayScreenTypes.Deploy:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.Play);
			break;
		case GameManagerMenu.DisplayScreenTypes.CustomizeCharacter:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.Customize);
			break;
		case GameManagerMenu.DisplayScreenTypes.PremiumCurrency:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.Customize);
			break;
		case GameManagerMenu.DisplayScreenTypes.PurchaseHistory:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.Customize);
			break;
		case GameManagerMenu.DisplayScreenTypes.SocialMenu:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.SocialSubMenu);
			break;
		case GameManagerMenu.DisplayScreenTypes.ExitConfirm:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.Exit);
			break;
		// Login sets no toggle in SetMainMenuAndSubMenu, so the account panels are shown here,
		// which also hides the main menu.
		case GameManagerMenu.DisplayScreenTypes.LoginScreen:
			SetMainMenuAndSubMenu(true, MenuCategoryTypes.Login);
			ShowAccount(true);
			break;
		case GameManagerMenu.DisplayScreenTypes.None:
			SetMainMenuAndSubMenu(false, MenuCategoryTypes.None);
			showHUD = true;
			break;
		// Any other screen type hides the menu parent and leaves the HUD hidden.
		default:
			SetMainMenuAndSubMenu(false, MenuCategoryTypes.None);
			break;
		}
		
		// The HUD and play managers may not exist in every scene, so each is checked before use.
		if (HUDManager.instance != null)
		{
			HUDManager.instance.ShowHUDParent(showHUD);
		}

		if (PlayManager.instance != null)
		{
			PlayManager.instance.UpdateDeployText();
		}
	}

	public void NewPopUp(string popUpMessage)
	{
		ShowPopUp(true);
		// The popup is shown first and its text set afterwards; popupIsOpen is updated by
		// ShowPopUp.
		popUpDescription.text = popUpMessage;
	}
	
	public void ShowPopUp(bool showUIElement)
	{
		// The flag is updated even when the panel is already in that state.
		popupIsOpen = showUIElement;

		if (popUpUI.activeSelf != showUIElement)
		{	
			popUpUI.SetActive(showUIElement);	
		}
	}
		
	public void ShowMenuParent(bool showUIElement)
	{
		if (menuParent.activeSelf != showUIElement)
		{	
			menuParent.SetActive(showUIElement);	
		}
	}

	public void ShowMainMenu(bool showUIElement)
	{
		if (mainMenu.activeSelf != showUIElement)
		{
			mainMenu.SetActive(showUIElement);
		}
	}

	public void ShowBackground(bool showUIElement)
	{
		if (background.activeSelf != showUIElement)
		{
			background.SetActive(showUIElement);
		}
	}
	
	public void CheckDeployButton()
	{
		// The deploy button is visible only while GameManager.joinedroom is true.
		if (GameManager.joinedroom == true)
		{
			if (deployButton.activeSelf == false)
			{
				deployButton.SetActive(true);
			}
		}
		else
		{
			if (deployButton.activeSelf == true)
			{
				deployButton.SetActive(false);
			}
		}
	}

	public void SetMainMenuAndSubMenu(bool showParent, MenuCategoryTypes menuCategoryType)
	{
		if (showParent == true)
		{
			ShowMenuParent(true);
		}
		else
		{
			ShowMenuParent(false);
		}
		
		CheckDeployButton();
		
		currentMenuCategory = menuCategoryType;
		
		if (currentMenuCategory == MenuCategoryTypes.Play)
		{	
			deployUIToggle.value = true; 
			// Play and Customize hand off to their managers, which pick the tab from the same
			// displayScreenType. Login and None switch no toggle.
			PlayManager.instance.SetMenuSelection();
		}
		else if (currentMenuCategory == MenuCategoryTypes.Customize)
		{	
			customizeUIToggle.value = true; 
			CustomizeManager.instance.SetMenuSelection();
		}
		else if (currentMenuCategory == MenuCategoryTypes.SocialSubMenu)
		{	
			socialUIToggle.value = true;
		}
		else if (currentMenuCategory == MenuCategoryTypes.Exit)
		{	
			exitUIToggle.value = true;
		}
	}
	
	//Account
	public void ShowAccount(bool showUIElement)
	{
		loginSubMenu.SetActive(showUIElement);
		loginContent.SetActive(showUIElement);
	
		// The account panels and the main menu are kept opposite: showing one hides the other.
		if (showUIElement == false)
		{
			ShowMainMenu(true);
		}
		else
		{
			ShowMainMenu(false);
		}
	}
	
	public void CheckCurrentSubMenu(ref GameObject passedSubMenu)
	{
		// A different or first sub menu calls HideCurrentSubMenu before being recorded; passing
		// the current one again does nothing.
		if (currentSubMenu == null || (currentSubMenu != null && currentSubMenu != passedSubMenu))
		{
			HideCurrentSubMenu();

			currentSubMenu = passedSubMenu; 
		}
	}

	public void HideCurrentSubMenu()
	{	
	}
		
	public void CheckCurrentContent(ref GameObject passedContent)
	{		
		if (currentContent == null || (currentContent != null && currentContent != passedContent))
		{
			HideCurrentContent();
				
			currentContent = passedContent; 
		}
	}

	public void HideCurrentContent()
	{	
	}
}
