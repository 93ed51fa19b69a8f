/*
 * Because t starts at 1, the ball stays put until kick resets t; it then lerps from there to
 * target's current position over 1/speed seconds.
 */
using UnityEngine;

public class ballMove : MonoBehaviour
{
    public Transform target;
    public float speed = 1;
    Vector3 startPos;
    float t = 1;
    public void kick()
    {
        startPos = transform.position;
        t = 0;
    }
    void Update()
    {
        if (t < 1)
        {
            t += Time.deltaTime * speed;
            transform.position = Vector3.Lerp(startPos, target.position, t);
        }
    }
}
