// Stand-in for the renderer's image effects, water and sky (SunShafts, MobileBloom,
// glareFxCheapMobile, RangedAmbientObscurance, PlanarReflection, WaterBase, Sunshine,
// mset.SkyManager): components with the fields the scripts set. Nothing is rendered.
using UnityEngine;

public class SunShafts : MonoBehaviour {
	public Transform sunTransform;
}
public class MobileBloom : MonoBehaviour { }
public class glareFxCheapMobile : MonoBehaviour { }
public class RangedAmbientObscurance : MonoBehaviour { }
public class PlanarReflection : MonoBehaviour { }

public enum WaterQuality { High = 2, Medium = 1, Low = 0 }
public class WaterBase : MonoBehaviour {
	public WaterQuality waterQuality = WaterQuality.High;
	public bool edgeBlend = true;
}

public class Sunshine : MonoBehaviour {
	public static Sunshine Instance;
	void Awake() { Instance = this; }
}

namespace mset {
	public class Sky : MonoBehaviour {
		public float MasterIntensity = 1f;
		public void Apply() { }
	}
	public class SkyManager : MonoBehaviour {
		static SkyManager instance;
		public Sky GlobalSky;
		public static SkyManager Get() {
			if (instance == null) instance = new GameObject("SkyManager").AddComponent<SkyManager>();
			return instance;
		}
	}
}
