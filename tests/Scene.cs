using UnityEngine;

/// <summary>Builds scene objects as the editor would hold them.</summary>
static class Scene
{
	public static T New<T>(string tag = "Untagged") where T : Component
	{
		return new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();
	}

	public static GameObject Object(string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(tag) { tag = tag };
		go.SetActive(active);
		return go;
	}
}
