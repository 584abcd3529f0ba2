// Stand-in for the Unity engine: assets and the built-in components the scripts use, each doing
// the plain thing with no rendering, sound or physics simulation behind it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>Nothing is rendered, so the copied pixels are blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		/// <summary>Missing art: one blank texture per path, named after it.</summary>
		internal static Texture2D Placeholder(string path) { return Engine.Cached("Texture2D:" + path, () => new Texture2D { name = path }); }
	}
	public class Font : Object { }
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a shader here, unlike Unity's Shader.Find, which returns null when no
		/// shader of that name is found.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;
		public Vector2 mainTextureScale = new Vector2(1, 1), mainTextureOffset;
		/// <summary>
		/// The property name is ignored, so every texture goes to mainTexture, where Unity sets the
		/// named property.
		/// </summary>
		public void SetTexture(string propertyName, Texture texture) { mainTexture = texture; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}
	/// <summary>A blank clip lasts one second unless the host gives it a length.</summary>
	public class AudioClip : Object
	{
		public float length = 1;
	}
	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip() { }
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared = new Material();
		[RuntimeOnly] bool ownCopy;
		/// <summary>This renderer's own material: the first use copies the shared one (a prefab's, say), so changes stay here.</summary>
		public Material material
		{
			get { if (!ownCopy && shared != null) { shared = shared.Copy(); ownCopy = true; } return shared; }
			set { shared = value; ownCopy = false; }
		}
		/// <summary>
		/// Only one material is kept: the getter gives a one-element array and the setter keeps the
		/// first entry, unlike Unity's one material per submesh.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time = 1;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1;
		[RuntimeOnly] float startedAt = -1;
		[RuntimeOnly] AudioClip playing;

		public void Play() { playing = clip; startedAt = clip == null ? -1 : Time.time; }
		public void Stop() { startedAt = -1; playing = null; }
		public bool isPlaying
		{
			// Pitch does not stretch the clip here, so a clip counts as playing for exactly its
			// length; in Unity a higher pitch ends it sooner.
			get { return startedAt >= 0 && playing == clip && (loop || Time.time < startedAt + clip.length); }
		}
	}

	/// <summary>Plays named clips by their lengths; nothing is animated.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		[RuntimeOnly] AnimationClip current;
		[RuntimeOnly] float startedAt;
		[RuntimeOnly] List<AnimationClip> queue = new List<AnimationClip>();

		public void AddClip(AnimationClip c, string newName) { c.name = newName; clips.Add(c); if (clip == null) clip = c; }
		public AnimationClip GetClip(string clipName) { return clips.FirstOrDefault(c => c.name == clipName); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string clipName)
		{
			AnimationClip c = GetClip(clipName);
			if (c == null) return false;
			queue.Clear();
			current = c;
			startedAt = Time.time;
			return true;
		}
		/// <summary>
		/// Switches at once with no blending, whereas Unity fades between the clips over a short
		/// time.
		/// </summary>
		public void CrossFade(string clipName) { Play(clipName); }
		public void CrossFadeQueued(string clipName)
		{
			AnimationClip c = GetClip(clipName);
			if (c == null) return;
			if (Playing() == null) { current = c; startedAt = Time.time; }
			else queue.Add(c);
		}
		public void Stop() { current = null; queue.Clear(); }
		public void Stop(string clipName) { if (IsPlaying(clipName)) Stop(); }
		/// <summary>Poses the object at the current frame: nothing to pose here.</summary>
		public void Sample() { }
		/// <summary>The clip running now, moving on through the queue as clips end.</summary>
		AnimationClip Playing()
		{
			while (current != null && Time.time >= startedAt + current.length)
			{
				float end = startedAt + current.length;
				current = queue.FirstOrDefault();
				if (current != null) { queue.RemoveAt(0); startedAt = end; }
			}
			return current;
		}
		public bool isPlaying { get { return Playing() != null; } }
		public bool IsPlaying(string clipName) { AnimationClip c = Playing(); return c != null && c.name == clipName; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>No simulation: a body moves by its velocity, slowed by its drag, and sleeps once it has stopped for a moment.</summary>
	public class Rigidbody : Component
	{
		// Motion is not copied by Instantiate: a clone starts at rest.
		[RuntimeOnly] public Vector3 velocity, angularVelocity;
		// As in PhysX, a body sleeps after 0.4 s at rest; until then a move of its transform keeps it awake.
		const float SleepDelay = 0.4f;
		[RuntimeOnly] float restTime;
		[RuntimeOnly] Vector3 restPosition;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true, freezeRotation;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			restTime = 0;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddExplosionForce(float force, Vector3 position, float radius) { AddExplosionForce(force, position, radius, 0); }
		/// <summary>
		/// With a radius of zero a body anywhere but the centre gets nothing here, while Unity
		/// applies the full force at any distance.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 away = transform.position - position;
			float distance = away.magnitude;
			if (distance > radius) return;
			Vector3 direction = distance > 0 ? away / distance : Vector3.up;
			AddForce((direction + Vector3.up * upwardsModifier).normalized * force * (1 - distance / radius));
		}
		public bool IsSleeping() { return velocity == Vector3.zero && restTime >= SleepDelay; }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; restTime = SleepDelay; }
		/// <summary>
		/// No gravity is applied though useGravity starts true, unlike in Unity.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (velocity == Vector3.zero)
			{
				if (restTime < SleepDelay) restTime = transform.position == restPosition ? restTime + dt : 0;
				restPosition = transform.position;
				return;
			}
			restTime = 0;
			transform.position += velocity * dt;
			velocity *= Math.Max(0, 1 - drag * dt);
			if (velocity.magnitude < 0.05f) velocity = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		/// <summary>The collider's box in world space, ignoring rotation.</summary>
		internal virtual (Vector3 min, Vector3 max) Box()
		{
			Vector3 half = transform.lossyScale / 2, p = transform.position;
			return (p - Abs(half), p + Abs(half));
		}
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		/// <summary>The ray against this collider alone, whatever lies in front of it.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float? t = Physics.Enter(ray, Box());
			if (!enabled || !t.HasValue || t.Value > maxDistance) return false;
			hitInfo = new RaycastHit { collider = this, distance = t.Value, point = ray.GetPoint(t.Value) };
			return true;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override (Vector3 min, Vector3 max) Box()
		{
			Vector3 half = Abs(Vector3.Scale(transform.lossyScale, size)) / 2, p = transform.TransformPoint(center);
			return (p - half, p + half);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		internal Collision(GameObject other, Vector3 relativeVelocity) { gameObject = other; this.relativeVelocity = relativeVelocity; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		/// <summary>
		/// An unknown name is added as a new layer and its index returned, where Unity returns -1.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		static IEnumerable<Collider> Colliders(int layerMask)
		{
			return Engine.Live().Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
				.SelectMany(go => go.GetComponents<Collider>()).Where(c => c.enabled);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = Hits(ray, distance, layerMask).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		/// <summary>Every collider the ray enters within the distance, in no particular order.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			return Hits(new Ray(origin, direction), distance, layerMask).ToArray();
		}

		static IEnumerable<RaycastHit> Hits(Ray ray, float distance, int layerMask)
		{
			foreach (Collider c in Colliders(layerMask))
			{
				// Triggers are always skipped here; Unity's raycasts hit triggers too unless
				// queriesHitTriggers is turned off.
				if (c.isTrigger) continue;
				float? t = Enter(ray, c.Box());
				if (t.HasValue && t.Value <= distance)
					yield return new RaycastHit { collider = c, distance = t.Value, point = ray.GetPoint(t.Value) };
			}
		}

		/// <summary>Slab test: the distance at which the ray enters the box, if it does.</summary>
		internal static float? Enter(Ray ray, (Vector3 min, Vector3 max) box)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return null; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return null;
			}
			// A ray that starts inside the box hits it at distance 0 here, while Unity's raycasts
			// do not report a collider that contains the ray's origin.
			return near;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Colliders(layerMask).Where(c =>
			{
				var (min, max) = c.Box();
				Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				return (nearest - position).magnitude <= radius;
			}).ToArray();
		}
	}

	/// <summary>A plain perspective camera: the screen's height spans fieldOfView degrees.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int cullingMask = -1;
		public float depth;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float x = (p.x / Screen.width * 2 - 1) * Tan * Aspect, y = (p.y / Screen.height * 2 - 1) * Tan;
			// The ray starts at the camera's position, not on its near clip plane as in Unity.
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			if (Math.Abs(l.z) < 1e-6f) l.z = 1e-6f;
			return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
		}
	}

	public class GUIElement : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		/// <summary>Screen pixels from the bottom left: the transform's position in viewport units (a GUIText's point).</summary>
		public virtual Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);
		}
	}
	/// <summary>A screen texture: its rect is pixelInset moved by the transform's position in viewport units.</summary>
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public override Rect GetScreenRect()
		{
			Rect at = base.GetScreenRect();
			return new Rect(at.x + pixelInset.x, at.y + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
		}
	}
	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	/// <summary>Holds its body in place; with no forces to weigh, a strike on the body breaks it unless its breakForce is infinite.</summary>
	public class FixedJoint : Component
	{
		public float breakForce = Mathf.Infinity;
	}

	/// <summary>Emits nothing: a system plays from its creation, and is alive while it plays, for its duration.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool loop, enableEmission = true;
		[RuntimeOnly] float startedAt = Time.time;
		public void Play() { Play(true); }
		public void Play(bool withChildren) { startedAt = Time.time; }
		public void Stop() { startedAt = -1; }
		public bool isPlaying { get { return startedAt >= 0 && (loop || Time.time < startedAt + duration); } }
		/// <summary>
		/// After Stop a system is dead at once here; in Unity IsAlive stays true while emitted
		/// particles remain.
		/// </summary>
		public bool IsAlive(bool withChildren)
		{
			return isPlaying || withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.isPlaying);
		}
	}
}
