// Stand-in for HOTween's hidden component: a DontDestroyOnLoad object, made on the first tween
// (and again if destroyed, which drops the tweens it held), that advances every live tween and
// sequence each frame. Those whose target object was destroyed are killed.
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	internal class HOTweenRunner : MonoBehaviour
	{
		static HOTweenRunner instance;
		static readonly List<ABSTweenComponent> none = new List<ABSTweenComponent>();
		readonly List<ABSTweenComponent> components = new List<ABSTweenComponent>();

		// The live tweens and sequences (none while no runner exists).
		internal static List<ABSTweenComponent> Components
		{
			get { return instance != null ? instance.components : none; }
		}

		internal static void Add(ABSTweenComponent component)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("[HOTween]");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<HOTweenRunner>();
			}
			instance.components.Add(component);
		}

		void Update()
		{
			// Callbacks may kill or start tweens, so run over a copy.
			foreach (ABSTweenComponent component in components.ToArray())
			{
				if (!component.killed && component.TargetGone)
				{
					component.killed = true;
				}
				if (!component.killed && components.Contains(component))
				{
					component.Advance();
				}
			}
			components.RemoveAll(c => c.killed);
		}
	}
}
