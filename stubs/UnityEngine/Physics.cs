// Stand-in for Unity's engine (UnityEngine): colliders, rays and an orthographic camera.
// Written from the game's calls; not Unity's code. A collider is the box that its transform spans
// (position and scale; rotation is not applied).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Vector3 Min { get { return transform.position - Half; } }
		internal Vector3 Max { get { return transform.position + Half; } }
		Vector3 Half
		{
			get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; }
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		// Distance along the ray to where it enters the box, or -1 when it misses or starts inside.
		internal float Enter(Ray ray)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class MeshCollider : Collider { }

	public class Collision
	{
		public Transform transform;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object that is not on layer 2 (Ignore Raycast).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Engine.sObjects)
			{
				if (go.mDestroyed || go.layer == 2 || !go.activeInHierarchy) continue;
				Collider c = go.collider;
				if (c == null || !c.enabled) continue;
				float t = c.Enter(ray);
				if (t < 0 || t > distance || (hitInfo.collider != null && t >= hitInfo.distance)) continue;
				hitInfo.collider = c;
				hitInfo.distance = t;
			}
			return hitInfo.collider != null;
		}
	}

	// Always orthographic.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.sObjects)
				{
					Camera c = go.mDestroyed || go.tag != "MainCamera" || !go.activeInHierarchy ? null : go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		// Screen pixels to world; z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
			                   eye.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
			                   eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
			                   ((position.y - eye.y) / (2f * orthographicSize) + 0.5f) * Screen.height,
			                   position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			position.z = 0;
			return new Ray(ScreenToWorldPoint(position), Vector3.forward);
		}
	}
}
