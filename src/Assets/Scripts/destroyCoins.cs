/*
 * Slides the object from its start to finalPos in a quarter second, since t gains four per second,
 * then destroys it once t reaches 1.
 */
using UnityEngine;

public class destroyCoins : MonoBehaviour
{
    public Vector3 finalPos;
    Vector3 startPos;
    float t;
    void Start()
    {
        startPos = transform.position;
    }
    void Update()
    {
        t += Time.deltaTime * 4;
        transform.position = Vector3.Lerp(startPos, finalPos, t);
        if (t >= 1)
        {
            Destroy(gameObject);
        }
    }
}
