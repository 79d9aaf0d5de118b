using System;
using UnityEngine;

public class MathHelper
{
	private const int halfSinDataCount = 61;

	public const float minFloat = 1E-06f;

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
		return Mathf.Approximately(vec1.x, vec2.x) && Mathf.Approximately(vec1.y, vec2.y) && Mathf.Approximately(vec1.z, vec2.z);
	}

	[Obsolete("Use Camera.CalculateClipPlaneSize() instead")]
	public static void CalculateClipPlaneSize(Camera camera, float zPosInCameraSpace, out float clipPlaneHeight, out float clipPlaneWidth)
	{
		clipPlaneHeight = Mathf.Tan(camera.fov * 0.5f * 0.0174532924f) * zPosInCameraSpace * 2f;
		clipPlaneWidth = clipPlaneHeight * camera.aspect;
	}

	[Obsolete("Use Rect.ConvertRelativeToScreen() instead")]
	public static Rect ConvertRectRelativeToScreen(Rect rect)
	{
		return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
	}

	[Obsolete("Use Rect.ConvertScreenToRelative() instead")]
	public static Rect ConvertRectScreenToRelative(Rect rect)
	{
		return new Rect(rect.x / Screen.width, rect.y / Screen.height, rect.width / Screen.width, rect.height / Screen.height);
	}

	public static float Cos(float par0)
	{
		return (float)Math.Cos(par0);
	}

	public static int FastFloor(float x)
	{
		int num = (int)x;
		return (x >= num) ? num : (num - 1);
	}

	public static int Floor_double(double par0)
	{
		int num = (int)par0;
		return (par0 < num) ? (num - 1) : num;
	}

	public static long Floor_double_long(double par0)
	{
		long num = (long)par0;
		return (par0 < num) ? (num - 1L) : num;
	}

	public static Vector3 FloorVector3(Vector3 vec)
	{
		return new Vector3(Mathf.Floor(vec.x), Mathf.Floor(vec.y), Mathf.Floor(vec.z));
	}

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
		T[] array = new T[twoDArray.GetLength(1)];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = twoDArray[lineNum, i];
		}
		return array;
	}

	public static float GetFixedAngle(float angle)
	{
		if (angle > 180f)
		{
			angle -= 360f;
		}
		return angle;
	}

	public static float GetHalfSinValue(float time)
	{
		time *= 60f;
		int num = (int)time;
		if (time > 59.5f)
		{
			num = 60;
		}
		return MathHelper.halfSinData[num];
	}

	public static Vector3 GetHitPos(Vector3 mePos, Vector3 targetPos, float speed_me, Vector3 velocity_target)
	{
		Vector3 result = targetPos;
		float num = velocity_target.magnitude;
		if (Mathf.Abs(speed_me) < 0.1f)
		{
			return result;
		}
		if (Mathf.Abs(num) < 0.01f)
		{
			return targetPos;
		}
		Vector3 vector = mePos - targetPos;
		Vector3 normalized = velocity_target.normalized;
		float f = Vector3.Angle(vector, normalized);
		float magnitude = vector.magnitude;
		if (Mathf.Abs(num - speed_me) < 0.01f)
		{
			float cos = Mathf.Cos(f * 0.0174532924f);
			if (cos > 0f)
			{
				float num2 = magnitude / (2f * cos);
				return targetPos + normalized * num2;
			}
			return result;
		}
		float num3 = 1f - Mathf.Pow(speed_me / num, 2f);
		float num4 = -(2f * magnitude * Mathf.Cos(f * 0.0174532924f));
		float num5 = magnitude * magnitude;
		float num6 = num4 * num4 - 4f * num3 * num5;
		if (num6 >= 0f)
		{
			float num7 = Mathf.Sqrt(num6);
			float num8 = (-num4 + num7) / (2f * num3);
			float num9 = (-num4 - num7) / (2f * num3);
			float num10 = 1f;
			if (num8 >= 0f && num9 >= 0f)
			{
				if (num8 <= num9)
				{
					num10 = num8;
				}
				else
				{
					num10 = num9;
				}
			}
			else if (num8 >= 0f)
			{
				num10 = num8;
			}
			else if (num9 >= 0f)
			{
				num10 = num9;
			}
			return targetPos + normalized * num10;
		}
		Debug.LogError("can't hit");
		return result;
	}

	public static LayerMask GetLayerMaskByLayerCount(int layerCount)
	{
		layerCount = Mathf.Clamp(layerCount, 0, 31);
		return Mathf.RoundToInt(Mathf.Pow(2f, layerCount));
	}

	public static int GetRandomByProbability(float[] p)
	{
		int num = 100;
		int num2 = UnityEngine.Random.Range(0, num);
		int num3 = 0;
		for (int i = 0; i < p.Length - 1; i++)
		{
			num3 += Mathf.RoundToInt(p[i] * num);
			if (num2 < num3)
			{
				return i;
			}
		}
		return p.Length - 1;
	}

	public static int GetRandomIndexByTrue(bool[] l)
	{
		int num = 0;
		for (int i = 0; i < l.Length; i++)
		{
			if (l[i])
			{
				num++;
			}
		}
		int num2 = UnityEngine.Random.Range(0, num);
		int num3 = 0;
		for (int j = 0; j < l.Length; j++)
		{
			if (l[j])
			{
				if (num3 == num2)
				{
					return j;
				}
				num3++;
			}
		}
		return -1;
	}

	public static int[] GetRandomNoRepeatNums(int n)
	{
		if (n <= 0)
		{
			return null;
		}
		int[] array = new int[n];
		for (int i = 0; i < n; i++)
		{
			array[i] = i;
		}
		for (int num = n - 1; num > 0; num--)
		{
			int num2 = UnityEngine.Random.Range(0, num + 1);
			if (num2 != num)
			{
				int num3 = array[num];
				array[num] = array[num2];
				array[num2] = num3;
			}
		}
		return array;
	}

	public static void GetRandomNoRepeatNums(int[] result)
	{
		if (result != null)
		{
			int num = result.Length;
			if (num > 0)
			{
				for (int i = 0; i < num; i++)
				{
					result[i] = i;
				}
				for (int num2 = num - 1; num2 > 0; num2--)
				{
					int num3 = UnityEngine.Random.Range(0, num2 + 1);
					if (num3 != num2)
					{
						int num4 = result[num2];
						result[num2] = result[num3];
						result[num3] = num4;
					}
				}
			}
		}
	}

	[Obsolete("Use Rect.GetRandomPos() instead")]
	public static Vector2 GetRandomPosInRect(Rect rect)
	{
		float num = UnityEngine.Random.Range(0f, 1f);
		float num2 = UnityEngine.Random.Range(0f, 1f);
		return new Vector2(rect.x * num + rect.xMax * (1f - num), rect.y * num2 + rect.yMax * (1f - num2));
	}

	public static float GetSqrDistance(Vector3 vec1, Vector3 vec2)
	{
		return (vec1 - vec2).sqrMagnitude;
	}

	public static bool IsDirectionAtDirecitonRight(Vector2 me, Vector2 other)
	{
		return Vector2.Dot(new Vector2(me.y, -me.x), other) > 0f;
	}

	public static bool IsDirectionAtDirecitonRight(Vector3 me, Vector3 other)
	{
		return Vector2.Dot(new Vector2(me.z, -me.x), other.ToVector2()) > 0f;
	}

	public static bool IsFloatEqual(float a, float b)
	{
		return Mathf.Abs(a - b) < minFloat;
	}

	public static bool IsFloatZero(float a)
	{
		return Mathf.Abs(a) < minFloat;
	}

	[Obsolete("Use Rect.Contains() instead")]
	public static bool IsInRect(Rect rect, Vector2 pos)
	{
		return pos.x >= rect.xMin && pos.x <= rect.xMax && (pos.y >= rect.yMin && pos.y <= rect.yMax);
	}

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

	public static bool IsProbabilityListAvaliable(float[] p)
	{
		if (p == null)
		{
			return false;
		}
		float num = 0f;
		for (int i = 0; i < p.Length; i++)
		{
			num += p[i];
		}
		if (num < 0.1f)
		{
			return false;
		}
		return true;
	}

	public static bool IsProbabilityTrue(float p)
	{
		int num = 100;
		float num2 = p * num;
		return UnityEngine.Random.Range(0, num) < num2;
	}

	public static bool IsTransfromAtTransformFront(Transform me, Transform other)
	{
		return Vector3.Dot(other.position - me.position, me.forward) > 0f;
	}

	public static bool IsVector2Equal(Vector2 v1, Vector2 v2)
	{
		return Mathf.Abs(v1.x - v2.x) < minFloat && Mathf.Abs(v1.y - v2.y) < minFloat;
	}

	public static bool IsVector3Equal(Vector3 v1, Vector3 v2)
	{
		return Mathf.Abs(v1.x - v2.x) < minFloat && Mathf.Abs(v1.y - v2.y) < minFloat && Mathf.Abs(v1.z - v2.z) < minFloat;
	}

	public static float[] LerpProbabilityList(float[] p1, float[] p2, float t)
	{
		float[] array = new float[p1.Length];
		for (int i = 0; i < p1.Length; i++)
		{
			array[i] = Mathf.Lerp(p1[i], p2[i], t);
		}
		return array;
	}

	public static void NormalizeProbability(float[] p)
	{
		float num = 0f;
		for (int i = 0; i < p.Length; i++)
		{
			num += p[i];
		}
		for (int j = 0; j < p.Length; j++)
		{
			p[j] /= num;
		}
	}

	public static Rect RectRelative2Real(Rect r)
	{
		return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
	}

	[Obsolete("Use Vector2.Rotate() instead")]
	public static Vector2 RotateDirection(Vector2 direction, float angle)
	{
		angle *= 0.0174532924f;
		float num = Mathf.Cos(-angle);
		float num2 = Mathf.Sin(-angle);
		return new Vector2(direction.x * num - direction.y * num2, direction.x * num2 + direction.y * num);
	}

	[Obsolete("Use Vector3.Rotate() instead")]
	public static Vector3 RotateDirection(Vector3 direction, float angle)
	{
		angle *= 0.0174532924f;
		float num = Mathf.Cos(-angle);
		float num2 = Mathf.Sin(-angle);
		return new Vector3(direction.x * num - direction.z * num2, 0f, direction.x * num2 + direction.z * num);
	}

	public static Vector2 ScaleRange(Vector2 range, float scale)
	{
		float num = (range.x + range.y) * 0.5f;
		float num2 = Mathf.Abs(range.y - num);
		return new Vector2(num - scale * num2, num + scale * num2);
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

	public static float Sin(float par0)
	{
		return (float)Math.Sin(par0);
	}

	public static float Sqrt_float(float par0)
	{
		return Mathf.Sqrt(par0);
	}

	public static void Swap(ref float a, ref float b)
	{
		float num = a;
		a = b;
		b = num;
	}

	[Obsolete("Use Vector2[].ToVector3() instead")]
	public static Vector3[] Vector2ArrayTo3(Vector2[] vec2s)
	{
		Vector3[] array = new Vector3[vec2s.Length];
		for (int i = 0; i < vec2s.Length; i++)
		{
			array[i] = vec2s[i].ToVector3();
		}
		return array;
	}

	[Obsolete("Use Vector2.ToVector3() instead")]
	public static Vector3 Vector2To3(Vector2 vec2)
	{
		return new Vector3(vec2.x, 0f, vec2.y);
	}

	[Obsolete("Use Vector3.ToVector2() instead")]
	public static Vector2 Vector3To2(Vector3 vec3)
	{
		return new Vector2(vec3.x, vec3.z);
	}
}
