/*
 * Static math and random helpers for a Unity game: tolerance-based float and vector comparisons,
 * floor conversions, a table lookup, intercept aiming, layer masks, weighted and shuffled random
 * picks, and rect and direction conversions that treat the XZ plane as 2D. The methods share no
 * mutable state; the only shared data are the minFloat tolerance and the halfSinData table, which
 * only GetHalfSinValue reads. IsPosInRectangle is built on IsDirectionAtDirecitonRight. The
 * probability helpers expect weight arrays that sum to about 1. The members marked Obsolete name
 * extension methods to use instead.
 */
using System;
using UnityEngine;

public class MathHelper
{
	/// <summary>
	/// Matches the number of entries in halfSinData.
	/// </summary>
	private const int halfSinDataCount = 61;

	/// <summary>
	/// Absolute tolerance for IsFloatEqual, IsFloatZero, IsVector2Equal and IsVector3Equal; a
	/// difference must be strictly below it to count as equal.
	/// </summary>
	public const float minFloat = 1E-06f;

	/// <summary>
	/// 61 entries indexed 0..60 by GetHalfSinValue; entry 30 is the peak 1 and the values fall back
	/// to 0 almost symmetrically on each side.
	/// </summary>
	private static float[] halfSinData = new float[]
	{
		0f,
		0.03440741f,
		0.07081482f,
		0.109f,
		0.1487408f,
		0.1898148f,
		0.232f,
		0.2750741f,
		0.3188148f,
		0.363f,
		0.4074074f,
		0.4518148f,
		0.496f,
		0.5397407f,
		0.5828148f,
		0.625f,
		0.6660741f,
		0.7058148f,
		0.744f,
		0.7804074f,
		0.8148148f,
		0.847f,
		0.8767408f,
		0.9038148f,
		0.928f,
		0.9490741f,
		0.9668148f,
		0.981f,
		0.9914074f,
		0.9978148f,
		1f,
		0.9978148f,
		0.9914074f,
		0.981f,
		0.9668148f,
		0.9490741f,
		0.928f,
		0.9038148f,
		0.8767408f,
		0.8470001f,
		0.8148147f,
		0.7804074f,
		0.744f,
		0.7058149f,
		0.666074f,
		0.625f,
		0.5828149f,
		0.5397407f,
		0.496f,
		0.4518148f,
		0.4074075f,
		0.3629999f,
		0.3188148f,
		0.2750741f,
		0.2320001f,
		0.1898148f,
		0.1487407f,
		0.109f,
		0.07081488f,
		0.03440737f,
		0f
	};

	public static LayerMask everythingLayer
	{
		get
		{
			// -1 has every bit set, so the implicit int conversion yields a mask that includes all
			// 32 layers.
			return -1;
		}
	}

	public static LayerMask nothingLayer
	{
		get
		{
			return 0;
		}
	}

	public static bool Approximately(Vector3 vec1, Vector3 vec2)
	{
		// Uses Mathf.Approximately on each axis, not the fixed minFloat tolerance that
		// IsVector3Equal uses.
		return Mathf.Approximately(vec1.x, vec2.x) && Mathf.Approximately(vec1.y, vec2.y) && Mathf.Approximately(vec1.z, vec2.z);
	}

	[Obsolete("Use Camera.CalculateClipPlaneSize() instead")]
	public static void CalculateClipPlaneSize(Camera camera, float zPosInCameraSpace, out float clipPlaneHeight, out float clipPlaneWidth)
	{
		// Full frustum height at depth z is 2 * tan(fov/2) * z, with camera.fov as the vertical
		// angle in degrees; e.g. fov 60 at z 10 gives 2 * 0.577 * 10 ≈ 11.55.
		clipPlaneHeight = Mathf.Tan(camera.fov * 0.5f * Mathf.Deg2Rad) * zPosInCameraSpace * 2f;
		// Width follows from the aspect ratio, e.g. 11.55 * 1.778 ≈ 20.5 on a 16:9 camera.
		clipPlaneWidth = clipPlaneHeight * camera.aspect;
	}

	[Obsolete("Use Rect.ConvertRelativeToScreen() instead")]
	public static Rect ConvertRectRelativeToScreen(Rect rect)
	{
		// Rect fields are treated as screen fractions, so x = 0.5 on a 1920-wide screen becomes
		// 960.
		return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
	}

