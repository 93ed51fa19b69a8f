/*
 * Builds the login screen: the allval and notchSol objects, the loginID component with its ID
 * field and error text, and eight scene-named buttons whose clicks all run loginID.login.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class LoginScene
{
    public static void Build()
    {
        new GameObject("allVal").AddComponent<allval>();
        new GameObject("safeAreaPanel").AddComponent<notchSol>();
        var login = new GameObject("loginID").AddComponent<loginID>();
        login.idField = new GameObject("idField").AddComponent<TMP_InputField>();
        login.errorText = new GameObject("errorText").AddComponent<TextMeshProUGUI>();
        foreach (var scene in new[] { "horse", "card", "football", "thousand", "future", "hockey", "results", "report" })
            new GameObject(scene).AddComponent<Button>().onClick.AddListener(login.login);
    }
}
