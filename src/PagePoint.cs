using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Page dots under the hero carousel: one dot per page in a centred row, and a marker on the
/// current page that wraps at both ends like the carousel.
/// </summary>
public class PagePoint : MonoBehaviour
{
	//一个页点(作为复制模板)
	public GameObject PointObj;
	//当前页标记
	public Transform CurPointTran;
	//页点间距
	public float Space = 30f;

	private List<Transform> points = new List<Transform>();
	private int pageCount;
	private int pageIndex;

	/// <summary>
	/// The first call lays out the dots; every call moves the marker to pageIndex.
	/// </summary>
	public void Init(int pageCount, int pageIndex, bool firstInit)
	{
		this.pageCount = pageCount;
		if (firstInit)
		{
			CreatePoints();
		}
		SetPage(pageIndex);
	}

	public void NextPage()
	{
		SetPage(pageIndex + 1 >= pageCount ? 0 : pageIndex + 1);
	}

	public void PrePage()
	{
		SetPage(pageIndex - 1 < 0 ? pageCount - 1 : pageIndex - 1);
	}

	void CreatePoints()
	{
		if (points.Count == 0)
		{
			points.Add(PointObj.transform);
		}
		while (points.Count < pageCount)
		{
			Transform point = ((GameObject)Object.Instantiate(PointObj)).transform;
			point.SetParent(PointObj.transform.parent, false);
			points.Add(point);
		}
		// Centred row: with 5 dots and a space of 30 they sit at -60, -30, 0, 30, 60.
		for (int i = 0; i < points.Count; i++)
		{
			points[i].gameObject.SetActive(i < pageCount);
			points[i].localPosition = new Vector3((i - (pageCount - 1) * 0.5f) * Space, 0f, 0f);
		}
	}

	void SetPage(int index)
	{
		pageIndex = index;
		CurPointTran.localPosition = points[pageIndex].localPosition;
	}
}
