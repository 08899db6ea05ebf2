// Stand-in for DOTween's hidden component: a DontDestroyOnLoad object, made on the first tween
// (and again if destroyed, which drops the tweens it held), that advances every live tween each
// frame on scaled time. Tweens whose target object was destroyed, or that throw, are killed.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal class DOTweenRunner : MonoBehaviour
	{
		static DOTweenRunner instance;
		static readonly List<Tween> none = new List<Tween>();
		readonly List<Tween> tweens = new List<Tween>();

		// The live tweens (none while no runner exists).
		internal static List<Tween> Tweens
		{
			get { return instance != null ? instance.tweens : none; }
		}

		internal static void Add(Tween tween)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<DOTweenRunner>();
			}
			instance.tweens.Add(tween);
		}

		void Update()
		{
			// Callbacks may kill or start tweens, so run over a copy.
			foreach (Tween tween in tweens.ToArray())
			{
				if (!tween.killed && tween.TargetGone)
				{
					tween.killed = true;
				}
				try
				{
					if (!tween.killed)
					{
						tween.Advance(Time.deltaTime);
					}
				}
				catch (System.Exception e)
				{
					// Like DOTween's safe mode: a tween whose setter or callback throws is killed and logged.
					tween.killed = true;
					EngineHost.ReportError("DOTween: a tween threw " + e.GetType().Name + ": " + e.Message);
				}
			}
			tweens.RemoveAll(t => t.killed);
		}
	}
}
