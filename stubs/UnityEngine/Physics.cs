// Stand-in for the Unity engine's physics: axis-aligned box colliders, their trigger overlaps
// (sent by Engine.Frame), rays through them, and a rigidbody that only holds its settings.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>A box of size around the object's position; rotation is not taken into account.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);

		internal float[] min { get { return new float[] { transform.position.x - size.x / 2, transform.position.y - size.y / 2, transform.position.z - size.z / 2 }; } }
		internal float[] max { get { return new float[] { transform.position.x + size.x / 2, transform.position.y + size.y / 2, transform.position.z + size.z / 2 }; } }

		internal bool Overlaps (BoxCollider other)
		{
			float[] lo = min, hi = max, otherLo = other.min, otherHi = other.max;
			for (int i = 0; i < 3; i++)
				if (lo[i] > otherHi[i] || hi[i] < otherLo[i])
					return false;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float drag;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>A hit for each active box that the ray crosses within distance, where it enters.</summary>
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance)
		{
			List<RaycastHit> hits = new List<RaycastHit> ();
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			foreach (BoxCollider box in Engine.Colliders ())
			{
				float near = 0, far = distance;
				float[] lo = box.min, hi = box.max;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = System.Math.Max (near, System.Math.Min (t1, t2));
					far = System.Math.Min (far, System.Math.Max (t1, t2));
				}
				if (near <= far)
					hits.Add (new RaycastHit { point = origin + direction * near, transform = box.transform });
			}
			return hits.ToArray ();
		}
	}
}
