using UnityEngine;

public class Tutorial5 : MonoBehaviour
{
	public void SetDurationToCurrentProgress ()
	{
		// Interpolate the tween duration based on the value
		UITweener[] tweens = GetComponentsInChildren<UITweener>();
		// Progress 0 gives 2 s, 0.5 gives 1.25 s and 1 gives 0.5 s. UIProgressBar.current is only
		// set during the bar's notification.
		foreach (UITweener twe in tweens) twe.duration = Mathf.Lerp(2f, 0.5f, UIProgressBar.current.value);
	}
}
