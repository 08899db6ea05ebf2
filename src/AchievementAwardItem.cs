/*
 * Shows one award entry as an icon sprite and a count label.
 */
using UnityEngine;

public class AchievementAwardItem : MonoBehaviour
{
    public tk2dSprite iconSprite;
    public tk2dTextMesh numText;


    // Use this for initialization
    public void InitItem(int count, string iconName)
    {
        numText.text = count.ToString();
        iconSprite.SetSprite(iconName);
    }
}
