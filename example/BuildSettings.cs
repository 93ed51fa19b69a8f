/*
 * Registers each scene the program can load by pairing a build index and a scene name with the
 * static method that creates that scene's objects. Indices 0 through 12 are each used once, and
 * index 0, the login screen, is the one Program loads first.
 */
using UnityEngine.SceneManagement;

public static class BuildSettings
{
    public static void Register()
    {
        // The game scenes sit at 4 to 8 and 10. Program's scene command accepts either the number
        // or the name shown here.
        SceneManager.AddToBuildSettings(0, "login", LoginScene.Build);
        SceneManager.AddToBuildSettings(1, "report", ReportScene.Build);
        SceneManager.AddToBuildSettings(4, "football", FootballScene.Build);
        SceneManager.AddToBuildSettings(5, "card", CardScene.Build);
        SceneManager.AddToBuildSettings(6, "horse", HorseScene.Build);
        SceneManager.AddToBuildSettings(7, "thousand", ThousandScenes.BuildThousand);
        SceneManager.AddToBuildSettings(8, "future", ThousandScenes.BuildFuture);
        SceneManager.AddToBuildSettings(10, "hockey", ThousandScenes.BuildHockey);
        SceneManager.AddToBuildSettings(11, "results", ResultsScene.Build);
        SceneManager.AddToBuildSettings(12, "reports", ReportsScene.Build);
        // scenes the scripts load that hold no script of this project (exit, the report's close, a lost connection): the login screen
        SceneManager.AddToBuildSettings(2, "exit", LoginScene.Build);
        SceneManager.AddToBuildSettings(3, "close", LoginScene.Build);
        SceneManager.AddToBuildSettings(9, "connectionLost", LoginScene.Build);
    }
}
