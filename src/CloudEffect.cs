/*
 * Makes every mesh under this object ripple like a waving cloud. OnEnable walks the hierarchy once
 * and stores each mesh-bearing transform beside a copy of its starting vertices, in two parallel
 * lists. LateUpdate then rebuilds each tk2d sprite's vertices from those stored bases every frame,
 * so the offsets never accumulate.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class CloudEffect : MonoBehaviour
{
    public bool useOriginal;
    public float scale = 10.0f;
    public float speed = 1.0f;

    private List<Vector3[]> baseHeightList = new List<Vector3[]>();
    private List<Transform> CloudTranList = new List<Transform>();

    void OnEnable()
    {
        // Clearing first keeps a re-enable from recording the same meshes twice and misaligning
        // the two parallel lists.
        CloudTranList.Clear();
        baseHeightList.Clear();
        GetTransformList(transform);
    }

    void GetTransformList(Transform Tran)
    {
        if (Tran.GetComponent<MeshFilter>() != null)
        {
            CloudTranList.Add(Tran);
            Mesh mesh = Tran.GetComponent<MeshFilter>().mesh;
            baseHeightList.Add(mesh.vertices);
        }
        for (int i = 0; i < Tran.childCount; i++)
        {
            GetTransformList(Tran.GetChild(i));
        }
    }

    void LateUpdate()
    {
        for (int i = 0; i < CloudTranList.Count; i++)
        {
            PlaneFlash(CloudTranList[i], baseHeightList[i]);
        }
    }

    void PlaneFlash(Transform Tran, Vector3[] baseHeight)
    {
        if (Tran.GetComponent<tk2dSprite>() != null)
        {
            Mesh mesh = Tran.GetComponent<MeshFilter>().mesh;
            Vector3[] vertices = new Vector3[baseHeight.Length];
            for (int i = 0; i < vertices.Length; i++)
            {
                Vector3 vertex = baseHeight[i];
                if (useOriginal)
                {
                    // A single sine wave of amplitude scale; with scale 10, the y offset spans -10
                    // to 10.
                    vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale;
                }
                else
                {
                    // Two half-amplitude waves, phased by different coordinates; each adds at most
                    // scale/2, so the combined peak still stays within scale.
                    vertex.y += Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y) * (scale * 0.5f) + Mathf.Sin(Time.time * speed + baseHeight[i].z + baseHeight[i].y) * (scale * 0.5f);
                }
                vertices[i] = vertex;
            }
            mesh.vertices = vertices;
            mesh.RecalculateNormals();
        }
    }
}
