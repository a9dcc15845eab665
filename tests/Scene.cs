/*
 * Builds test objects. New and Object tag a fresh object, with New naming it after the component
 * type and Object after the tag. Wire fills a script's unset fields, and Active lists the active
 * indices in ascending order.
 */
using System;
using System.Linq;
using System.Reflection;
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

	public static Collider Trigger(string tag) => Object(tag).AddComponent<Collider>();

	/// <summary>
	/// Wires every unset public field with a new object, as a scene does: arrays get 20 objects, inactive.
	/// </summary>
	public static T Wire<T>(T script) where T : Component
	{
		// Only null public fields declared on T itself are filled, so value types, inherited
		// fields and fields a test set first stay untouched.
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.GetValue(script) == null))
		{
			if (!field.FieldType.IsArray)
			{
				field.SetValue(script, Make(field.FieldType, true));
				continue;
			}
			var items = Array.CreateInstance(field.FieldType.GetElementType(), 20);
			for (int i = 0; i < items.Length; i++) items.SetValue(Make(items.GetType().GetElementType(), false), i);
			field.SetValue(script, items);
		}
		return script;
	}

	/// <summary>
	/// GameObject fields come out active and GameObject array elements inactive. Other
	/// non-component types need a parameterless constructor.
	/// </summary>
	static object Make(Type type, bool active) =>
		type == typeof(GameObject) ? Object(active: active)
		: typeof(Component).IsAssignableFrom(type) ? new GameObject(type.Name).AddComponent(type)
		: Activator.CreateInstance(type);

	public static int[] Active(GameObject[] objects) => Enumerable.Range(0, objects.Length).Where(i => objects[i].activeInHierarchy).ToArray();
}
