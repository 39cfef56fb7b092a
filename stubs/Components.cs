// Stand-in for the engine's components (Component, Behaviour, MonoBehaviour, Transform, Renderer,
// Light, Camera, GUIText, AudioSource, Collider, Rigidbody) and Physics/audio statics: not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject gameObjectRef;
		public GameObject gameObject { get => gameObjectRef; internal set => gameObjectRef = value; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		internal override bool Alive => !destroyed && gameObject is not null && gameObject.Alive;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component[] GetComponentsInChildren(Type type) => gameObject.GetComponentsInChildren(type);

		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();

		// Three scripts read a transform's pose through a Component cast.
		public Vector3 position => transform.position;
		public Quaternion rotation => transform.rotation;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Host.Routine> routines = new List<Host.Routine>();
		internal readonly List<Host.Invocation> invokes = new List<Host.Invocation>();

		/// <summary>Calls the named method after delay seconds, then every rate seconds. Each call adds
		/// another repeating call.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			invokes.Add(new Host.Invocation { method = methodName, next = Host.Now + time, rate = repeatRate });

		/// <summary>Removes every pending call of the named method.</summary>
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

		public static void print(object message) => Host.Print(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();

		public new Vector3 position
		{
			get => parentRef is null ? localPosition : parentRef.rotation * localPosition + parentRef.position;
			set => localPosition = parentRef is null ? value : Quaternion.Inverse(parentRef.rotation) * (value - parentRef.position);
		}

		public new Quaternion rotation
		{
			get => parentRef is null ? localRotation : parentRef.rotation * localRotation;
			set
			{
				Quaternion q = Quaternion.Normalize(value);
				localRotation = parentRef is null ? q : Quaternion.Normalize(Quaternion.Inverse(parentRef.rotation) * q);
			}
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Transform root => parentRef is null ? this : parentRef.root;

		/// <summary>Reparents, keeping the world position and rotation.</summary>
		public Transform parent
		{
			get => parentRef;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			parentRef?.children.Remove(this);
			parentRef = value;
			value?.children.Add(this);
		}

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(xAngle, yAngle, zAngle, Space.Self);

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.Self ? rotation * q : q * rotation;
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Light : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main => Host.Live().SelectMany(g => g.components).OfType<Camera>()
			.FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		/// <summary>Played when its object awakes, as the engine does by default.</summary>
		public bool playOnAwake = true;

		public void Play()
		{
			if (clip && !mute) Host.Sound(clip, transform.position);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip) Host.Sound(clip, position);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>A trigger volume: a sphere of the given radius, or an axis-aligned box where size is
	/// set. Contacts are sent as OnTriggerEnter.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public Vector3 size;

		internal bool Overlaps(Vector3 center, float r, Vector3 box)
		{
			Vector3 p = transform.position;
			bool mineIsBox = size.sqrMagnitude > 0, otherIsBox = box.sqrMagnitude > 0;
			if (!mineIsBox && !otherIsBox) return Vector3.Distance(p, center) < radius + r;
			if (mineIsBox && otherIsBox)
				return Math.Abs(p.x - center.x) < (size.x + box.x) / 2 && Math.Abs(p.y - center.y) < (size.y + box.y) / 2
					&& Math.Abs(p.z - center.z) < (size.z + box.z) / 2;
			return mineIsBox ? SphereTouchesBox(center, r, p, size) : SphereTouchesBox(p, radius, center, box);
		}

		/// <summary>Whether the box's nearest point to the sphere's centre lies inside the sphere.</summary>
		static bool SphereTouchesBox(Vector3 sphere, float r, Vector3 box, Vector3 boxSize)
		{
			var near = new Vector3(Mathf.Clamp(sphere.x, box.x - boxSize.x / 2, box.x + boxSize.x / 2),
				Mathf.Clamp(sphere.y, box.y - boxSize.y / 2, box.y + boxSize.y / 2), Mathf.Clamp(sphere.z, box.z - boxSize.z / 2, box.z + boxSize.z / 2));
			return Vector3.Distance(near, sphere) < r;
		}

		internal bool Overlaps(Collider other) => Overlaps(other.transform.position, other.radius, other.size);
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public Vector3 velocity;

		/// <summary>Pushes the body away from the explosion, less with distance, none past the radius.
		/// The upwards modifier lowers the push point, which throws the body up as well.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			float falloff = 1 - distance / explosionRadius;
			velocity += direction * (explosionForce * falloff * Time.fixedDeltaTime);
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Host.Colliders().Where(c => c.Overlaps(position, radius, Vector3.zero)).ToArray();
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
