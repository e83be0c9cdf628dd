/*
 * Small holographic ammo and health labels; showing them refreshes both from the current hit
 * points and bullet count, and health text gets a "%" suffix.
 */
using UnityEngine;

public class HoloHUDView : MonoBehaviour
{
  public UILabel ammoSmall;
  public UILabel healthSmall;

  public void ShowCrossHairHoloHud(bool passedBool){
    ammoSmall.gameObject.SetActive(passedBool);
    healthSmall.gameObject.SetActive(passedBool);
    if(passedBool==true)
    { 
      SetHealth(GlobalPlayerHealth.hitPoints.ToString());
      SetAmmo(GameManagerMenu.bulletCount.ToString());
    }
  }

  public void SetAmmo(string passedString){ 
    ammoSmall.text=passedString;
  }

  public void SetHealth(string passedString){ 
    healthSmall.text=passedString+"%";
  }
}
