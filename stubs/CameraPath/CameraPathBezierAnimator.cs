// Stand-in for the camera-path asset's bezier animator: after Play it moves its target along its
// bezier control points over its duration, frame by frame, then raises AnimationFinished.
using System;
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour
{
    public GameObject target;
    public Vector3[] points;
    public float duration;

    public event Action AnimationFinished;

    bool playing;
    float percent;

    public void Play()
    {
        playing = true;
    }

    public void Seek(float value)
    {
        percent = value;
    }

    void Update()
    {
        if (!playing)
            return;

        percent = Math.Min(1f, percent + Time.deltaTime / duration);
        Vector3[] p = (Vector3[])points.Clone();
        for (int n = p.Length - 1; n > 0; n--)
            for (int i = 0; i < n; i++)
                p[i] = p[i] + (p[i + 1] - p[i]) * percent;
        target.transform.position = p[0];

        if (percent >= 1f)
        {
            playing = false;
            AnimationFinished?.Invoke();
        }
    }
}
