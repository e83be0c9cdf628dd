// Stand-in for Unity's built-in components and assets (renderers, materials, meshes, textures,
// lights, cameras, audio, physics bodies and colliders, animation, terrain, particles, text mesh):
// plain holders of the values the scripts set and read; nothing is drawn, simulated or played.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public int width, height;
	}
	public class Texture2D : Texture {
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Material : Object {
		public Color color = Color.white;
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; shader = source.shader; mainTexture = source.mainTexture; }
		public Material(Shader shader) { this.shader = shader; }
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; if (propertyName == "_Color") color = value; }
		public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : color; }
	}
	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
		public Color32[] colors32 = new Color32[0];
	}
	public class AudioClip : Object {
		public float length;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		Material sharedMaterialValue;
		Material[] materialsValue;
		public Material sharedMaterial { get { return sharedMaterialValue; } set { sharedMaterialValue = value; } }
		public Material material {
			get { return sharedMaterialValue ?? (sharedMaterialValue = new Material { name = name }); }
			set { sharedMaterialValue = value; }
		}
		public Material[] materials { get { return materialsValue ?? (materialsValue = new[] { material }); } set { materialsValue = value; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public bool isVisible { get { return enabled; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;
	}
	public class MeshFilter : Component {
		public Mesh sharedMesh;
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh()); } set { sharedMesh = value; } }
	}
	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour {
		public LightType type = LightType.Point;
		public Color color = Color.white;
		public float intensity = 1f;
		public float range = 10f;
		public LightShadows shadows;
		public int cullingMask = -1;
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum DepthTextureMode { None, Depth, DepthNormals }
	public class Camera : Behaviour {
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float[] layerCullDistances = new float[32];
		public bool layerCullSpherical;
		public int cullingMask = -1;
		public float depth;
		public bool hdr;
		public DepthTextureMode depthTextureMode;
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
			return new Ray(transform.position, (far - transform.position).normalized);
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
	}
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop, mute, playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip passedClip) { }
		public void PlayOneShot(AudioClip passedClip, float volumeScale) { }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, detectCollisions = true, freezeRotation;
		public float mass = 1f, drag, angularDrag;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 passedPosition) { transform.position = passedPosition; }
		public void MoveRotation(Quaternion passedRotation) { transform.rotation = passedRotation; }
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
	}
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
	}
	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }
	public class CharacterController : Collider { }
	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public class AnimationState {
		public string name;
		public float speed = 1f, weight, time;
		public WrapMode wrapMode;
		public bool enabled;
		public int layer;
	}
	public class Animation : Behaviour, IEnumerable {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		public string playing { get; private set; }
		public AnimationState this[string stateName] {
			get {
				if (!states.TryGetValue(stateName, out AnimationState s)) states[stateName] = s = new AnimationState { name = stateName };
				return s;
			}
		}
		public bool Play() { return playing != null; }
		public bool Play(string animationName) { playing = animationName; return true; }
		public void CrossFade(string animationName) { playing = animationName; }
		public void CrossFade(string animationName, float fadeLength) { playing = animationName; }
		public void Stop() { playing = null; }
		public bool IsPlaying(string animationName) { return playing == animationName; }
		public bool isPlaying { get { return playing != null; } }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	public class TerrainData : Object {
		public Vector3 size = new Vector3(1000, 600, 1000);
	}
	public class Terrain : Behaviour {
		public static Terrain activeTerrain;
		public TerrainData terrainData = new TerrainData();
		public float heightmapPixelError = 5f;
		public float basemapDistance = 1000f;
		public float detailObjectDistance = 80f;
		public float detailObjectDensity = 1f;
		public float treeDistance = 2000f;
		public float treeBillboardDistance = 50f;
		public int treeMaximumFullLODCount = 50;
		public bool castShadows = true;
		public float SampleHeight(Vector3 worldPosition) { return 0f; }
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		public bool enabled = true;
		public float minEmission, maxEmission;
	}
	public class ParticleSystem : Component {
		public bool playOnAwake = true;
		public void Play() { }
		public void Stop() { }
	}
}
