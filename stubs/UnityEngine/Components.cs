// Stand-in for the Unity engine: the built-in components the scripts touch. Sound, light, cameras,
// renderers and particles keep their values and record Play/Stop; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, even after a non-looping clip would end, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				Camera found = null;
				// Unlike Unity, the Camera component's enabled flag is not checked, only the
				// object's active state and its tag.
				foreach (GameObject go in EngineHost.SceneObjects())
					if (go.activeInHierarchy && go.tag == "MainCamera")
					{
						found = go.GetComponent<Camera>();
						if (found is not null) break;
					}
				return found;
			}
		}
		/// <summary>The pointer ray: straight down onto the floor point the host aims at.</summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(Input.PointerWorld + Vector3.up * 1000f, Vector3.down); }
	}

	public class Light : Behaviour { }

	public class Renderer : Component
	{
		Material materialField;
		public bool enabled = true;
		public Material material { get { return materialField ?? (materialField = new Material()); } set { materialField = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
	}

	public class LineRenderer : Renderer
	{
		public readonly List<Vector3> positions = new List<Vector3>();
		public void SetVertexCount(int count)
		{
			while (positions.Count < count) positions.Add(Vector3.zero);
			if (positions.Count > count) positions.RemoveRange(count, positions.Count - count);
		}
		public void SetPosition(int index, Vector3 position) { if (index >= positions.Count) SetVertexCount(index + 1); positions[index] = position; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}
