/*
 * Holds a world position plus a facing direction, and derives a rotation from that direction.
 */
using UnityEngine;

[System.Serializable()]
public class PositionWithFacing {
	public Vector3 position = Vector3.zero;
	public Vector3 forward = Vector3.forward;

	public PositionWithFacing(Vector3 pos, Vector3 forw) {
		position = pos;
		forward = forw;
	}

	public Quaternion orientation {
		get {
			return Quaternion.LookRotation(forward);
		}
	}

	/// <summary>
	/// Returns a new instance on every read, so changing one result leaves the others untouched.
	/// </summary>
	public static PositionWithFacing identity {
		get {
			return new PositionWithFacing(Vector3.zero, Vector3.forward);
		}
	}
}
