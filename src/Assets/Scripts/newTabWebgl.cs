/*
 * Component offering DownloadToFile, taking content, tickNum and filename strings.
 */
using UnityEngine;
public class newTabWebgl : MonoBehaviour
{
    public void DownloadToFile(string content, string tickNum, string filename) { }
}
