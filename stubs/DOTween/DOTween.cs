// Stand-in for DOTween (a tweening library): DOMove and DORotate move a Rigidbody to its target over
// the duration as frames pass, with OnStart, OnComplete, SetEase (linear only), DOKill and Kill.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening {
	public enum LogBehaviour { ErrorsOnly }
	public enum Ease { Linear }
	public delegate void TweenCallback();

	public class Tweener {
		internal object target;
		internal float duration, elapsed;
		internal System.Action<float> apply;
		internal TweenCallback onStart, onComplete;
		internal bool started, killed;
		public Tweener OnStart(TweenCallback action) { onStart = action; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }
		/// <summary>
		/// Ignores the ease it is given, so every tween here moves linearly, where DOTween applies
		/// the chosen curve.
		/// </summary>
		public Tweener SetEase(Ease ease) { return this; }
	}

	public class DOTweenSettings {
		/// <summary>
		/// Ignores both capacities and returns itself, where DOTween sizes its pools of tweeners
		/// and sequences from them.
		/// </summary>
		public DOTweenSettings SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }
	}

	public class DOTween : MonoBehaviour {
		static readonly List<Tweener> tweens = new List<Tweener>();
		static DOTween runner;

		public static DOTweenSettings Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { return new DOTweenSettings(); }
		public static int Kill(object targetOrId) {
			int count = 0;
			foreach (Tweener t in tweens.Where(t => t.target == targetOrId && !t.killed)) {
				t.killed = true;
				count++;
			}
			return count;
		}

		internal static Tweener Add(object target, float duration, System.Action<float> apply) {
			if (runner == null) runner = new GameObject("[DOTween]").AddComponent<DOTween>();
			Tweener t = new Tweener { target = target, duration = duration, apply = apply };
			tweens.Add(t);
			return t;
		}

		void Update() {
			foreach (Tweener t in tweens.ToArray()) {
				if (t.killed || (t.target is Object o && o == null)) {
					tweens.Remove(t);
					continue;
				}
				if (!t.started) {
					t.started = true;
					t.onStart?.Invoke();
				}
				t.elapsed += Time.deltaTime;
				t.apply(t.duration <= 0f ? 1f : Mathf.Clamp01(t.elapsed / t.duration));
				if (t.elapsed >= t.duration) {
					tweens.Remove(t);
					t.killed = true;
					t.onComplete?.Invoke();
				}
			}
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOMove(this Rigidbody target, Vector3 endValue, float duration) {
			Vector3 from = Vector3.zero;
			bool read = false;
			return DOTween.Add(target, duration, p => {
				if (!read) { from = target.position; read = true; }
				target.position = Vector3.Lerp(from, endValue, p);
			});
		}
		public static Tweener DORotate(this Rigidbody target, Vector3 endValue, float duration) {
			Quaternion from = Quaternion.identity;
			bool read = false;
			Quaternion to = Quaternion.Euler(endValue);
			return DOTween.Add(target, duration, p => {
				if (!read) { from = target.rotation; read = true; }
				target.rotation = Quaternion.Slerp(from, to, p);
			});
		}
		public static int DOKill(this Component target) { return DOTween.Kill(target); }
	}
}
