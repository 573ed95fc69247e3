// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and the components the scripts use): only the members that the game's
// scripts call, behaving as Unity does. The player loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName;

		/// <summary>
		/// A component's name is its object's.
		/// </summary>
		public string name
		{
			get { return this is Component c ? c.gameObject.name : objectName; }
			set
			{
				if (this is Component c)
				{
					c.gameObject.name = value;
				}
				else
				{
					objectName = value;
				}
			}
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !(o is null) && !o.destroyed;
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Copies the object, its components' field values and its children into the scene. References
		/// inside the copied hierarchy point at the copies.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Clone(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool live;
		[NonSerialized] internal bool active = true;
		public string tag = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return active && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.owner = this;
			components.Add(component);
			if (component is Behaviour behaviour)
			{
				Engine.Refresh(behaviour);
			}
			return component;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that matches no object gives null in this stub, even a tag that was never
			// defined, unlike Unity, which throws for an undefined tag.
			return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return owner.GetComponent(type);
		}

		/// <summary>
		/// The components of that type on this object and its active children.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			foreach (GameObject g in Engine.Tree(owner))
			{
				if (g == owner || g.activeInHierarchy)
				{
					found.AddRange(g.components.FindAll(c => type.IsInstanceOfType(c)));
				}
			}
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool running;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue != value)
				{
					enabledValue = value;
					Engine.Refresh(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.now + time, 0f));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.now + time, repeatRate));
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => i.owner == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		/// <summary>
		/// Runs to the first yield at once, then goes on after a WaitForSeconds or in the next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// Returns nothing in this stub, unlike Unity, whose StartCoroutine returns a Coroutine
			// handle.
			Engine.Advance(new Engine.Routine(this, routine));
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentValue;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting it keeps the world position and rotation, as in Unity.
		/// </summary>
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentValue?.children.Remove(this);
				parentValue = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root
		{
			get { return parentValue == null ? this : parentValue.root; }
		}

		public Vector3 position
		{
			// World position ignores every localScale in this stub, unlike Unity, where a parent's
			// scale also scales the child's local offset.
			get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition; }
			set { localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Starts as the identity matrix in this stub, whereas Unity's default is a perspective
		/// projection built from the field of view.
		/// </summary>
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;
		public float[] layerCullDistances = new float[32];
		/// <summary>
		/// Render stand-in: the renderers that were enabled when this camera last rendered.
		/// </summary>
		[NonSerialized] public List<Renderer> rendered = new List<Renderer>();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;

		public Material material
		{
			get { return materialValue ?? (materialValue = new Material()); }
			set { materialValue = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing in this stub moves a body by its velocity, unlike Unity's physics step; drag and
		/// freezeRotation have no effect either.
		/// </summary>
		public Vector3 velocity;
		public float drag;
		public bool freezeRotation;
	}

	public class Collider : Component
	{
		/// <summary>
		/// The Rigidbody on this object or the nearest parent that has one.
		/// </summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		[NonSerialized] bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		/// <summary>
		/// isPlaying stays true for good once Play is called, even with no clip, whereas in Unity
		/// it goes false when playback ends.
		/// </summary>
		public void Play()
		{
			playing = true;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Width and height are ignored in this stub, whereas Unity creates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	// Two scripts import this namespace and use nothing from it.
	internal static class Namespace
	{
	}
}
