// Stand-in for Unity's colliders: plain components (no physics); the host delivers triggers as Unity's messages (OnTriggerEnter ...).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// Box of `size` around `center`, scaled and placed by the transform (rotation left out).
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, s));
			}
		}
	}

	public class Collider2D : Behaviour { }
}
