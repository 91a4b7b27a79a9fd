// Part of the Unity engine stand-in: the built-in components (camera, 2D colliders and raycast,
// renderers, audio, canvas, particles) and the assets (sprites, textures, clips, Resources).
// Nothing is drawn or heard; the components keep their state so that scripts and the host can read it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public sealed class Camera : Behaviour {

		// The first-made enabled camera on an active object.
		public static Camera main {
			get {
				Camera first = null;
				foreach (Component component in Scene.ActiveComponents()) {
					if (component is Camera camera && camera.enabled && (first is null || camera.serial < first.serial)) {
						first = camera;
					}
				}
				return first;
			}
		}

		// Screen and world coincide: x and y are copied, z is 0.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, 0f);
		}
	}

	public class Collider2D : Behaviour {

		// Whether the collider's shape, scaled by its object's lossyScale and centred at its
		// position, holds the point.
		internal virtual bool Holds(Vector2 point)
		{
			return InBox(transform, 1f, 1f, point);
		}

		// A box of width x height times the transform's lossyScale at its position; never hit when
		// the box is empty (scale 0).
		internal static bool InBox(Transform t, float width, float height, Vector2 point)
		{
			Vector3 scale = t.lossyScale;
			float halfWidth = Math.Abs(width * scale.x) / 2f, halfHeight = Math.Abs(height * scale.y) / 2f;
			Vector3 centre = t.position;
			return halfWidth > 0f && halfHeight > 0f && Math.Abs(point.x - centre.x) <= halfWidth && Math.Abs(point.y - centre.y) <= halfHeight;
		}
	}

	public sealed class BoxCollider2D : Collider2D {

		public Vector2 size = Vector2.one;

		internal override bool Holds(Vector2 point)
		{
			return InBox(transform, size.x, size.y, point);
		}
	}

	public sealed class CircleCollider2D : Collider2D {

		public float radius = 0.5f;

		internal override bool Holds(Vector2 point)
		{
			Vector3 scale = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
			Vector3 centre = transform.position;
			float dx = point.x - centre.x, dy = point.y - centre.y;
			return r > 0f && dx * dx + dy * dy <= r * r;
		}
	}

	// Hit as its 1x1 box.
	public sealed class PolygonCollider2D : Collider2D {
	}

	public struct RaycastHit2D {

		internal RaycastHit2D(Collider2D collider)
		{
			this.collider = collider;
		}

		public Collider2D collider { get; }
	}

	public static class Physics2D {

		// A point query: among the enabled colliders on active objects that hold the point, the
		// last-made one; the direction is not used. None gives a hit whose collider is null.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D hit = null;
			foreach (Component component in Scene.ActiveComponents()) {
				if (component is Collider2D collider && collider.enabled && (hit is null || collider.serial > hit.serial) && collider.Holds(origin)) {
					hit = collider;
				}
			}
			return new RaycastHit2D(hit);
		}
	}

	public class Renderer : Component {

		[field: SerializeField] public Material material { get; set; }
		[field: SerializeField] public int sortingOrder { get; set; }
	}

	public sealed class SpriteRenderer : Renderer {

		[field: SerializeField] public Sprite sprite { get; set; }
	}

	public sealed class LineRenderer : Renderer {

		[SerializeField] Vector3[] positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };
		[field: SerializeField] public bool useWorldSpace { get; set; } = true;

		public int positionCount {
			get { return positions.Length; }
			set { Array.Resize(ref positions, Math.Max(0, value)); }
		}

		[Obsolete("Use positionCount instead.")]
		public void SetVertexCount(int count)
		{
			positionCount = count;
		}

		// Nothing is drawn, so the width is not kept.
		[Obsolete("Use startWidth and endWidth instead.")]
		public void SetWidth(float start, float end)
		{
		}

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= positions.Length) {
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}

	public class Material : Object {
	}

	public sealed class ParticleSystem : Component {

		// Stand-in member: how many particles Emit was asked for in all.
		public int emitted { get; private set; }

		public void Emit(int count)
		{
			emitted += count;
		}
	}

	public sealed class Canvas : Behaviour {

		[field: SerializeField] public int sortingOrder { get; set; }
	}

	public sealed class AudioListener : Behaviour {
	}

	public sealed class AudioSource : Behaviour {

		[field: SerializeField] public AudioClip clip { get; set; }

		// Stand-in member: the clip this source last played. A source that is disabled or on an
		// inactive object plays nothing, as in Unity.
		public AudioClip lastPlayed { get; private set; }

		public void PlayOneShot(AudioClip clip)
		{
			if (isActiveAndEnabled) {
				lastPlayed = clip;
			}
		}

		public void Play()
		{
			PlayOneShot(clip);
		}
	}

	public sealed class AudioClip : Object {

		internal AudioClip()
		{
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class Texture : Object {

		public int width { get; }
		public int height { get; }

		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Texture2D : Texture {

		public Texture2D(int width, int height) : base(width, height)
		{
		}

		// Only the size is read, from a PNG's header (bytes 16-23, big-endian); anything else
		// gives an 8x8 texture.
		internal static Texture2D FromBytes(byte[] data)
		{
			if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') {
				return new Texture2D(BigEndian(data, 16), BigEndian(data, 20));
			}
			return new Texture2D(8, 8);
		}

		static int BigEndian(byte[] data, int at)
		{
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}
	}

	public sealed class Sprite : Object {

		Sprite()
		{
		}

		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, name = texture is null ? "" : texture.name };
		}
	}

	public static class Resources {

		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Loads Resources/<path>.png (Sprite, Texture2D) or any Resources/<path>.* (AudioClip) under
		// the program's folder, once; null when there is no such file. Assets are named after the
		// file, as in Unity.
		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset)) {
				asset = LoadFile(typeof(T), path);
				if (asset is not null) {
					loaded[key] = asset;
				}
			}
			return asset as T;
		}

		static Object LoadFile(Type type, string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (type == typeof(Sprite) || type == typeof(Texture2D)) {
				if (!File.Exists(file + ".png")) {
					return null;
				}
				Texture2D texture = Texture2D.FromBytes(File.ReadAllBytes(file + ".png"));
				texture.name = name;
				return type == typeof(Texture2D) ? texture : Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
			}
			if (type == typeof(AudioClip)) {
				string folder = Path.GetDirectoryName(file);
				if (Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0) {
					return new AudioClip { name = name };
				}
			}
			return null;
		}
	}
}
