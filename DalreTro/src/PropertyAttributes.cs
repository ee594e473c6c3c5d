/*
 * Two field attributes carry settings for the inspector. AssetNames holds either a folder path
 * with an optional type string or an explicit list of names. DualRange holds a minimum and a
 * maximum.
 */
using System;

[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
public class AssetNames : UnityEngine.PropertyAttribute {
	public string path;
	public string type;
	public string[] names;
	
	public AssetNames (string path) {
		this.path = path;
		this.type = string.Empty;
	}
	
	public AssetNames (string path, string type) {
		this.path = path;
		this.type = type;
	}

	/// <summary>
	/// This constructor leaves path and type null, so code reading it must check names before path.
	/// </summary>
	public AssetNames (string[] names) {
		this.names = names;
	}
}


[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
public class DualRange : UnityEngine.PropertyAttribute {
	public float min;
	public float max;

	public DualRange (float min, float max) {
		this.min = min;
		this.max = max;
	}
}
