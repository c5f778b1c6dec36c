// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public override string ToString() => this.name + " (" + base.GetType().FullName + ")";

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Casts to GameObject and rebuilds it from its build function, so other Object types
			// fail here, while Unity's Instantiate clones any Object.
			GameObject clone = Engine.Build(((GameObject)original).prefab);
			clone.name = original.name + "(Clone)";
			return clone;
		}

		public static void Destroy(Object o)
		{
			if (!o) return;
			// Destruction takes effect at once here, while Unity's Destroy waits until after the
			// current Update loop.
			o.destroyed = true;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray()) Destroy(c);
				go.transform.parent?.children.Remove(go.transform);
				Engine.objects.Remove(go);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b)
				{
					Engine.Send(b, "OnDestroy");
					Engine.behaviours.Remove(b);
				}
			}
		}

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		internal bool kept;
		internal readonly Func<GameObject> prefab;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		/// <summary>A prefab asset: not in the scene; Instantiate runs build.</summary>
		public GameObject(string name, Func<GameObject> build)
		{
			this.name = name;
			this.prefab = build;
		}

		public bool activeSelf => this.active;
		public bool activeInHierarchy => this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag, while Unity's SetActive also sends OnEnable or OnDisable to the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) => this.active = value;
		public Camera camera => this.GetComponent<Camera>();

		public T GetComponent<T>() where T : Component => (T)this.components.Find(c => c is T);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			this.components.Add(c);
			if (c is MonoBehaviour b) Engine.Added(b);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in this.components.ToArray())
				if (c is MonoBehaviour b) Engine.Send(b, methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => this.gameObject.transform;
		public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }
		public T GetComponent<T>() where T : Component => this.gameObject.GetComponent<T>();
		public Camera camera => this.GetComponent<Camera>();
		public Renderer renderer => this.GetComponent<Renderer>();
		public Rigidbody rigidbody => this.GetComponent<Rigidbody>();
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => this.on;
			set
			{
				// Turning a behaviour off sends no OnDisable here, unlike Unity.
				bool enabling = value && !this.on;
				this.on = value;
				if (enabling && this is MonoBehaviour b) Engine.Send(b, "OnEnable");
			}
		}

		public bool isActiveAndEnabled => this.on && !this.destroyed && this.gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Engine.time + time, rate = repeatRate });
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get => this.parentTransform;
			set
			{
				Vector3 p = this.position;
				Quaternion r = this.rotation;
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
				this.position = p;
				this.rotation = r;
			}
		}

		public Vector3 position
		{
			get => this.parent == null ? this.localPosition : this.parent.TransformPoint(this.localPosition);
			set => this.localPosition = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * (value - this.parent.position);
		}

		public Quaternion rotation
		{
			get => this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation;
			set => this.localRotation = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * value;
		}

		public Vector3 localEulerAngles { get => this.localRotation.eulerAngles; set => this.localRotation = Quaternion.Euler(value); }
		public Vector3 up => this.rotation * Vector3.up;
		public int childCount => this.children.Count;
		public Transform GetChild(int index) => this.children[index];
		public Transform FindChild(string name) => this.children.Find(t => t.name == name);
		/// <summary>
		/// This stub has no scale, so points are only rotated and moved, while Unity's
		/// TransformPoint also applies scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => this.position + this.rotation * p;
		public Vector3 TransformPoint(float x, float y, float z) => this.TransformPoint(new Vector3(x, y, z));
		public void LookAt(Transform target, Vector3 worldUp) => this.LookAt(target.position, worldUp);
		public void LookAt(Vector3 worldPosition) => this.LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) => this.rotation = Quaternion.LookRotation(worldPosition - this.position, worldUp);
	}
}
