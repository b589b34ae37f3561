// Stand-in for the game engine (not the engine itself): the components that the scripts in src/ use.
// Physics is axis-aligned boxes, cameras are orthographic, and nothing is rendered or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		internal abstract Vector3 halfSize { get; }

		/// <summary>How far along the ray it enters this box, or -1 (a ray that starts inside does not hit).</summary>
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			Vector3 centre = transform.position, half = halfSize;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float min = centre[i] - half[i], max = centre[i] + half[i];
				if (direction[i] == 0f)
				{
					if (origin[i] < min || origin[i] > max)
						return -1f;
					continue;
				}
				float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near >= 0f && near <= far ? near : -1f;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, a = halfSize, b = other.halfSize;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(d[i]) >= a[i] + b[i])
					return false;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override Vector3 halfSize { get { return Vector3.Scale(size, transform.localScale) / 2f; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			foreach (Collider c in Engine.Colliders())
			{
				float t = c.Enter(origin, direction.normalized);
				if (t >= 0f && t <= nearest)
				{
					nearest = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>An orthographic camera: screen points map across its view, rays go along its forward.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, (position.y / Screen.height - 0.5f) * 2f * orthographicSize, 0f);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, (local.y / (2f * orthographicSize) + 0.5f) * Screen.height, local.z);
		}
	}

	public class AnimationState
	{
		public float length;
	}

	/// <summary>Named clips of a given length (the host adds them); playing one only records its name.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] { get { return clips.TryGetValue(name, out AnimationState s) ? s : null; } }

		public void AddClip(string name, float length) { clips[name] = new AnimationState { length = length }; }

		public void Play(string animation)
		{
			if (!clips.ContainsKey(animation))
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
			else
				playing = animation;
		}

		public void CrossFade(string animation) { Play(animation); }

		public bool IsPlaying(string name) { return enabled && playing == name; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("plays " + clip.name); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}
