/*
 * Dims the screen behind dialogs by fading a sprite. Init stores the component as the static
 * Instance, activates it and caches its sprite and renderer. Show then picks a layer, a sorting
 * order and a target color from the dialog type, and tweens the sprite's color toward that target.
 * Init must run before Show, because Show uses the cached sprite and renderer.
 */
using UnityEngine;
using DG.Tweening;

public class BlackBgControl : MonoBehaviour {

    [HideInInspector]
    public static BlackBgControl Instance;

    tk2dSprite blackBg;
    Renderer renderer;

    int layer;
    int sortingOrder;
    Color color;

    public void Init()
    {
        Instance = this;

        gameObject.SetActive(true);

        blackBg = GetComponent<tk2dSprite>();
        renderer = GetComponent<Renderer>();
    }

    /// <summary>
    /// Dialog types missing from the switch keep the layer, order and color from the previous call.
    /// Before any matching call these are zero and a fully transparent color. For example,
    /// SettingBox gives layer 12, order 20 and alpha 0.66, while MainInterface fades to alpha 0,
    /// which hides the dimming. A showTime of 0 applies the color at once.
    /// </summary>
    public void Show(UIBoxType dialogType, float showTime = 0)
    {
        switch (dialogType)
        {
            case UIBoxType.MainInterface:
            case UIBoxType.ModelBox:
            case UIBoxType.DuplicateBox:
            case UIBoxType.GameModelBox:
            case UIBoxType.ResumeBox:
            case UIBoxType.PlayerUI:
            case UIBoxType.MissionBox:
                
                layer = 5;
                sortingOrder = 0;
                color = new Color(1, 1, 1, 0);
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

                layer = 12;
                sortingOrder = 20;
                color = new Color(1, 1, 1, 0.66f);
                break;
            case UIBoxType.SignInRewardBox:
            case UIBoxType.ExitGameBox:

                layer = 13;
                sortingOrder = 40;
                color = new Color(1, 1, 1, 0.66f);
                break;
            case UIBoxType.ShopBox:
            case UIBoxType.OneKeyFullLevelBox:
                layer = 14;
                sortingOrder = 60;
                color = new Color(1, 1, 1, 0.66f);
                break;
            case UIBoxType.GiftBox:
            case UIBoxType.ShopSureBox:
                layer = 15;
                sortingOrder = 80;
                color = new Color(1, 1, 1, 0.66f);
                break;
        }

        gameObject.layer = layer;
        renderer.sortingOrder = sortingOrder;

        // Killing the tween with the shared id first stops an earlier, unfinished fade from
        // writing the color at the same time as the new one.
        DOTween.Kill("BlackBgTween");

        DOTween.To(() => blackBg.color, x => blackBg.color = x, color, showTime).SetId("BlackBgTween");
    }
}
