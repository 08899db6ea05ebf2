using UnityEngine;

/// <summary>
/// Pay settings (Data/PayJsonData), one row per PayJsonType: whether the offer is active, its
/// button text ("{0}" is the price), hint text, hint colours, close button, gift id, and for the
/// level gift the model type per level ("level=type,..."). The rows JsonCtrlBt and
/// HintTextDependOnBt hold the two global switches in their Active column.
/// </summary>
public class PayJsonData : SingletonBase<PayJsonData>
{
	private DataTable table = new DataTable("PayJsonData");

	/// <summary>
	/// Whether the pay buttons take their text from these settings rather than from PayData.
	/// </summary>
	public bool GetIsJsonCtrlBt()
	{
		return table.Get("JsonCtrlBt", "Active") == "1";
	}

	/// <summary>
	/// Whether hints are prefixed with the quoted button text.
	/// </summary>
	public bool GetHintTextDependOnBt()
	{
		return table.Get("HintTextDependOnBt", "Active") == "1";
	}

	public bool GetIsActivedState(PayJsonType type)
	{
		return table.Get(type.ToString(), "Active") == "1";
	}

	public string GetButtonText(PayJsonType type, float cost)
	{
		return string.Format(table.Get(type.ToString(), "ButtonText"), cost);
	}

	public string GetHintText(PayJsonType type)
	{
		return table.Get(type.ToString(), "HintText");
	}

	public Color GetHintTextColor(PayJsonType type)
	{
		return GetColor(type, "HintColor");
	}

	public Color GetHintTextShadowColor(PayJsonType type)
	{
		return GetColor(type, "ShadowColor");
	}

	public Color GetHintTextOutlineColor(PayJsonType type)
	{
		return GetColor(type, "OutlineColor");
	}

	public string GetCloseBtSprite(PayJsonType type)
	{
		return table.Get(type.ToString(), "CloseBtSprite");
	}

	public Vector3 GetCloseBtScale(PayJsonType type)
	{
		float[] v = table.GetFloatList(type.ToString(), "CloseBtScale");
		return new Vector3(v[0], v[1], v[2]);
	}

	/// <summary>
	/// The ChangwanGift's id (recorded once claimed); for KuiZengGiftBag its PayData/GiftData row.
	/// </summary>
	public int GetGiftID(PayJsonType type)
	{
		return int.Parse(table.Get(type.ToString(), "GiftID"));
	}

	/// <summary>
	/// The model shown by the level's gift ("BianShen", "ShenTong"), or null if the level has none.
	/// </summary>
	public string GetDaoJuModelType(PayJsonType type, int level)
	{
		foreach (string entry in table.GetList(type.ToString(), "ModelTypes"))
		{
			string[] pair = entry.Split('=');
			if (int.Parse(pair[0]) == level)
				return pair[1];
		}
		return null;
	}

	/// <summary>
	/// Colours are stored as "r,g,b,a" from 0 to 1.
	/// </summary>
	private Color GetColor(PayJsonType type, string column)
	{
		float[] c = table.GetFloatList(type.ToString(), column);
		return new Color(c[0], c[1], c[2], c[3]);
	}
}
