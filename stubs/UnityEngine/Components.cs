// Stand-in for Unity 4's built-in components and assets: GUITexture, GUIText, TextMesh, Renderer,
// colliders, Rigidbody, audio, Camera, textures and fonts, and the raycast of Physics. Nothing is
// drawn, heard or simulated: the fields hold what the scripts set, and the player feeds the rest.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
		// The screen rect, in pixels from the bottom left: position times the screen plus the
		// inset, and the scale times the screen, centred.
		public virtual Rect GetScreenRect() { return new Rect(0, 0, 0, 0); }

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w + pixelInset.x - s.x * w / 2, p.y * h + pixelInset.y - s.y * h / 2, pixelInset.width + s.x * w, pixelInset.height + s.y * h);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The stand-in's collider is the box of the object's scale around its position.
		internal Rect3 Box()
		{
			Vector3 c = transform.position, e = transform.localScale * 0.5f;
			return new Rect3(c - e, c + e);
		}
	}

	internal struct Rect3
	{
		public Vector3 min, max;

		public Rect3(Vector3 min, Vector3 max) { this.min = min; this.max = max; }
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;

		public Collision(Collider collider) { this.collider = collider; }

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }

		// Tests the ray against the boxes of the shown colliders, nearest first; a ray that starts
		// inside a box does not hit it, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			hit.distance = float.MaxValue;
			foreach (Collider c in Engine.Components(typeof(Collider)))
			{
				float t;
				if (c.enabled && Enter(c.Box(), origin, direction, out t) && t <= distance && t < hit.distance)
				{
					hit.distance = t;
					hit.point = origin + direction * t;
					hit.collider = c;
				}
			}
			return (object)hit.collider != null;
		}

		static bool Enter(Rect3 box, Vector3 o, Vector3 d, out float t)
		{
			float near = 0, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { box.min.x, box.min.y, box.min.z }, maxs = { box.max.x, box.max.y, box.max.z };
			bool inside = true;
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				inside &= os[i] >= mins[i] && os[i] <= maxs[i];
				if (ds[i] == 0)
				{
					if (os[i] < mins[i] || os[i] > maxs[i])
						return false;
					continue;
				}
				float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			t = near;
			return !inside && near <= far;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}

		// The stand-in camera looks along +z with one world unit a screen pixel.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object { }
}
