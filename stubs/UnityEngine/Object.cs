// A stand-in for the Unity engine: objects, their components and the transform tree.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = !ReferenceEquals(a, null) && !a.destroyed, aliveB = !ReferenceEquals(b, null) && !b.destroyed;
			return aliveA || aliveB ? ReferenceEquals(a, b) : true;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Clones the object with its children and components; references into its own hierarchy
		/// point at the clone's.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned in this stub, where a component passed here throws
			// an InvalidCastException; Unity clones the component's object and returns the copied
			// component.
			var clone = ((GameObject)original).CloneTree(map);
			foreach (var component in map.Values.OfType<Component>())
				for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value))
							field.SetValue(component, map[value]);
					}
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			var made = map.Values.OfType<GameObject>().ToList();
			Engine.objects.AddRange(made);
			Engine.Say("spawned " + clone.name + " at " + (Vector2)position);
			Engine.Enter(made);
			return clone;
		}

		/// <summary>Removes the object and its children at the end of the frame, or t seconds later.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			// A component passed here throws an InvalidCastException in this stub, whereas Unity
			// removes just that component.
			var target = (GameObject)obj;
			if (t > 0f)
				Engine.After(t, target, () => Engine.doomed.Add(target));
			else
				Engine.doomed.Add(target);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, dying;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Register(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>
		/// This stub sends no OnEnable or OnDisable, unlike Unity, which does when the active state
		/// changes.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value != active)
				Engine.Say((value ? "shown " : "hidden ") + name);
			active = value;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// This stub searches inactive children too, unlike Unity's default, which skips inactive
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
		}

		/// <summary>An active object by name, or by a path of names "Parent/Child".</summary>
		public static GameObject Find(string name)
		{
			var path = name.Split('/');
			return Engine.Live().FirstOrDefault(o => Matches(o.transform, path, path.Length - 1));
		}

		static bool Matches(Transform transform, string[] path, int last)
		{
			return transform != null && transform.name == path[last] && (last == 0 || Matches(transform.parent, path, last - 1));
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(o => o.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(o => o.tag == tag).ToArray(); }

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var clone = (GameObject)Copy();
			clone.kept = false;
			clone.components = new List<Component>();
			map[this] = clone;
			foreach (var component in components)
			{
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[component] = copy;
			}
			clone.transform = (Transform)map[transform];
			clone.transform.parent = null;
			foreach (var child in transform.children)
				child.gameObject.CloneTree(map).transform.parent = clone.transform;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return gameObject.camera; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }

		internal new virtual Component Copy() { return (Component)base.Copy(); }

		/// <summary>Moves the component on by one frame (animations).</summary>
		internal virtual void Advance() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.After(time, this, () => Engine.Call(this, methodName));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 world;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;

		/// <summary>The world position; children move along with it.</summary>
		public Vector3 position
		{
			get { return world; }
			set
			{
				var moved = value - world;
				world = value;
				foreach (var child in children)
					child.position = child.position + moved;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				if (parent == null)
					return localScale;
				var above = parent.lossyScale;
				return new Vector3(above.x * localScale.x, above.y * localScale.y, above.z * localScale.z);
			}
		}

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		internal override Component Copy()
		{
			var copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			return copy;
		}
	}
}
