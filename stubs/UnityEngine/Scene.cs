// Stand-in for Unity's scene-facing classes (Transform, Input, Application, Physics2D, Camera,
// renderers, TextMesh, audio, art assets): not Unity. Art and sound assets are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
			}
		}
		public System.Collections.IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform { }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Engine.keyDown == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		/// The host loads the scene after the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
	}

	public class Collider2D : Behaviour
	{
		public Bounds bounds { get { return new Bounds { center = transform.position, size = new Vector3(1, 1, 1) }; } }
	}
	public class BoxCollider2D : Collider2D { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// The object the host put under the pointer, when it is active and its collider enabled;
		/// layer masks change nothing, as every script then compares names.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = 1e9f, int layerMask = -1)
		{
			GameObject go = Engine.pointerTarget;
			if (!go || !go.activeInHierarchy) return new RaycastHit2D();
			Collider2D c = go.GetComponent<Collider2D>() ?? go.AddComponent<BoxCollider2D>();
			return c.enabled ? new RaycastHit2D { collider = c } : new RaycastHit2D();
		}
	}

	public enum CameraClearFlags { SolidColor }

	/// A fixed scale of 100 screen pixels to a world unit.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float depth;
		public CameraClearFlags clearFlags;
		public Color backgroundColor;
		public int cullingMask;
		public static Camera main {
			get {
				GameObject go = GameObject.Find("Main Camera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x / 100f, p.y / 100f, -10f), new Vector3(0, 0, 1)); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x / 100f, p.y / 100f, p.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * 100f, p.y * 100f, p.z); }
	}

	public class Renderer : Component
	{
		public Material material;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// Records the clip and its volume, so the host and tests can see that a sound played.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			Engine.sounds.Add((clip ? clip.name : "none") + " " + volume.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
