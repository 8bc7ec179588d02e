// Stand-in for the Unity engine, which is not here and is not rebuilt: objects, components and
// behaviours, only as far as the scripts in src/, the example and the tests use them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>A working copy of original, its components copied, placed at position.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				if (k is MonoBehaviour)
					((MonoBehaviour)k).started = false;
				copy.components.Add (k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) { active = value; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		/// <summary>The first active object of the scene with that name, or null.</summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.active && o.name == name);
		}

		/// <summary>Adds a component; a public GUIStyle field left null gets a style named after the
		/// field, as a scene's serialized fields are never null.</summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			foreach (FieldInfo f in typeof (T).GetFields ())
				if (f.FieldType == typeof (GUIStyle) && f.GetValue (c) == null)
					f.SetValue (c, new GUIStyle { name = f.Name });
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs routine up to its first yield now, and on across the frames.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.routines.Add (routine);
		}

		/// <summary>Calls a message method, private or not, as the engine does.</summary>
		internal void Send (string message, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }

		/// <summary>Turns forward at target, keeping the world's up.</summary>
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = -(float)System.Math.Atan2 (d.y, System.Math.Sqrt (d.x * d.x + d.z * d.z));
			float yaw = (float)System.Math.Atan2 (d.x, d.z);
			rotation = Quaternion.Euler (pitch * 57.29578f, yaw * 57.29578f, 0);
		}

		/// <summary>Rotates about the object's own axes.</summary>
		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler (x, y, z); }

		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse (rotation) * (point - position); }
	}
}
