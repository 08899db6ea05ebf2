/*
 * One row of the conversion center, which spends a configured amount of one item to give one
 * target item. InitItem reads the material and target from ConversionCenterData and the current
 * counts from PlayerData. It enables the button only when there is enough material, then refreshes
 * the icons, count, progress bar and name. Buy plays delayed feedback, moves the items in
 * PlayerData and calls InitItem again, so the texts and button state follow the new counts.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ConversionItem : MonoBehaviour
{
    public tk2dSprite TargetIcon;
    public tk2dSprite MaterialIcon;
    public EasyFontTextMesh MaterialCount;      
    public GameObject ProgressBar;
    public EasyFontTextMesh targetDescription;
    public GameObject BtnCover;
    public ParticleSystem TargetPS;
    public BoxCollider ConverBt;

    private int conversionItemId;

    /// <summary>
    /// Both are refreshed on every InitItem.
    /// </summary>
    public int curCount;
    public int chargeCount;

    private PlayerData.ItemType itemType;
    private string targetItemType;

    public void InitItem(int id)
    {
        conversionItemId = id;
        itemType = ConversionCenterData.Instance.GetItemType(conversionItemId);
        targetItemType = ConversionCenterData.Instance.GetTargetItemType(conversionItemId);
        chargeCount = ConversionCenterData.Instance.GetMaterialCount(conversionItemId);
        curCount = SingletonBase<PlayerData>.Instance.GetItemNum(itemType);

        // For example, 3 owned and 5 needed disables the collider and shows the cover.
        if (curCount < chargeCount)
        {
            ConverBt.enabled = false;
            BtnCover.SetActive(true);
        }
        else
        {
            ConverBt.enabled = true;
            BtnCover.SetActive(false);
        }
        SetTargetIcon();
        SetMaterialIcon();
        SetMaterialCount();
        SetDescription();
    }
    /// 目标物品的状态
    private void SetTargetIcon()
    {
        TargetIcon.SetSprite(ConversionCenterData.Instance.GetTargetIcon(conversionItemId));

        // The target count is looked up by its string type, while the material count uses the
        // enum.
        int curTargetCount = SingletonBase<PlayerData>.Instance.GetItemNum(targetItemType);
        // Expects a child named "Count" that holds a text mesh under the target icon.
        TargetIcon.transform.FindChild("Count").GetComponent<EasyFontTextMesh>().text = curTargetCount.ToString();

    }

    /// 消耗物品的状态
    private void SetMaterialIcon()
    {

        MaterialIcon.SetSprite(ConversionCenterData.Instance.GetMaterialIcon(conversionItemId));

    }

    private void SetMaterialCount()
    {
        MaterialCount.text = curCount + "/" + chargeCount;
        // The cast keeps the fraction, so 3/5 gives 0.6 rather than 0. Having more than enough,
        // such as 12/5, passes 2.4.
        ProgressBar.GetComponent<ProgressBar>().SetProgress((float)curCount / chargeCount);
    }

    private void SetDescription()
    {
        targetDescription.text = ConversionCenterData.Instance.GetTargetName(conversionItemId);
    }

    public void ConvertBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Magnet, 101);
        Buy();
    }

    /// <summary>
    /// Buy does not check the material count itself. Only the collider state set by InitItem guards
    /// it.
    /// </summary>
    public void Buy()
    {
        StartCoroutine("PlayGetSountIE");
        // The effect is stopped by name before it restarts, so quick clicks don't run two scale
        // sequences at once. The sound coroutine is not stopped, so each click queues its own
        // sound.
        StopCoroutine("ShowGetTargetEffect");
        StartCoroutine("ShowGetTargetEffect");
        SingletonBase<PlayerData>.Instance.ReduceItemNum(itemType, chargeCount);
        SingletonBase<PlayerData>.Instance.AddItemNum(targetItemType, 1);
        InitItem(conversionItemId);
    }

    IEnumerator PlayGetSountIE()
    {
        yield return new WaitForSeconds(0.5f);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
    }


    public IEnumerator ShowGetTargetEffect()
    {
        // Scale is reset to 1 before growing to 1.5 over 0.3s. Particles restart at 0.15s, and the
        // icon shrinks back to 1 after 0.3s.
        TargetIcon.transform.localScale = Vector3.one;
        TargetIcon.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.3f).SetEase(Ease.OutBack);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Magnet, 101);
        TargetPS.Stop();
        yield return new WaitForSeconds(0.15f);
        TargetPS.Play();
        yield return new WaitForSeconds(0.15f);
        TargetIcon.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack);
    }
}