	[Obsolete("Use Rect.ConvertScreenToRelative() instead")]
	public static Rect ConvertRectScreenToRelative(Rect rect)
	{
		// Inverse of ConvertRectRelativeToScreen; the float fields keep the division in floating
		// point even though Screen.width is an int.
		return new Rect(rect.x / Screen.width, rect.y / Screen.height, rect.width / Screen.width, rect.height / Screen.height);
	}

	public static float Cos(float value)
	{
		// Angle in radians, computed in double and narrowed to float.
		return (float)Math.Cos(value);
	}

	public static int FastFloor(float x)
	{
		int truncated = (int)x;
		// The cast truncates toward zero, so negative non-integers need one subtracted: -2.5
		// truncates to -2, and because -2.5 < -2 the result is -3; 2.5 gives 2 and -3.0 stays -3.
		return (x >= truncated) ? truncated : (truncated - 1);
	}

	public static int Floor_double(double value)
	{
		int truncated = (int)value;
		// Same truncate-then-adjust floor as FastFloor, for doubles into int.
		return (value < truncated) ? (truncated - 1) : truncated;
	}

	public static long Floor_double_long(double value)
	{
		long truncated = (long)value;
		// Long variant, for doubles beyond the int range.
		return (value < truncated) ? (truncated - 1L) : truncated;
	}

	public static Vector3 FloorVector3(Vector3 vec)
	{
		return new Vector3(Mathf.Floor(vec.x), Mathf.Floor(vec.y), Mathf.Floor(vec.z));
	}

	/// <summary>
	/// Copies row lineNum of the first dimension into a new array of length GetLength(1); a null
	/// array or an out-of-range row returns null instead of throwing.
	/// </summary>
	public static T[] Get2DArrayLine<T>(T[,] twoDArray, int lineNum)
	{
		if (twoDArray == null)
		{
			return null;
		}
		if (lineNum < 0)
		{
			return null;
		}
		if (lineNum >= twoDArray.GetLength(0))
		{
			return null;
		}
		T[] line = new T[twoDArray.GetLength(1)];
		for (int i = 0; i < line.Length; i++)
		{
			line[i] = twoDArray[lineNum, i];
		}
		return line;
	}

	public static float GetFixedAngle(float angle)
	{
		// Subtracts 360 only once, so 270 becomes -90 but 600 becomes 240; values at or below 180,
		// negatives included, pass through unchanged.
		if (angle > 180f)
		{
			angle -= 360f;
		}
		return angle;
	}

	public static float GetHalfSinValue(float time)
	{
		// Time is scaled so that 0..1 spans indices 0..60, e.g. 0.25 gives index 15.
		time *= 60f;
		int index = (int)time;
		// Any time above 59.5/60 (about 0.992) reads the last entry, so values at or past 1 stay
		// inside the table; times below -1/60 truncate to a negative index outside the array.
		if (time > 59.5f)
		{
			index = 60;
		}
		return MathHelper.halfSinData[index];
	}

	/// <summary>
	/// Returns where a target moving in a straight line can be met by a shot of speed speed_me
	/// fired from mePos; travel is how far the target moves along its direction before the meeting.
	/// </summary>
	public static Vector3 GetHitPos(Vector3 mePos, Vector3 targetPos, float speed_me, Vector3 velocity_target)
	{
		Vector3 result = targetPos;
		float targetSpeed = velocity_target.magnitude;
		if (Mathf.Abs(speed_me) < 0.1f)
		{
			// A near-zero shot speed or a near-stationary target just returns the target's current
			// position.
			return result;
		}
		if (Mathf.Abs(targetSpeed) < 0.01f)
		{
			return targetPos;
		}
		Vector3 targetToMe = mePos - targetPos;
		Vector3 targetDirection = velocity_target.normalized;
		float angle = Vector3.Angle(targetToMe, targetDirection);
		float distance = targetToMe.magnitude;
		// With equal speeds the quadratic term vanishes, and d² - 2·d·s·cosθ = 0 gives s = d /
		// (2cosθ); a meeting ahead exists only when the target is heading toward mePos (cos > 0).
		if (Mathf.Abs(targetSpeed - speed_me) < 0.01f)
		{
			float cos = Mathf.Cos(angle * Mathf.Deg2Rad);
			if (cos > 0f)
			{
				float travel = distance / (2f * cos);
				return targetPos + targetDirection * travel;
			}
			return result;
		}
		// By the law of cosines, (k·s)² = d² + s² - 2·d·s·cosθ with k = speed_me / targetSpeed,
		// which rearranges into a·s² + b·s + c = 0 with these coefficients.
		float a = 1f - Mathf.Pow(speed_me / targetSpeed, 2f);
		float b = -(2f * distance * Mathf.Cos(angle * Mathf.Deg2Rad));
		float c = distance * distance;
		float discriminant = b * b - 4f * a * c;
		// Example: d = 10, θ = 0, target speed 5, shot speed 10 gives a = -3, b = -20, c = 100,
		// discriminant 1600, roots -10 and 3.33; the target moves 3.33 while the shot covers 6.67,
		// both in 0.667 time units.
		if (discriminant >= 0f)
		{
			float root = Mathf.Sqrt(discriminant);
			float travel1 = (-b + root) / (2f * a);
			float travel2 = (-b - root) / (2f * a);
			// Prefers the smallest non-negative root; if neither root is non-negative, travel
			// keeps this initial value of 1.
			float travel = 1f;
			if (travel1 >= 0f && travel2 >= 0f)
			{
				if (travel1 <= travel2)
				{
					travel = travel1;
				}
				else
				{
					travel = travel2;
				}
			}
			else if (travel1 >= 0f)
			{
				travel = travel1;
			}
			else if (travel2 >= 0f)
			{
				travel = travel2;
			}
			return targetPos + targetDirection * travel;
		}
		Debug.LogError("can't hit");
		return result;
	}

