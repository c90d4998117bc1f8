/*
 * Projects a point onto the line through two points, in 3D or 2D. The Strict forms clamp the
 * projection to the segment between them. GaussFalloff turns a distance from a stroke into a
 * weight from 0 to 1.
 */
using UnityEngine;

public class Mathfx
{
    public static Vector3 NearestPoint(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
    {
        Vector3 lineDirection = Vector3.Normalize(lineEnd - lineStart);
        // lineDirection is unit length, so the divisor is 1 and closestPoint is the signed
        // distance from lineStart along the line.
        float closestPoint = Vector3.Dot((point - lineStart), lineDirection) / Vector3.Dot(lineDirection, lineDirection);
        return lineStart + (closestPoint * lineDirection);
    }

    public static Vector2 NearestPoint(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
    {
        Vector2 lineDirection = Normalize(lineEnd - lineStart);
        float closestPoint = Vector2.Dot((point - lineStart), lineDirection) / Vector2.Dot(lineDirection, lineDirection);
        return lineStart + (closestPoint * lineDirection);
    }

    public static Vector3 NearestPointStrict(Vector3 lineStart, Vector3 lineEnd, Vector3 point)
    {
        Vector3 fullDirection = lineEnd - lineStart;
        Vector3 lineDirection = Vector3.Normalize(fullDirection);
        float closestPoint = Vector3.Dot((point - lineStart), lineDirection) / Vector3.Dot(lineDirection, lineDirection);
        // The distance is clamped to the segment length. Example: start (0,0,0), end (4,0,0),
        // point (6,3,0) gives 6, clamped to 4, so the result is (4,0,0).
        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, Vector3.Magnitude(fullDirection)) * lineDirection);
    }

    public static Vector2 NearestPointStrict(Vector2 lineStart, Vector2 lineEnd, Vector2 point)
    {
        Vector2 fullDirection = lineEnd - lineStart;
        Vector2 lineDirection = Normalize(fullDirection);
        float closestPoint = Vector2.Dot((point - lineStart), lineDirection) / Vector2.Dot(lineDirection, lineDirection);
        return lineStart + (Mathf.Clamp(closestPoint, 0.0f, fullDirection.magnitude) * lineDirection);
    }

    public static Vector2 Normalize(Vector2 p)
    {
        float mag = p.magnitude;
        return p / mag;
    }

    /*计算衰减值
     * distance：点到线的距离
     * inRadius：画笔半径
     * */
    public static float GaussFalloff(float distance, float inRadius) 
    {
        // At distance 0 this gives 360^-0.01, about 0.943. At distance equal to inRadius it gives
        // 360^-1.01, about 0.0026, so the weight is already near zero at the rim.
        return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance / inRadius, 2.5f) - 0.01f));
    }

}
