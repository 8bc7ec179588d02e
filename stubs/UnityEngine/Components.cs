// Stand-in for the Unity engine's renderer, audio source and camera: no drawing and no sound,
// only the state that the scripts set and read.
namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play () { isPlaying = true; }
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		/// <summary>The camera of the first active object that has one.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
					if (o.activeSelf && o.GetComponent<Camera> () != null)
						return o.GetComponent<Camera> ();
				return null;
			}
		}

		/// <summary>A plain perspective projection: pixels from the bottom left, z the depth.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 c = transform.InverseTransformPoint (position);
			float f = Screen.height / 2f / (float)System.Math.Tan (fieldOfView * System.Math.PI / 360);
			return new Vector3 (Screen.width / 2f + c.x / c.z * f, Screen.height / 2f + c.y / c.z * f, c.z);
		}
	}
}
