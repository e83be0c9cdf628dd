/*
 * Sets the scene ambient light from the lighting quality level: ambColorAdvanced for any level
 * above zero, ambColorVertexLit otherwise.
 */
using UnityEngine;

public class AmbLightQualityController : MonoBehaviour 
{

  public Color ambColorAdvanced = new Color(0.3f,0.3f,0.3f);
  public Color ambColorVertexLit = new Color(0.3f,0.3f,0.3f);
  private bool  cachedAllowEffectAdvancedTextures;


  void Start ()
  {
    // Subscribes for later changes and applies the current level once; OnDestroy removes the
    // handler from the static event.
    QualityManager.UpdateLightQualityEvent += UpdateLightQuality;
    UpdateLightQuality (QualityManager.lightingQualitySelectedID);
  }

  void OnDestroy()
  {
    QualityManager.UpdateLightQualityEvent -= UpdateLightQuality;
  }

  void UpdateLightQuality (int passedInt) 
  {
    if(passedInt>0)
        RenderSettings.ambientLight = ambColorAdvanced;
    else
        RenderSettings.ambientLight = ambColorVertexLit;
   }
}