	public static LayerMask GetLayerMaskByLayerCount(int layerCount)
	{
		// Produces the mask with only bit layerCount set, e.g. 3 → 2^3 = 8.
		layerCount = Mathf.Clamp(layerCount, 0, 31);
		return Mathf.RoundToInt(Mathf.Pow(2f, layerCount));
	}

	/// <summary>
	/// Rolls 0..99 and walks cumulative weights rounded to whole percents; for p = {0.2, 0.5, 0.3}
	/// the thresholds are 20 and 70, so a roll of 15 gives 0, 50 gives 1 and 85 gives 2. The last
	/// index is never tested and takes every remaining roll; an empty array returns -1.
	/// </summary>
	public static int GetRandomByProbability(float[] p)
	{
		int total = 100;
		int roll = UnityEngine.Random.Range(0, total);
		int cumulative = 0;
		for (int i = 0; i < p.Length - 1; i++)
		{
			cumulative += Mathf.RoundToInt(p[i] * total);
			if (roll < cumulative)
			{
				return i;
			}
		}
		return p.Length - 1;
	}

	/// <summary>
	/// Counts the true flags, picks one uniformly, then scans again to return the array index of
	/// that true entry; with no true flags the second scan finds nothing and returns -1.
	/// </summary>
	public static int GetRandomIndexByTrue(bool[] flags)
	{
		int trueCount = 0;
		for (int i = 0; i < flags.Length; i++)
		{
			if (flags[i])
			{
				trueCount++;
			}
		}
		int pick = UnityEngine.Random.Range(0, trueCount);
		int trueIndex = 0;
		for (int j = 0; j < flags.Length; j++)
		{
			if (flags[j])
			{
				if (trueIndex == pick)
				{
					return j;
				}
				trueIndex++;
			}
		}
		return -1;
	}

	/// <summary>
	/// Fisher-Yates shuffle of 0..n-1: the integer Random.Range excludes its upper bound, so j
	/// covers 0..i and every permutation is equally likely. Returns null for n &lt;= 0.
	/// </summary>
	public static int[] GetRandomNoRepeatNums(int n)
	{
		if (n <= 0)
		{
			return null;
		}
		int[] nums = new int[n];
		for (int i = 0; i < n; i++)
		{
			nums[i] = i;
		}
		for (int i = n - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			if (j != i)
			{
				int temp = nums[i];
				nums[i] = nums[j];
				nums[j] = temp;
			}
		}
		return nums;
	}

