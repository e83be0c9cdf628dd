// Stand-in for Unity's built-in components and assets (renderers, materials, meshes, textures,
// lights, cameras, audio, physics bodies and colliders, animation, terrain, particles, text mesh):
// plain holders of the values the scripts set and read; nothing is drawn, simulated or played.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public int width, height;
	}
	public class Texture2D : Texture { }
	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}
	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Color32[] colors32 = new Color32[0];
	}
	public class AudioClip : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		public Material material {
			// The first read makes a blank material and reuses it as sharedMaterial, so edits
			// reach every user of it; Unity's material instead gives this renderer its own copy.
			get { return sharedMaterial ?? (sharedMaterial = new Material { name = name }); }
			set { sharedMaterial = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;
	}
	public class MeshFilter : Component {
		Mesh meshValue;
		public Mesh mesh { get { return meshValue ?? (meshValue = new Mesh()); } }
	}
	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Light : Behaviour { }

	public enum CameraClearFlags { Skybox = 1, Color = 2 }
	public class Camera : Behaviour {
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;
		public float[] layerCullDistances = new float[32];
		public int cullingMask = -1;
		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		// a perspective projection from the camera's transform, field of view and the screen's aspect
		float Tangent { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (local.z == 0f) return new Vector3(0.5f, 0.5f, 0f);
			return new Vector3(0.5f + local.x / (local.z * Tangent * Aspect) * 0.5f, 0.5f + local.y / (local.z * Tangent) * 0.5f, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * position.z * Tangent * Aspect, (position.y - 0.5f) * 2f * position.z * Tangent, position.z);
			return transform.position + transform.rotation * local;
		}
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 1f));
			// The ray starts at the camera's position; Unity's starts on the near clip plane.
			return new Ray(transform.position, (far - transform.position).normalized);
		}
	}

	public class AudioListener : Behaviour { }
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public void Play() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip passedClip) { }
		public void PlayOneShot(AudioClip passedClip, float volumeScale) { }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic, freezeRotation;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}
	public class Collider : Component {
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	public class Animation : Behaviour {
		/// <summary>
		/// Always reports true, where Unity returns false for an animation it cannot play.
		/// </summary>
		public bool Play(string animationName) { return true; }
		public void CrossFade(string animationName) { }
	}

	public class Terrain : Behaviour {
		public static Terrain activeTerrain;
		public float basemapDistance = 1000f;
		public float detailObjectDistance = 80f;
		public float detailObjectDensity = 1f;
		public float treeDistance = 2000f;
		public float treeBillboardDistance = 50f;
		public int treeMaximumFullLODCount = 50;
	}

	public class ParticleEmitter : Component { }
}
