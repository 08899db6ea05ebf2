using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// The revive tutorial inside RebornBox, after the upgrade tutorial: a hand bobs over the revive
/// button until the box closes. It is shown once.
/// </summary>
public class RebornGuide : MonoBehaviour
{
	public static RebornGuide Instance;

	public Transform Hand;

	private Sequence handSequence;

	/// <summary>
	/// Called by RebornBox.Init: the guide waits hidden in the box.
	/// </summary>
	public void Init()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		PlayerData.Instance.SetShowRebornGuide(false);
		gameObject.SetActive(true);

		Hand.localPosition = new Vector3(40, -150, 0);
		// Bobs toward the button, like UpgradeGuide's hand.
		handSequence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
		handSequence.Append(HOTween.To(Hand, 0.5f, new TweenParms().Prop("localPosition", new Vector3(25, -130, 0))));
		handSequence.Play();
	}

	public void Hide()
	{
		if (handSequence != null)
		{
			HOTween.Kill(handSequence);
			handSequence = null;
		}
		gameObject.SetActive(false);
	}
}
