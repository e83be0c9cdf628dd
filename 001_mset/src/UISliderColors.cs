using UnityEngine;

/// <summary>
/// Example script showing how an arbitrary slider value can be used to modify the color of a widget.
/// </summary>

[RequireComponent(typeof(UIProgressBar))]
[AddComponentMenu("NGUI/Examples/Slider Colors")]
public class UISliderColors : MonoBehaviour
{
	// Reference to the target widget
	public UISprite sprite;
	
	// Reference to the bar this thing is attached to
	UIProgressBar mBar;

	// How all the colors will be blended together
	public Color[] colors = new Color[3]
	{
		Color.red,
		Color.yellow,
		Color.green,
	};

	void Start ()
	{
		mBar = GetComponent<UIProgressBar>();
		// Runs once here so the sprite is coloured before the first frame.
		Update();
	}

	void Update ()
	{
		if (sprite == null || colors.Length == 0)  return;

		float v = mBar.value;
		// With three colours and a value of 0.75, v is 1.5, index is 1 and f is 0.5, which lands
		// halfway between yellow and green.
		v *= colors.Length - 1;

		int index = Mathf.FloorToInt(v);
		Color c = colors[0];
		
		if (index >= 0)
		{
			if (index + 1 < colors.Length)
			{
				float f = v - index;
				c = Color.Lerp(colors[index], colors[index + 1], f);
			}
			else if (index < colors.Length)
			{
				c = colors[index];
			}
			else
			{
				c = colors[colors.Length - 1];
			}
		}
		// Preserve the alpha
		c.a = sprite.color.a;
		sprite.color = c;
	}
}
