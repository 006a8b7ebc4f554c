// Stand-in for the Unity engine (not Unity's code): objects, components and the attributes the
// scripts use, with only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object tests false, as in Unity.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		// Copies a GameObject with its components and their field values into the scene.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				copy.Add((Component)c.MemberwiseClone());
			return copy as T;
		}

		// Removes the object at the end of the frame.
		public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		// An array of the very type asked for, so that callers may cast it.
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Host.scene.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			Host.scene.Add(this);
		}

		public Component AddComponent(Type componentType) => Add((Component)Activator.CreateInstance(componentType));
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Calls the method on every script of this object; one written without the parameter is
		// called without it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Host.Call(b, methodName, value);
		}

		internal Component Add(Component c)
		{
			c.gameObject = this;
			// As Unity's serializer does: public lists are never null, and a copy gets lists of its own.
			foreach (var f in c.GetType().GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
			{
				object list = f.GetValue(c);
				f.SetValue(c, list == null ? Activator.CreateInstance(f.FieldType) : Activator.CreateInstance(f.FieldType, list));
			}
			components.Add(c);
			Host.Call(c, "Awake", null);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public void Translate(Vector3 translation) => position += translation;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class HideInInspector : Attribute { }

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
