// Stand-in for Unity's Transform: a local pose under an optional parent, read and written in world space.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A local position, rotation and scale under an optional parent. World position and rotation
	/// are composed up the parent chain and inverted on write.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_;

		public Transform parent
		{
			get { return parent_; }
			set {
				// World position and rotation are kept but localScale is not, so the world scale
				// can change, unlike Unity, which keeps that too.
				Vector3 p = position;
				Quaternion r = rotation;
				AttachTo(value);
				position = p;
				rotation = r;
			}
		}

		/// <summary>Moves this transform under another, keeping its local pose.</summary>
		internal void AttachTo(Transform newParent)
		{
			if (parent_ is object) parent_.children.Remove(this);
			parent_ = newParent;
			if (newParent is object) newParent.children.Add(this);
		}

		public Transform root { get { return parent_ is object ? parent_.root : this; } }

		public Vector3 position
		{
			get { return parent_ is object ? parent_.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parent_ is object ? parent_.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parent_ is object ? parent_.rotation * localRotation : localRotation; }
			set { localRotation = parent_ is object ? Quaternion.Inverse(parent_.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return parent_ is object ? Vector3.Scale(parent_.lossyScale, localScale) : localScale; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parent_ is object ? parent_.TransformPoint(inParent) : inParent;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parent_ is object ? parent_.InverseTransformPoint(p) : p;
			Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo) { Turn(Quaternion.Euler(eulers), relativeTo); }

		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

		public void Rotate(Vector3 axis, float angle, Space relativeTo) { Turn(Quaternion.AngleAxis(angle, axis), relativeTo); }

		void Turn(Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.magnitude > 1e-5f) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}

		/// <summary>The child at a "a/b" path below this one, active or not.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part && !child.IsDestroyed) { next = child; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
	}
}
