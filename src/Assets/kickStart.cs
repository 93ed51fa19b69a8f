/*
 * Holds the shared static balances; kickMainFunc puts the ball here and kicks it.
 */
using UnityEngine;

public class kickStart : MonoBehaviour
{
    public static float mainMoney, coinCancel, refund;
    public ballMove ball;
    public Transform[] endPos;
    public void kickMainFunc()
    {
        ball.transform.position = transform.position;
        ball.kick();
    }
}
