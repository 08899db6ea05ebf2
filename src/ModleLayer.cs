/*
 * Assigns renderer sorting orders so road pieces and items draw in a fixed sequence, in edit mode
 * as well as in play mode. For road-like types, it applies OrderInLayer to each direct child that
 * has a Renderer. For items, it picks a hard-coded order from the main texture name of the
 * object's own shared material.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class ModleLayer : MonoBehaviour
{
    public enum ModelType
    {
        Road,
        Surface,
        RoadSides,
        Item
    }
    public ModelType curModleType;
    public int OrderInLayer;
    public bool ApplyNow = false;

    /// <summary>
    /// Within the same sorting layer, a higher sortingOrder draws later, on top of lower ones.
    /// </summary>
    private void ApplySortOrder()
    {
        switch (curModleType)
        {
            case ModelType.Road:
            case ModelType.Surface:
            case ModelType.RoadSides:
                // Only direct children are visited, not the object itself or deeper descendants.
                int childNum = transform.childCount;
                for (int i = 0; i < childNum; i++)
                {
                    if (transform.GetChild(i).GetComponent<Renderer>() != null)
                        transform.GetChild(i).GetComponent<Renderer>().sortingOrder = OrderInLayer;
                }
                break;

            case ModelType.Item:
                // Item ignores OrderInLayer, and a texture name matching none of the checks leaves
                // sortingOrder unchanged.
                if (transform.GetComponent<Renderer>() != null)
                {


                    // CompareTo returning 0 means the names are equal; each branch maps one or two
                    // texture names to a fixed order between 5 and 13.
                    if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("hozhangaiwu") == 0 || (transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("slzhangaiwu") == 0)
                    {
                        transform.GetComponent<Renderer>().sortingOrder =  5;
                    }
                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("zaw") == 0 || (transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("zaw_huang") == 0)
                    { 
                        transform.GetComponent<Renderer>().sortingOrder = 6; }
                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("nld") == 0)
                    { transform.GetComponent<Renderer>().sortingOrder = 7; }
                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("daoju") == 0)
                    { transform.GetComponent<Renderer>().sortingOrder = 8; }
                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("shaludaoju uv") == 0)
                    {
                        transform.GetComponent<Renderer>().sortingOrder = 9;
                    }
                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("zhiwu") == 0)
                    { transform.GetComponent<Renderer>().sortingOrder = 11; }

                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("nmw") == 0)
                    { transform.GetComponent<Renderer>().sortingOrder = 12; }
                    else if ((transform.GetComponent<Renderer>().sharedMaterial.mainTexture).name.CompareTo("xiaoguai") == 0)
                    { transform.GetComponent<Renderer>().sortingOrder = 13; }
                }
                break;
        }

    }

}
