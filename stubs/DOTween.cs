/*
 * Stand-in for DOTween (DG.Tweening), which can't be had here: DOMove with its ease, delay and
 * completion callback, driven by the engine stand-in's frame loop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public delegate void TweenCallback();

	public enum Ease { OutExpo }

	public static class DOTween {
		internal static readonly List<Tweener> tweens = new List<Tweener>();

		public static void Init() { }

		// Moves each running tween one frame on; an unloaded object's tween is dropped
		internal static void Step() {
			foreach (Tweener tween in tweens.ToArray()) {
				if (tween.target.gameObject.unloaded || (tween.target.gameObject.activeSelf && tween.Step())) {
					tweens.Remove(tween);
				}
			}
		}
	}

	public class Tweener {
		internal Transform target;
		internal Vector3 end;
		internal float duration;
		float delay;
		TweenCallback onComplete;
		float elapsed;
		bool moving;
		Vector3 start;

		// OutExpo is the only ease here
		public Tweener SetEase(Ease ease) { return this; }
		public Tweener SetDelay(float delay) { this.delay = delay; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		// After the delay, moves from where the target stood toward end along the OutExpo curve;
		// true once it has landed on end and called back
		internal bool Step() {
			elapsed += Time.deltaTime;
			if (elapsed < delay) {
				return false;
			}
			if (!moving) {
				moving = true;
				start = target.position;
			}
			float t = Mathf.Clamp01((elapsed - delay) / duration);
			if (t < 1) {
				target.position = start + (end - start) * (1 - (float)Math.Pow(2, -10 * t));
				return false;
			}
			target.position = end;
			onComplete?.Invoke();
			return true;
		}
	}

	public static class ShortcutExtensions {
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) {
			Tweener tween = new Tweener { target = target, end = endValue, duration = duration };
			DOTween.tweens.Add(tween);
			return tween;
		}
	}
}
