// A stand-in for the Unity engine: cameras, sprites, texts, sounds and particles. Nothing is drawn
// or played: what a player would see and hear is written as a line.
using System.Linq;

namespace UnityEngine {

	public static class Screen
	{
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Behaviour
	{
		const float orthographicSize = 5f;
		public float aspect = (float)Screen.width / Screen.height;

		public static Camera[] allCameras
		{
			get { return Engine.Live().SelectMany(o => o.components.OfType<Camera>()).Where(c => c.enabled).ToArray(); }
		}

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3(c.x + (2f * position.x / Screen.width - 1f) * orthographicSize * aspect,
				c.y + (2f * position.y / Screen.height - 1f) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3((1f + (position.x - c.x) / (orthographicSize * aspect)) * Screen.width / 2f,
				(1f + (position.y - c.y) / orthographicSize) * Screen.height / 2f, position.z - c.z);
		}
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		Sprite shown;

		public Sprite sprite
		{
			get { return shown; }
			set
			{
				if (value != shown)
					Engine.Say("sprite " + name + ": " + (value == null ? "none" : value.name));
				shown = value;
			}
		}
	}

	public class TextMesh : Component
	{
		string shown;

		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown)
					Engine.Say("text " + name + ": " + value);
				shown = value;
			}
		}
	}

	/// <summary>A sound plays until it is stopped.</summary>
	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Say("sound " + name + " started");
		}

		public void Stop()
		{
			if (isPlaying)
				Engine.Say("sound " + name + " stopped");
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Engine.Say("particles " + name);
		}
	}
}

namespace UnityEngine.UI {

	/// <summary>A UI text, shown as a TextMesh is.</summary>
	public class Text : TextMesh { }
}
