/*
 * A three-step tutorial overlay with an animated pointing hand. Show hides the reborn hint,
 * enables only the first button and loops the hand toward it. UpgradeOnClick opens GameModelBox
 * and moves the hand to the second button. SecondUpgradeOnClick clears the upgrade-guide flag and
 * points at the back button. BackOnClick closes the box and the overlay, then may start
 * RebornGuide. Each later step kills myQuence before building a new one.
 */
using Holoville.HOTween;
using UnityEngine;

public class UpgradeGuide : MonoBehaviour {

    public static UpgradeGuide Instance;

    public GameObject UpgradeBtn;
    public GameObject SecondUpgradeBtn;
    public GameObject BackBtn;

    public Transform Hand;
    public Transform HandPS;

    private Sequence myQuence;

    public void Show()
    {
        RebornBox.Instance.HintText.gameObject.SetActive(false);

        gameObject.SetActive(true);
        UpgradeBtn.SetActive(true);
        SecondUpgradeBtn.SetActive(false);
        BackBtn.SetActive(false);

        Hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        Hand.localPosition = new Vector3(55, -38, 0);
        HandPS.localPosition = new Vector3(-4, 22, 0);
        // Yoyo loops move the hand out and back in 0.5 s legs, so 300 loops last about 150 s.
        myQuence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        myQuence.Append(HOTween.To(Hand, 0.5f, new TweenParms().
            Prop("localPosition", new Vector3(37, -11, 0))));
        myQuence.Play();
    }

    void UpgradeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        GameModelBox.Instance.Show();

        UpgradeBtn.SetActive(false);
        SecondUpgradeBtn.SetActive(true);
        BackBtn.SetActive(false);

        // Kill the running sequence first, or it would keep tweening Hand toward the previous
        // target over the new position.
        HOTween.Kill(myQuence);
        // Hand and its particle offset are repositioned together so the effect stays on the hand
        // after rotating it.
        Hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
        Hand.localPosition = new Vector3(-56, -307, 0);
        HandPS.localPosition = new Vector3(-99, -343, 0);
        myQuence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        myQuence.Append(HOTween.To(Hand, 0.5f, new TweenParms().
            Prop("localPosition", new Vector3(-35, -295, 0))));
        myQuence.Play();
    }

    void SecondUpgradeOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

        PlayerData.Instance.SetShowUpgradeGuide(false);

        UpgradeBtn.SetActive(false);
        SecondUpgradeBtn.SetActive(false);
        BackBtn.SetActive(true);

        HOTween.Kill(myQuence);
        Hand.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
        Hand.localPosition = new Vector3(152, 155, 0);
        HandPS.localPosition = new Vector3(197, 194, 0);
        myQuence = new Sequence(new SequenceParms().Loops(300, LoopType.Yoyo));
        myQuence.Append(HOTween.To(Hand, 0.5f, new TweenParms().
            Prop("localPosition", new Vector3(128, 140, 0))));
        myQuence.Play();
    }

    void BackOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
        GameModelBox.Instance.Hide();
        gameObject.SetActive(false);

        // The reborn guide follows only while its own PlayerData flag is still set.
        if (PlayerData.Instance.GetShowRebornGuide())
        {
            RebornGuide.Instance.Show();
        }
    }
}
