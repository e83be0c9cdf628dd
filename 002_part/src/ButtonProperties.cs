/*
 * Holds references to a list button's parts; Awake copies the label's colour into normalColor,
 * replacing its initial value.
 */
using System;
using UnityEngine;

public class ButtonProperties : MonoBehaviour 
{
	public UIButton button = null;
	public UILabel label = null;
	public UIWidget highlight = null;

	[NonSerialized]
	public Color normalColor = new Color(0,1,1,1);
	public Color highlightColor = new Color(0,1,1,1);
	
	void Awake()
	{
		normalColor = this.label.color;
	}

}
