// Working replacement for the part of DOTween (DG.Tweening) that the game calls; the library is not
// served here. Tweens move with the frames of the engine stand-in (Engine.runFrame).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
	public enum Ease { OutQuad, Linear }

	public enum LoopType { Yoyo }

	public class Tween {
		private static List<Tween> running = new List<Tween> ();
		private Component target;
		private float duration, delay, elapsed;
		private int loops = 1;
		private Ease ease = Ease.OutQuad;
		private float[] from, to;
		private Func<float[]> read;
		private Action<float[]> write;

		internal Tween (Component target, float duration, float[] to, Func<float[]> read, Action<float[]> write) {
			(this.target, this.duration, this.to, this.read, this.write) = (target, duration, to, read, write);
			running.Add (this);
		}
		public Tween SetEase (Ease ease) { this.ease = ease; return this; }
		public Tween SetDelay (float delay) { this.delay = delay; return this; }
		// Yoyo: the odd loops run forward, the even ones back.
		public Tween SetLoops (int loops, LoopType loopType) { this.loops = loops; return this; }

		/// <summary>
		/// Tweens here move only when Engine.runFrame calls this with that frame's delta. DOTween
		/// updates its running tweens on its own each frame.
		/// </summary>
		internal static void advance (float deltaTime) {
			foreach (Tween tween in running.ToArray ()) tween.step (deltaTime);
		}
		internal static void kill (Component target, bool complete) {
			foreach (Tween tween in running.ToArray ()) {
				if (tween.target != target) continue;
				if (complete) tween.step (float.PositiveInfinity);
				running.Remove (tween);
			}
		}
		private void step (float deltaTime) {
			elapsed += deltaTime;
			if (elapsed < delay) return;
			if (from == null) from = read ();
			// Played time is capped at all loops, so a completing kill with infinite delta lands
			// exactly on the end and removes the tween.
			float played = Math.Min (elapsed - delay, duration * loops);
			int loop = Math.Min ((int)(played / duration), loops - 1);
			float t = played / duration - loop;
			if (loop % 2 == 1) t = 1 - t;
			if (ease != Ease.Linear) t = t * (2 - t);
			float[] now = new float[to.Length];
			for (int i = 0; i < to.Length; i++) now [i] = from [i] + (to [i] - from [i]) * t;
			write (now);
			if (played == duration * loops) running.Remove (this);
		}
	}

	public static class ShortcutExtensions {
		public static Tween DOFillAmount (this Image target, float endValue, float duration) {
			return new Tween (target, duration, new[] { endValue }, () => new[] { target.fillAmount }, v => target.fillAmount = v [0]);
		}
		public static Tween DOColor (this Image target, Color endValue, float duration) {
			return new Tween (target, duration, rgba (endValue), () => rgba (target.color), v => target.color = new Color (v [0], v [1], v [2], v [3]));
		}
		public static Tween DOFade (this Image target, float endValue, float duration) {
			return new Tween (target, duration, new[] { endValue }, () => new[] { target.color.a }, v => target.color = new Color (target.color.r, target.color.g, target.color.b, v [0]));
		}
		public static Tween DOScale (this Transform target, Vector3 endValue, float duration) {
			return new Tween (target, duration, xyz (endValue), () => xyz (target.localScale), v => target.localScale = new Vector3 (v [0], v [1], v [2]));
		}
		public static Tween DOMove (this Transform target, Vector3 endValue, float duration) {
			return new Tween (target, duration, xyz (endValue), () => xyz (target.position), v => target.position = new Vector3 (v [0], v [1], v [2]));
		}
		// Ends the target's tweens where they stand, or with complete at their end.
		public static void DOKill (this Component target, bool complete) { Tween.kill (target, complete); }

		private static float[] rgba (Color c) { return new[] { c.r, c.g, c.b, c.a }; }
		private static float[] xyz (Vector3 v) { return new[] { v.x, v.y, v.z }; }
	}
}
