/*
 * Stores the typed retailer id in the static logedId that the network and print scripts read. It
 * then loads the scene named after the clicked button. Start shows any networkError left by
 * another scene once and then clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using TMPro;

public class loginID : MonoBehaviour
{
    public static string logedId, serverUrl, networkError;
    public static int sceneBack;
    public TMP_InputField idField;
    public TextMeshProUGUI errorText;
    void Start()
    {
        errorText.text = networkError;
        networkError = null;
    }
    public void login()
    {
        logedId = idField.text;
        SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
    }
}
