/*
 * At Start, copies the inspector textures into a static array; the clone is shallow.
 */
using UnityEngine;

public class CommonTextureDatabase : MonoBehaviour {

	public Texture2D[] textures;
	
	public static Texture2D[] _textures;
 
	void Start()
	{
		_textures = (Texture2D[])textures.Clone();
	}
}
