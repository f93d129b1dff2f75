// Small working replacement for DOTween (DG.Tweening), written from its callers: ToAlpha, DOPunchScale and OnComplete.
// Tweens advance on the engine's frames by Time.deltaTime, from an updater object in the scene, as DOTween's own does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// A value that moves from its start to its end over its duration, then runs its OnComplete once.
	/// </summary>
	public class Tween
	{
		static readonly List<Tween> s_Tweens = new List<Tween>();
		static GameObject s_Updater;
		
		readonly float m_Duration;
		readonly Action<float> m_Apply;		// 進み具合（0〜1）を値にする
		float m_Elapsed;
		Action m_OnComplete;
		
		internal Tween(float duration, Action<float> apply)
		{
			if(s_Updater == null){
				// 新しいシーン：前のシーンのトゥイーンは捨てる
				s_Tweens.Clear();
				s_Updater = new GameObject("[DOTween]");
				s_Updater.AddComponent<DOTweenComponent>();
			}
			m_Duration = duration;
			m_Apply = apply;
			s_Tweens.Add(this);
		}
		
		public Tween OnComplete(Action action)
		{
			m_OnComplete = action;
			return this;
		}
		
		class DOTweenComponent : MonoBehaviour
		{
			void Update()
			{
				foreach(Tween tween in s_Tweens.ToArray()){
					tween.m_Elapsed = Math.Min(tween.m_Elapsed + Time.deltaTime, tween.m_Duration);
					// Progress is applied linearly in this stub, with no ease, unlike DOTween,
					// which eases tweens by default.
					tween.m_Apply(tween.m_Elapsed / tween.m_Duration);
					if(tween.m_Elapsed >= tween.m_Duration){
						s_Tweens.Remove(tween);
						tween.m_OnComplete?.Invoke();
					}
				}
			}
		}
	}
	
	public static class DOTween
	{
		/// <summary>
		/// Fades the colour's alpha to endValue over duration.
		/// </summary>
		public static Tween ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration)
		{
			float start = getter().a;
			return new Tween(duration, t => {
				Color color = getter();
				color.a = start + (endValue - start) * t;
				setter(color);
			});
		}
	}
	
	public static class ShortcutExtensions
	{
		/// <summary>
		/// Shakes the scale by punch, vibrato times out and back (elasticity: how far past the start it swings back), and brings it back to where it was.
		/// </summary>
		public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
		{
			Vector3 start = target.localScale;
			return new Tween(duration, t => {
				float swing = (float)Math.Sin(Math.PI * vibrato * t);
				target.localScale = t < 1f ? start + punch * (swing < 0f ? swing * elasticity : swing) : start;
			});
		}
	}
}
