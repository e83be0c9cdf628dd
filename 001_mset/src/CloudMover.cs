using UnityEngine;

public class CloudMover : MonoBehaviour {

public float cloudSpeedX = 1.0f;
public float cloudSpeedY = 1.0f;

private float offsetX;
private float offsetY;
private float offsetSpeed;
private float currentOffset;

// Use this for initialization
void Start () {
	// Scales the inspector speed down so 1 moves the texture by 0.01 per second; cloudSpeedY is
	// never used.
	offsetSpeed = cloudSpeedX * 0.01f;
}

// Update is called once per frame
void FixedUpdate () {
	currentOffset = Time.time * offsetSpeed;
	// Writes the shared material, so every renderer using it scrolls together, and the same value
	// goes to both axes.
	renderer.sharedMaterial.mainTextureOffset = new Vector2(currentOffset, currentOffset);
}
}
