using UnityEngine;

/// <summary>
/// This script sets the color of the attached widget based on the value selected in the popup list.
/// </summary>
[RequireComponent(typeof(UIWidget))]
[AddComponentMenu("NGUI/Examples/Set Color on Selection")]
[ExecuteInEditMode]
public class SetColorOnSelection : MonoBehaviour {
    UIWidget mWidget;

	public void SetSpriteBySelection ()
	{
		// The popup's change notification sets UIPopupList.current, so outside that callback there
		// is nothing to read.
		if (UIPopupList.current == null) return;

		// Fetched lazily because this can run in edit mode before any setup.
		if (mWidget == null)
			mWidget = GetComponent<UIWidget>();

        // Values must match the popup item texts exactly. Any other value leaves the colour
        // unchanged.
        switch(UIPopupList.current.value) {
            case "White": mWidget.color = Color.white; break;
            case "Red": mWidget.color = Color.red; break;
            case "Green": mWidget.color = Color.green; break;
            case "Blue": mWidget.color = Color.blue; break;
            case "Yellow": mWidget.color = Color.yellow; break;
            case "Cyan": mWidget.color = Color.cyan; break;
            case "Magenta": mWidget.color = Color.magenta; break;
        }
    }
}
