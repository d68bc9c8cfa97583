// The host's part: what a scene file and the engine's serializer would give a component before its Awake.
// Inspector references that a builder does not set get a blank placeholder of the field's type (a
// manager the scene already holds is pointed at that one); arrays and lists start empty, strings empty,
// [Serializable] classes as new instances, as the serializer leaves them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class SceneObjects
{
	const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	static readonly Dictionary<Type, Component> managers = new Dictionary<Type, Component>();

	// Creates a root object (inactive while its components are set up), adds the components, lets
	// `setup` set what the builder sets itself, fills the rest, then activates it (Awake, OnEnable).
	public static GameObject Create(string name, Action<GameObject> setup, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type type in components)
		{
			Component c = go.AddComponent(type);
			if (IsManager(type))
			{
				managers[type] = c;
			}
		}
		if (setup != null)
		{
			setup(go);
		}
		foreach (MonoBehaviour behaviour in go.GetComponentsInChildren<MonoBehaviour>(true))
		{
			Fill(behaviour);
		}
		go.SetActive(true);
		return go;
	}

	// Forgets the managers of the scene before (the engine destroyed them with it).
	public static void BeginScene()
	{
		managers.Clear();
	}

	public static void Fill(object target)
	{
		for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(Instance))
			{
				// A reference hidden from the inspector was never set there: it stays null.
				if (!Serialized(f) || f.GetValue(target) != null || (f.IsDefined(typeof(HideInInspector)) && typeof(Object).IsAssignableFrom(f.FieldType)))
				{
					continue;
				}
				f.SetValue(target, Placeholder(f.FieldType, f.Name));
			}
		}
	}

	internal static bool Serialized(FieldInfo f)
	{
		if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute)))
		{
			return false;
		}
		return f.IsPublic || f.IsDefined(typeof(SerializeField));
	}

	static bool IsManager(Type type)
	{
		foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (f.FieldType == type)
			{
				return true;
			}
		}
		return false;
	}

	// What the serializer leaves in a string, array or list field: empty, not null (null for other types).
	internal static object EmptyValue(Type type)
	{
		if (type == typeof(string))
		{
			return "";
		}
		if (type.IsArray)
		{
			return Array.CreateInstance(type.GetElementType(), 0);
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			return Activator.CreateInstance(type);
		}
		return null;
	}

	static object Placeholder(Type type, string name)
	{
		object empty = EmptyValue(type);
		if (empty != null)
		{
			return empty;
		}
		if (type == typeof(GameObject))
		{
			return new GameObject(name);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			if (type.IsAbstract)
			{
				return null;
			}
			Component existing;
			if (managers.TryGetValue(type, out existing) && existing)
			{
				return existing;
			}
			if (type == typeof(Transform))
			{
				return new GameObject(name).transform;
			}
			GameObject holder = new GameObject(name);
			holder.SetActive(false);
			Component c = holder.AddComponent(type);
			if (c is Renderer)
			{
				// A renderer the scene held had its material.
				((Renderer)c).sharedMaterial = new Material((Shader)null);
			}
			if (IsManager(type))
			{
				managers[type] = c;
			}
			if (c is MonoBehaviour)
			{
				Fill(c);
			}
			holder.SetActive(true);
			return c;
		}
		if (typeof(Object).IsAssignableFrom(type))
		{
			if (type.IsAbstract)
			{
				return null;
			}
			Object asset = Resources.Blank(type);
			asset.name = name;
			return asset;
		}
		if (!type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			object value = Activator.CreateInstance(type);
			Fill(value);
			return value;
		}
		return null;
	}
}
