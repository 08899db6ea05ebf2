/*
 * Limits which layers the UI cameras raycast against, so that only the topmost dialog takes input.
 * Awake stores the static Instance, and Init caches this object's camera and the cameras on the
 * objects named DialogCamera and DialogCamera2. SetEventLayer(UIBoxType) maps a dialog type to an
 * EventLayer. The EventLayer overload then gives every cached camera the same mask. UICamera and
 * DialogCamera1 are expected to be set by Init before any mask is assigned, while DialogCamera2
 * may be absent and is skipped.
 */
using UnityEngine;

/// <summary>
/// Guarantees the tk2dUICamera that Init fetches from this same object.
/// </summary>
[RequireComponent(typeof(tk2dUICamera))]
public class EventLayerController : MonoBehaviour {

    public static EventLayerController Instance;

    private tk2dUICamera UICamera;
    private tk2dUICamera DialogCamera1;
    private tk2dUICamera DialogCamera2;

    private GameObject CameraObj;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The null checks keep cameras found by an earlier call. GameObject.Find only returns active
    /// objects, so a dialog camera that is inactive at this point stays unassigned until a later
    /// Init. CameraObj serves only as scratch between the two lookups.
    /// </summary>
    public void Init()
	{
	    if(UICamera == null)
	    {
            UICamera = this.transform.GetComponent<tk2dUICamera>();
	    }

	    CameraObj = GameObject.Find("DialogCamera");
	    if (DialogCamera1 == null && CameraObj != null)
	    {
            DialogCamera1 = CameraObj.GetComponent<tk2dUICamera>();
	    }


        CameraObj = GameObject.Find("DialogCamera2");
        if (DialogCamera2 == null && CameraObj != null)
        {
            DialogCamera2 = CameraObj.GetComponent<tk2dUICamera>();
        }
	}

    /// <summary>
    /// Types not listed here leave the current masks unchanged. ResumeBox turns raycasting off on
    /// all cameras.
    /// </summary>
    public void SetEventLayer(UIBoxType boxType)
    {
        switch (boxType)
        {
            case UIBoxType.MainInterface:
            case UIBoxType.ModelBox:
            case UIBoxType.DuplicateBox:
            case UIBoxType.PlayerUI:
                SetEventLayer(EventLayer.UI);
                break;
            case UIBoxType.SignInBox:
            case UIBoxType.SettingBox:
            case UIBoxType.QuitGameBox:
            case UIBoxType.TurnplateBox:
            case UIBoxType.KeyConversionBox:
            case UIBoxType.ConversionCenterBox:
            case UIBoxType.StrengthBox:
            case UIBoxType.LevelInfoBox:
            case UIBoxType.AoteJiazhuBox:
            case UIBoxType.AotemanZaohuan:
            case UIBoxType.LockWuJinBox:
            case UIBoxType.AchievementBox:
            case UIBoxType.MeiriAchievementBox:
            case UIBoxType.ActivityBox:
            case UIBoxType.ComplainBox:
            case UIBoxType.SkillBox:
            case UIBoxType.ProtectShieldBox:
            case UIBoxType.GamePayBox:
            case UIBoxType.RebornBox:
            case UIBoxType.PauseBox:
            case UIBoxType.ScoreBox:
            case UIBoxType.MissionBox:
                SetEventLayer(EventLayer.Dialog);
                break;
            case UIBoxType.SignInRewardBox:
            case UIBoxType.GameModelBox:
            case UIBoxType.ExitGameBox:
                SetEventLayer(EventLayer.SecondDialog);
                break;
            case UIBoxType.ShopBox:
            case UIBoxType.OneKeyFullLevelBox:
                SetEventLayer(EventLayer.ThirdDialog);
                break;
            case UIBoxType.GiftBox:
            case UIBoxType.ShopSureBox:
                SetEventLayer(EventLayer.FourthDialog);
                break;
            case UIBoxType.ResumeBox:
                SetEventLayer(EventLayer.Nothing);
                break;
        }
    }

    /// <summary>
    /// Each mask is a single bit, 1 &lt;&lt; n for layer n: 32 is layer 5, and 4096, 8192, 16384
    /// and 32768 are layers 12 to 15. A mask of 0 hits no layer, and -1 sets every bit, so it hits
    /// all layers.
    /// </summary>
    public void SetEventLayer(EventLayer layer)
    {
        switch (layer)
        {
            case EventLayer.Nothing:
                UICamera.AssignRaycastLayerMask(0);
                DialogCamera1.AssignRaycastLayerMask(0);
                if(DialogCamera2 != null)
                DialogCamera2.AssignRaycastLayerMask(0);
                break;
            case EventLayer.EveryThing:
                UICamera.AssignRaycastLayerMask(-1);
                DialogCamera1.AssignRaycastLayerMask(-1);
                if (DialogCamera2 != null)
                    DialogCamera2.AssignRaycastLayerMask(-1);
                break;
            case EventLayer.UI:
                UICamera.AssignRaycastLayerMask(32);
                DialogCamera1.AssignRaycastLayerMask(32);
                if (DialogCamera2 != null)
                    DialogCamera2.AssignRaycastLayerMask(32);
                break;
            case EventLayer.Dialog:
                UICamera.AssignRaycastLayerMask(4096);
                DialogCamera1.AssignRaycastLayerMask(4096);
                if (DialogCamera2 != null)
                    DialogCamera2.AssignRaycastLayerMask(4096);
                break;
            case EventLayer.SecondDialog:
                UICamera.AssignRaycastLayerMask(8192);
                DialogCamera1.AssignRaycastLayerMask(8192);
                if (DialogCamera2 != null)
                    DialogCamera2.AssignRaycastLayerMask(8192);
                break;
            case EventLayer.ThirdDialog:
                UICamera.AssignRaycastLayerMask(16384);
                DialogCamera1.AssignRaycastLayerMask(16384);
                if (DialogCamera2 != null)
                    DialogCamera2.AssignRaycastLayerMask(16384);
                break;
            case EventLayer.FourthDialog:
                UICamera.AssignRaycastLayerMask(32768);
                DialogCamera1.AssignRaycastLayerMask(32768);
                if (DialogCamera2 != null)
                    DialogCamera2.AssignRaycastLayerMask(32768);
                break;
        }
    }

}