	/// <summary>
	/// Same shuffle, written into the caller's array and overwriting it with a permutation of
	/// 0..Length-1; a null or empty array is left alone.
	/// </summary>
	public static void GetRandomNoRepeatNums(int[] result)
	{
		if (result != null)
		{
			int count = result.Length;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					result[i] = i;
				}
				for (int i = count - 1; i > 0; i--)
				{
					int j = UnityEngine.Random.Range(0, i + 1);
					if (j != i)
					{
						int temp = result[i];
						result[i] = result[j];
						result[j] = temp;
					}
				}
			}
		}
	}

	[Obsolete("Use Rect.GetRandomPos() instead")]
	public static Vector2 GetRandomPosInRect(Rect rect)
	{
		float tx = UnityEngine.Random.Range(0f, 1f);
		float ty = UnityEngine.Random.Range(0f, 1f);
		// Float Random.Range includes both ends, so blending from xMax at t = 0 to x at t = 1 can
		// land anywhere in the rect, edges included.
		return new Vector2(rect.x * tx + rect.xMax * (1f - tx), rect.y * ty + rect.yMax * (1f - ty));
	}

	public static float GetSqrDistance(Vector3 vec1, Vector3 vec2)
	{
		// Squared distance skips the square root; compare it against squared thresholds.
		return (vec1 - vec2).sqrMagnitude;
	}

	public static bool IsDirectionAtDirecitonRight(Vector2 me, Vector2 other)
	{
		// (me.y, -me.x) is me turned 90° clockwise, so a positive dot product means other points
		// to the right: me = (0,1) and other = (1,0) give 1, so true. Collinear or left-pointing
		// directions return false.
		return Vector2.Dot(new Vector2(me.y, -me.x), other) > 0f;
	}

	public static bool IsDirectionAtDirecitonRight(Vector3 me, Vector3 other)
	{
		// Takes me from its x and z components, ignoring y.
		return Vector2.Dot(new Vector2(me.z, -me.x), other.ToVector2()) > 0f;
	}

	public static bool IsFloatEqual(float a, float b)
	{
		// The tolerance is absolute, so large values that differ only by rounding can still
		// compare unequal.
		return Mathf.Abs(a - b) < minFloat;
	}

	public static bool IsFloatZero(float a)
	{
		return Mathf.Abs(a) < minFloat;
	}

	[Obsolete("Use Rect.Contains() instead")]
	public static bool IsInRect(Rect rect, Vector2 pos)
	{
		// All four edges count as inside.
		return pos.x >= rect.xMin && pos.x <= rect.xMax && (pos.y >= rect.yMin && pos.y <= rect.yMax);
	}

	/// <summary>
	/// Checks pos against every edge in order, including the closing edge from the last vertex back
	/// to the first, and needs it strictly to the right of each edge as IsDirectionAtDirecitonRight
	/// judges. The vertex order must therefore put the interior on each edge's right. A point on an
	/// edge returns false; an empty array returns true.
	/// </summary>
	public static bool IsPosInRectangle(Vector3 pos, Vector3[] vecs)
	{
		for (int i = 0; i < vecs.Length; i++)
		{
			if (i == vecs.Length - 1)
			{
				if (!MathHelper.IsDirectionAtDirecitonRight(vecs[0] - vecs[i], pos - vecs[i]))
				{
					return false;
				}
			}
			else if (!MathHelper.IsDirectionAtDirecitonRight(vecs[i + 1] - vecs[i], pos - vecs[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Checks only for null and for a total of at least 0.1; negative entries or totals above 1
	/// still pass, and an empty array totals 0 and fails.
	/// </summary>
	public static bool IsProbabilityListAvaliable(float[] p)
	{
		if (p == null)
		{
			return false;
		}
		float sum = 0f;
		for (int i = 0; i < p.Length; i++)
		{
			sum += p[i];
		}
		if (sum < 0.1f)
		{
			return false;
		}
		return true;
	}

	public static bool IsProbabilityTrue(float p)
	{
		int total = 100;
		float threshold = p * total;
		// An integer roll of 0..99 against p * 100 rounds p to whole percents: p = 0.255 passes
		// for rolls 0..25, which is 26%. p <= 0 never passes and p >= 1 always does.
		return UnityEngine.Random.Range(0, total) < threshold;
	}

	public static bool IsTransfromAtTransformFront(Transform me, Transform other)
	{
		// A positive dot with me.forward puts other in the half-space ahead of me; a position
		// exactly level with me counts as not in front.
		return Vector3.Dot(other.position - me.position, me.forward) > 0f;
	}

	public static bool IsVector2Equal(Vector2 v1, Vector2 v2)
	{
		// Absolute minFloat tolerance on each component.
		return Mathf.Abs(v1.x - v2.x) < minFloat && Mathf.Abs(v1.y - v2.y) < minFloat;
	}

	public static bool IsVector3Equal(Vector3 v1, Vector3 v2)
	{
		return Mathf.Abs(v1.x - v2.x) < minFloat && Mathf.Abs(v1.y - v2.y) < minFloat && Mathf.Abs(v1.z - v2.z) < minFloat;
	}

	public static float[] LerpProbabilityList(float[] p1, float[] p2, float t)
	{
		// The result length follows p1, so p2 must be at least as long. Mathf.Lerp clamps t to
		// 0..1, and if both lists sum to 1 the blend does too.
		float[] result = new float[p1.Length];
		for (int i = 0; i < p1.Length; i++)
		{
			result[i] = Mathf.Lerp(p1[i], p2[i], t);
		}
		return result;
	}

	/// <summary>
	/// Divides in place by the total, e.g. {2,1,1} becomes {0.5,0.25,0.25}; a zero total turns the
	/// entries into NaN or infinities.
	/// </summary>
	public static void NormalizeProbability(float[] p)
	{
		float sum = 0f;
		for (int i = 0; i < p.Length; i++)
		{
			sum += p[i];
		}
		for (int j = 0; j < p.Length; j++)
		{
			p[j] /= sum;
		}
	}

	public static Rect RectRelative2Real(Rect r)
	{
		// Same relative-to-pixel scaling as ConvertRectRelativeToScreen.
		return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
	}

	[Obsolete("Use Vector2.Rotate() instead")]
	public static Vector2 RotateDirection(Vector2 direction, float angle)
	{
		angle *= Mathf.Deg2Rad;
		// The negated angle makes positive angles turn clockwise: (1,0) rotated by 90 becomes
		// (0,-1).
		float cos = Mathf.Cos(-angle);
		float sin = Mathf.Sin(-angle);
		return new Vector2(direction.x * cos - direction.y * sin, direction.x * sin + direction.y * cos);
	}

	[Obsolete("Use Vector3.Rotate() instead")]
	public static Vector3 RotateDirection(Vector3 direction, float angle)
	{
		angle *= Mathf.Deg2Rad;
		float cos = Mathf.Cos(-angle);
		float sin = Mathf.Sin(-angle);
		// XZ version that sets y to 0; (1,0,0) rotated by 90 becomes (0,0,-1), the same turn a
		// positive yaw about Unity's Y axis gives.
		return new Vector3(direction.x * cos - direction.z * sin, 0f, direction.x * sin + direction.z * cos);
	}

	public static Vector2 ScaleRange(Vector2 range, float scale)
	{
		// Scales the interval about its midpoint: (2,6) with scale 2 has center 4 and half-length
		// 2, giving (0,8). Abs keeps the output ascending even when range.x > range.y, while a
		// negative scale swaps the ends.
		float center = (range.x + range.y) * 0.5f;
		float halfLength = Mathf.Abs(range.y - center);
		return new Vector2(center - scale * halfLength, center + scale * halfLength);
	}

	[Obsolete("Use Color.SetAlpha() instead")]
	public static Color SetAlpha(Color color, float alpha)
	{
		return new Color(color.r, color.g, color.b, alpha);
	}

	[Obsolete("Use Vector3.SetX() instead")]
	public static Vector3 SetX(Vector3 vec3, float x)
	{
		return new Vector3(x, vec3.y, vec3.z);
	}

	[Obsolete("Use Vector3.SetY() instead")]
	public static Vector3 SetY(Vector3 vec3, float y)
	{
		return new Vector3(vec3.x, y, vec3.z);
	}

	[Obsolete("Use Vector3.SetZ() instead")]
	public static Vector3 SetZ(Vector3 vec3, float z)
	{
		return new Vector3(vec3.x, vec3.y, z);
	}

	public static float Sin(float value)
	{
		// Radians, computed in double and narrowed to float.
		return (float)Math.Sin(value);
	}

	public static float Sqrt_float(float value)
	{
		return Mathf.Sqrt(value);
	}

	public static void Swap(ref float a, ref float b)
	{
		float temp = a;
		a = b;
		b = temp;
	}

	[Obsolete("Use Vector2[].ToVector3() instead")]
	public static Vector3[] Vector2ArrayTo3(Vector2[] vec2s)
	{
		Vector3[] vec3s = new Vector3[vec2s.Length];
		for (int i = 0; i < vec2s.Length; i++)
		{
			vec3s[i] = vec2s[i].ToVector3();
		}
		return vec3s;
	}

	[Obsolete("Use Vector2.ToVector3() instead")]
	public static Vector3 Vector2To3(Vector2 vec2)
	{
		// The 2D y goes into z and height becomes 0, so Vector3To2 recovers the input.
		return new Vector3(vec2.x, 0f, vec2.y);
	}

	[Obsolete("Use Vector3.ToVector2() instead")]
	public static Vector2 Vector3To2(Vector3 vec3)
	{
		return new Vector2(vec3.x, vec3.z);
	}
}
