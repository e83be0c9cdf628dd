/*
 * Shows or hides the aiming crosshair and a hit marker, reached through the static instance set in
 * Awake. Showing the hit marker sets a one-second deadline, and FixedUpdate hides the marker after
 * that deadline.
 */
using UnityEngine;

public class CrossHairManager : MonoBehaviour
{

  public static CrossHairManager instance;

  public GameObject crossHair;
  public UILabel crossHairLeft;
  public UILabel crossHairRight;
  public UILabel crossHairTop;
  public UILabel crossHairBottom;

  public GameObject crossHairHit;

  private float nextUpdateTime = 0f;
  private float crosshairHitUpdateTime = 0f;

  private void Awake(){
    instance = this;
    ShowCrossHairHit(false);
  }

  public void ShowCrossHair(bool isAiming){
    crossHair.SetActive(isAiming);
  }

  //Functions


  public void ShowCrossHairHit(bool passedBool){
    crossHairHit.SetActive(passedBool);
    if(passedBool==true){
      crosshairHitUpdateTime = Time.time+1;
    }
  }

  void FixedUpdate () {
    // The check runs at most once per second, so a shown marker stays visible between about one
    // and two seconds.
    if(crossHairHit.activeSelf==true && Time.time > nextUpdateTime){
      if(Time.time > crosshairHitUpdateTime){
        crosshairHitUpdateTime = Time.time+1f;
        crossHairHit.SetActive(false);
      }

      nextUpdateTime = Time.time+1;
    }
  }
}
