// Stand-in for DOTween (DG.Tweening): a local Y move over frames of the engine stand-in, and its completion callback.
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		internal TweenCallback onComplete;
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
		{
			var tween = new Tweener();
			float from = target.localPosition.y, elapsed = 0;
			Engine.tweens.Add(deltaTime =>
			{
				if (!target) return true;
				elapsed += deltaTime;
				var p = target.localPosition;
				p.y = from + (endValue - from) * Mathf.Clamp01(elapsed / duration);
				target.localPosition = p;
				if (elapsed < duration - 1e-4f) return false;
				tween.onComplete?.Invoke();
				return true;
			});
			return tween;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tweener
		{
			tween.onComplete = action;
			return tween;
		}
	}
}
