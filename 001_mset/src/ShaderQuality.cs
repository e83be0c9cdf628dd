using UnityEngine;

/// <summary>
/// If you have multiple quality settings of your game, then you would naturally want some UI elements to adjust
/// themselves based on the current setting. This script is a base class for such elements.
/// </summary>

[AddComponentMenu("NGUI/Examples/Shader Quality")]
[ExecuteInEditMode]
public class ShaderQuality : MonoBehaviour
{
	/// <summary>
	/// Starts at 600, so the top quality level (5 gives 600) never writes the global LOD.
	/// </summary>
	int mCurrent = 600;

	void Update ()
	{
		// Will consist of 100, 200, 300, 400, 500 and 600 values
		int newVal = (QualitySettings.GetQualityLevel() + 1) * 100;

		// For example, quality level 2 gives 300.
		if (mCurrent != newVal)
		{
			mCurrent = newVal;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
