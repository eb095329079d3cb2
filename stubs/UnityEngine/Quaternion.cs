// Stand-in for the Unity engine: Quaternion, a rotation (Euler angles in degrees, Z then X then Y; System.Numerics does the algebra).
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine;

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	N.Quaternion n => new N.Quaternion(x, y, z, w);
	static Quaternion Q(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
	static N.Vector3 V(Vector3 v) => new N.Vector3(v.x, v.y, v.z);

	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	public static Quaternion operator *(Quaternion a, Quaternion b) => Q(a.n * b.n);
	public static Vector3 operator *(Quaternion q, Vector3 v) { N.Vector3 r = N.Vector3.Transform(V(v), q.n); return new Vector3(r.X, r.Y, r.Z); }
	public static Quaternion Inverse(Quaternion q) => Q(N.Quaternion.Inverse(q.n));
	internal Quaternion normalized => Q(N.Quaternion.Normalize(n));

	public static Quaternion AngleAxis(float angle, Vector3 axis) => Q(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(V(axis)), angle * Mathf.Deg2Rad));
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

	public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
	public static Quaternion LookRotation(Vector3 forward, Vector3 up)
	{
		if (forward.sqrMagnitude < 1e-10f) return identity;
		Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized, u = Vector3.Cross(f, r);
		// rows are the images of the x, y and z axes (System.Numerics multiplies row vectors)
		return Q(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
	}

	// rotation matrix R = Ry * Rx * Rz; read the angles back from its entries
	public Vector3 eulerAngles
	{
		get
		{
			float sx = 2 * (w * x - y * z), r10 = 2 * (x * y + w * z), r11 = 1 - 2 * (x * x + z * z), cx = MathF.Sqrt(r10 * r10 + r11 * r11);
			Vector3 e = cx > 1e-6f
				? new Vector3(MathF.Atan2(sx, cx), MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)), MathF.Atan2(r10, r11))
				: new Vector3(MathF.Atan2(sx, cx), MathF.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z)), 0);
			return new Vector3(Mathf.Repeat(e.x * Mathf.Rad2Deg, 360), Mathf.Repeat(e.y * Mathf.Rad2Deg, 360), Mathf.Repeat(e.z * Mathf.Rad2Deg, 360));
		}
		set => this = Euler(value);
	}

	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
}
