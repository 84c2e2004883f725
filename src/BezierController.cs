using UnityEngine;

/// <summary>
/// Once started is set, moves this object along the Bezier curve of points, from the first to the
/// last, over time seconds, and stops there.
/// </summary>
public class BezierController : MonoBehaviour {

    public Transform[] points;
    public float time = 5f;
    public bool started;
    float elapsed;

    void Update()
    {
        if (!started || elapsed >= time)
        {
            return;
        }
        elapsed = System.Math.Min(elapsed + Time.deltaTime, time);
        transform.position = Point(elapsed / time);
    }

    Vector3 Point(float t)
    {
        // De Casteljau: interpolate between neighbours until one point is left.
        Vector3[] p = new Vector3[points.Length];
        for (int i = 0; i < p.Length; i++)
        {
            p[i] = points[i].position;
        }
        for (int n = p.Length - 1; n > 0; n--)
        {
            for (int i = 0; i < n; i++)
            {
                p[i] = p[i] + (p[i + 1] - p[i]) * t;
            }
        }
        return p[0];
    }
}
