/*
 * Keeps one allval across scene loads; any later copy destroys its own object in Awake.
 */
using UnityEngine;

public class allval : MonoBehaviour
{
    public string lasta2b2 = "", lasttwelveNums = "";
    static allval kept;
    void Awake()
    {
        if (kept != null)
        {
            Destroy(gameObject);
            return;
        }
        kept = this;
        DontDestroyOnLoad(gameObject);
    }
}
