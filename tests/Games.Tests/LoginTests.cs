/*
 * Checks the login scene as a user drives it: the typed id lands in loginID.logedId, game buttons
 * open their scenes, and a preset network error appears on the login screen. Leaving the card
 * screen with exit goes to build index 2, where an id and the horse button reach the horse game.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class LoginTests : TestHost
{
    [Fact]
    public void LoginTakesTheIdAndOpensThePressedGame()
    {
        Load("login");
        Host.Type("idField", "1001");
        Host.Click("horse");
        Assert.Equal("1001", loginID.logedId);
        Assert.Equal("horse", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NetworkErrorIsShownOnTheLoginScene()
    {
        loginID.networkError = "Network Error";
        SceneManager.LoadScene(0);
        UnityEngine.Engine.Frame();
        Assert.Contains("errorText: Network Error", Host.Show());
        // Reloading shows an empty error line, so the message appears only once.
        SceneManager.LoadScene(0);
        UnityEngine.Engine.Frame();
        Assert.Contains("errorText: \n", Host.Show());
    }

    [Fact]
    public void ExitAndTheCardsGameButtonsLeadWhereTheUserCanGoOn()
    {
        Load("login");
        Host.Type("idField", "1002");
        Host.Click("card");
        Host.Click("exit");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Host.Type("idField", "1002");
        Host.Click("card");
        Host.Click("horse");
        Assert.Equal("horse", SceneManager.GetActiveScene().name);
    }
}
