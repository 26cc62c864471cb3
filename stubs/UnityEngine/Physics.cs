// Stands in for Unity: rays against the boxes of the scene.
using System.Collections.Generic;

namespace UnityEngine {

	public struct RaycastHit {
		public Transform transform;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {

		// Hits on active colliders that are not triggers, nearest first; none on a box the ray starts inside
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance) {
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 d = Vector3.Normalize(direction);
			if (d == Vector3.zero) {
				return hits.ToArray();
			}
			foreach (BoxCollider b in Host.Colliders()) {
				if (b.isTrigger) {
					continue;
				}
				Vector3 min, max;
				b.Bounds(out min, out max);
				float near = 0f, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					inside &= origin[i] > min[i] && origin[i] < max[i];
					if (d[i] == 0) {
						if (origin[i] < min[i] || origin[i] > max[i]) {
							far = -1f;
						}
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (!inside && near <= far) {
					hits.Add(new RaycastHit { transform = b.transform, point = origin + d * near, distance = near });
				}
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}
}
