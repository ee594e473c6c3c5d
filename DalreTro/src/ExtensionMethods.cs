using System.Collections.Generic;
using UnityEngine;
using com.zalrenix.dalretro.util;
using DalreTro.UI;

/// <summary>
/// Extension methods used across the poker table, the utilities and the screens.
/// </summary>
public static class ExtensionMethods
{
	/// <summary>
	/// Moves t under parent with its local position, rotation and scale reset.
	/// </summary>
	public static void SetParentReset(this Transform t, Transform parent)
	{
		t.SetParent(parent, false);
		t.Reset();
	}

	public static void Reset(this Transform t)
	{
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	/// <summary>
	/// Resets t while its children keep their places in the world.
	/// </summary>
	public static void ResetOnlyParent(this Transform t)
	{
		List<Transform> childs = new List<Transform>();
		foreach (Transform child in t)
			childs.Add(child);
		foreach (Transform child in childs)
			child.SetParent(null, true);
		t.Reset();
		foreach (Transform child in childs)
			child.SetParent(t, true);
	}

	/// <summary>
	/// The counterpart of WorldInfo.equallTo: world position and rotation, local scale.
	/// </summary>
	public static void SetWorldInfo(this Transform t, WorldInfo wInfo)
	{
		t.position = wInfo.position;
		t.rotation = wInfo.rotation;
		t.localScale = wInfo.scaling;
	}

	public static Vector3 ArrangeChilds(this Transform parent)
	{
		return C.ArrangeChilds(parent);
	}

	public static void DestroyChilds(this Transform parent)
	{
		foreach (Transform child in parent)
			Object.Destroy(child.gameObject);
	}

	/// <summary>
	/// "RRGGBB", with or without a leading '#', as sent in table_color; "FF8000" gives orange.
	/// </summary>
	public static Color HexToColor(this string hex)
	{
		hex = hex.TrimStart('#');
		byte r = System.Convert.ToByte(hex.Substring(0, 2), 16);
		byte g = System.Convert.ToByte(hex.Substring(2, 2), 16);
		byte b = System.Convert.ToByte(hex.Substring(4, 2), 16);
		return new Color(r / 255f, g / 255f, b / 255f);
	}

	public static string GetFormatedNumber(this double number)
	{
		return Utils.GetFormatedNumber(number);
	}
}
