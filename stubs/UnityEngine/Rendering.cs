// Stand-in for the Unity engine's cameras, renderers, materials, textures, meshes, animation and
// audio. Nothing is drawn: cameras do the screen and world math, animations keep time, and a
// played sound is printed with its volume.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;

		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
				{
					if (c.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cameras = new List<Camera>();
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.active && go.inScene ? go.camera : null;
					if (c != null && c.enabled)
					{
						cameras.Add(c);
					}
				}
				return cameras.ToArray();
			}
		}

		float Aspect { get { return Screen.width / (float)Screen.height; } }
		/// <summary>Half the height of the view at one unit from the camera.</summary>
		float HalfHeight(float depth)
		{
			return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		}

		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			float nx = (p.x / Screen.width * 2 - 1) * h * Aspect;
			float ny = (p.y / Screen.height * 2 - 1) * h;
			return transform.position + transform.right * nx + transform.up * ny + transform.forward * p.z;
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 d = world - transform.position;
			float depth = Vector3.Dot(d, transform.forward);
			float h = HalfHeight(depth);
			float nx = Vector3.Dot(d, transform.right) / (h * Aspect);
			float ny = Vector3.Dot(d, transform.up) / h;
			return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, depth);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic)
			{
				return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
			}
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		static int nextId = 1;
		int id;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			// Width, height, format and mipmap are ignored, and the id is a counter. Unity returns
			// the graphics API's own texture handle.
			id = nextId++;
		}

		public int GetNativeTextureID() { return id; }
	}

	public class TextAsset : Object
	{
		public string text = string.Empty;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = Color.white;

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public bool enabled = true;

		/// <summary>Seen by an active camera: in front of it and inside the screen.</summary>
		public bool isVisible
		{
			get
			{
				if (!enabled || !gameObject.active)
				{
					return false;
				}
				foreach (Camera c in Camera.allCameras)
				{
					Vector3 p = c.WorldToScreenPoint(transform.position);
					// Only the object's pivot point is tested. Unity goes by the renderer's
					// bounds, so an object partly on screen with its pivot off screen is visible
					// there but not here.
					if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
					{
						return true;
					}
				}
				return false;
			}
		}
	}

	public class Mesh : Object
	{
		Vector2[] uvs = new Vector2[0];
		/// <summary>A copy, as in Unity: changing the returned array changes nothing.</summary>
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		Mesh own;
		public Mesh sharedMesh;

		/// <summary>The first read makes this filter's own copy of the shared mesh.</summary>
		public Mesh mesh
		{
			get
			{
				if (own == null)
				{
					own = new Mesh { name = sharedMesh.name + " Instance", uv = sharedMesh.uv };
					sharedMesh = own;
				}
				return own;
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public float speed = 1;
		internal bool playing;
	}

	/// <summary>Named clips with a length; a clip plays once and stops at its end.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(string clipName, float length) { states[clipName] = new AnimationState { name = clipName, length = length }; }

		public AnimationState this[string clipName]
		{
			get
			{
				AnimationState s;
				return states.TryGetValue(clipName, out s) ? s : null;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states.Values)
				{
					if (s.playing)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>Stops the others; a clip already playing goes on without rewinding.</summary>
		public bool Play(string clipName)
		{
			AnimationState state = this[clipName];
			if (state == null)
			{
				Debug.Log("The animation state " + clipName + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState s in states.Values)
			{
				if (s != state)
				{
					s.playing = false;
				}
			}
			if (!state.playing)
			{
				state.time = 0;
				state.playing = true;
			}
			return true;
		}

		/// <summary>
		/// Switches at once with no blend. Unity fades between the clips over a short time.
		/// </summary>
		public void CrossFade(string clipName) { Play(clipName); }
		public void Rewind(string clipName)
		{
			if (this[clipName] != null)
			{
				this[clipName].time = 0;
			}
		}
		/// <summary>
		/// Does nothing here. Unity applies the current animation state to the object at once.
		/// </summary>
		public void Sample() { }
		public void Stop(string clipName)
		{
			if (this[clipName] != null)
			{
				this[clipName].playing = false;
			}
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Values)
			{
				if (s.playing && enabled)
				{
					s.time += dt * s.speed;
					if (s.time >= s.length)
					{
						s.playing = false;
					}
				}
			}
		}

		internal override Component CopyFor()
		{
			Animation copy = (Animation)MemberwiseClone();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (AnimationState s in states.Values)
			{
				copy.AddClip(s.name, s.length);
			}
			return copy;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play()
		{
			Console.WriteLine(string.Format("[Sound] {0} at volume {1:0.00}", clip != null ? clip.name : name, volume));
		}
	}
}
