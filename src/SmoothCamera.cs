/*
 * Keeps a camera following a rigidbody target. Each frame it smooths the target's x velocity,
 * pulls back and moves the framing point left as speed grows, then records the world x range a
 * little past both screen edges.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour 
{
    private const float MIN_DISTANCE = 3.5f;
    public Transform mTarget;
    public Transform target
    {
        set
        {
            mTarget = value;
            Vector3 delta = mTarget.position - camera.ViewportToWorldPoint(new Vector3(0.30f, 0.42f, MIN_DISTANCE));
            transform.position += delta;
        }
    }

    public float viewMinX;
    public float viewMaxX;

    private float mVelocityX;

    void Update()
    {
        if (mTarget)
        {
            float vX = mTarget.gameObject.rigidbody.velocity.x;
            mVelocityX = mVelocityX * 0.98f + vX * 0.02f;
            float zOffset = Mathf.Abs(mVelocityX) / 5;
            // At a smoothed speed of 7, xOffset is 0.3 - 0.1 = 0.2. From 10.5 upward it stays at
            // 0.15, and negative speeds clamp to 0.30.
            float xOffset = Mathf.Clamp(0.3f - mVelocityX / 70, 0.15f, 0.30f);
            Vector3 delta = mTarget.position - camera.ViewportToWorldPoint(new Vector3(xOffset, 0.42f, MIN_DISTANCE + zOffset));
            transform.position += delta;
            viewMinX = camera.ViewportToWorldPoint(new Vector3(-0.2f, 0.42f, MIN_DISTANCE + zOffset)).x;
            viewMaxX = camera.ViewportToWorldPoint(new Vector3(1.2f, 0.42f, MIN_DISTANCE + zOffset)).x;
        }
    }
}
