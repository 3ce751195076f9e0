/*
 * Exercises the title scene and the loading scene after it, starting most tests with Start and
 * driving input with Do. Several tests set state before Start, such as the world maintenance
 * fields, environment variables or Hero's fight fields, and those change where startup or login
 * leads. Restart followed by Start stands for a second launch, which the remember-me test uses to
 * see saved credentials reloaded from playerInfo.dat under dataPath. The loading test skips the
 * title screen by setting SceneDataShare.userDataEmail and loading LoggingIn directly, then
 * stepping frames by hand.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The title screen: the version check, logging in, the forgotten password; then the loading scene.
public class TitleScreenTests : GameTest
{
    /// <summary>
    /// Looks up the InputField on the named object; the tests read its text, focus and placeholder
    /// through it.
    /// </summary>
    static InputField Field(string name) => GameObject.Find(name).GetComponent<InputField>();

    [Fact]
    public void MaintenanceShowsItsCanvasWithEtaAndMessage()
    {
        // Maintenance is set before Start so the startup check sees it; the ETA and message are
        // expected in child texts 1 and 2 of the canvas.
        world.Maintenance = true;
        world.MaintenanceEta = "2 hours";
        world.MaintenanceMessage = "New arena";
        Start();
        Assert.True(Shown("Canvas_Maintenance"));
        Assert.Equal("2 hours", TextOf("Canvas_Maintenance", 1));
        Assert.Equal("New arena", TextOf("Canvas_Maintenance", 2));
    }

    [Fact]
    public void AnOldVersionIsToldToUpdateAndUpdateGameOpensTheStore()
    {
        // Version 0.9 is set before Start so the check refuses it; the output of clicking
        // UpdateGame is captured to find the store page address.
        Environment.SetEnvironmentVariable("APP_VERSION", "0.9");
        Start();
        Assert.True(Shown("Canvas_Wrong_Version"));
        Assert.StartsWith("A new version is available", TextOf("Canvas_Wrong_Version"));
        Assert.Contains("play.google.com/store/apps/details", Output(() => Do("click UpdateGame")));
    }

    [Fact]
    public void LogInWithTheButtonOrReturnOpensTheMainMenu()
    {
        LogIn();
        Assert.Equal("Hero", TextOf("CharacterName"));
        // A second launch checks that pressing Return submits the credentials just as the login
        // button does.
        Restart();
        Start();
        Do("type email player@example.com", "type password secret", "press Return");
        Assert.Equal("Main", StandIn.Scene);
    }

    [Fact]
    public void AWrongPasswordIsRefusedAndTheMessageCloses()
    {
        Start();
        Do("type email player@example.com", "type password wrong", "click LoginButton");
        // A refused login keeps the title scene and shows the response canvas until Close hides
        // it.
        Assert.Equal("Titlescreen", StandIn.Scene);
        Assert.True(Shown("Canvas_Title_Response"));
        Assert.Equal("Login Unsuccessful, Please Try Again.", TextOf("Canvas_Title_Response"));
        Do("click Close_TitleScreem_Response");
        Assert.False(Shown("Canvas_Title_Response"));
    }

    [Fact]
    public void EmptyFieldsAreNamed()
    {
        Start();
        Do("click LoginButton");
        // Each empty field adds its own line ending in a space and a newline; filling only the
        // email leaves just the password line.
        Assert.Equal("Email Field Empty \nPassword Field Empty \n", TextOf("Canvas_Title_Response"));
        Do("type email player@example.com", "click LoginButton");
        Assert.Equal("Password Field Empty \n", TextOf("Canvas_Title_Response"));
    }

    [Fact]
    public void AnUnreachableServerIsAServerError()
    {
        Start();
        // The server address is switched after Start, so only the login request goes to an address
        // the test expects to fail, and the server error text shows.
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
        Do("type email player@example.com", "type password secret", "click LoginButton");
        Assert.Equal("Server Error, Please Try Again.", TextOf("Canvas_Title_Response"));
    }

    [Fact]
    public void RememberMeFillsTheFieldsAtTheNextStartAndOffClearsThem()
    {
        Start();
        Do("type email player@example.com", "type password secret", "toggle remember", "click LoginButton");
        // With remember toggled on, the email is written into playerInfo.dat and the next launch
        // refills both fields.
        Assert.Contains("player@example.com", File.ReadAllText(Path.Combine(dataPath, "playerInfo.dat")));
        Restart();
        Start();
        Assert.Equal("player@example.com", Field("email").text);
        Assert.Equal("secret", Field("password").text);
        // This second login is made without toggling remember, and the launch after it shows both
        // fields empty.
        Do("click LoginButton");
        Restart();
        Start();
        Assert.Equal(string.Empty, Field("email").text);
        Assert.Equal(string.Empty, Field("password").text);
    }

    [Fact]
    public void TabMovesBetweenTheFields()
    {
        Start();
        // Tab moves focus from email to password, and a second Tab wraps back to email.
        Do("type email player@example.com", "press Tab");
        Assert.True(Field("password").isFocused);
        Assert.False(Field("email").isFocused);
        Do("press Tab");
        Assert.True(Field("email").isFocused);
    }

    [Fact]
    public void ForgotSendsAResetOnlyToAKnownEmailAndRegistrationToggles()
    {
        Start();
        Do("click Forgot");
        Assert.True(Shown("Canvas_Forgot_Password"));
        // A known email gets the reset notice in the placeholder and its typed text is cleared; an
        // unknown one gets the not-found notice.
        Do("type emailforgot player@example.com", "click Forgot_Button");
        Text placeholder = Field("emailforgot").placeholder.GetComponent<Text>();
        Assert.Equal("Password reset sent - may take a few mins", placeholder.text);
        Assert.Equal(string.Empty, Field("emailforgot").text);
        Do("type emailforgot nobody@example.com", "click Forgot_Button");
        Assert.Equal("Email not found!", placeholder.text);
        // Registration hides the forgot canvas and opens the register canvas; a second click
        // closes it.
        Do("click Forgot", "click Registration");
        Assert.False(Shown("Canvas_Forgot_Password"));
        Assert.True(Shown("Canvas_Register"));
        Do("click Registration");
        Assert.False(Shown("Canvas_Register"));
    }

    [Fact]
    public void LoadingShowsATipFillsTheLibraryAndOpensTheSheet()
    {
        // Sets the email the loading scene reads, then loads LoggingIn directly instead of going
        // through the title screen.
        SceneDataShare.userDataEmail = "player@example.com";
        SceneManager.LoadScene("LoggingIn");
        // Two frames are stepped before the tip is read, and the tip must be one of LoggingIn's
        // Descriptions.
        StandIn.Frame();
        StandIn.Frame();
        Assert.Contains(TextOf("SceneLoader"), GameObject.Find("LoggingIn").GetComponent<LoggingIn>().Descriptions);
        // Runs until idle, then expects no errors, the Main scene and library fields filled from
        // the server data.
        StandIn.RunUntilIdle();
        Assert.Empty(StandIn.Errors);
        Assert.Equal("Main", StandIn.Scene);
        Assert.Equal("2", Table["totalstamina"]);
        Assert.Equal("7", Table["finalstamina"]);
        Assert.Equal("Sword", Table["inventory2type"]);
        Assert.Equal("Dexterity", Table["inventory2stat2"]);
        Assert.Equal("2026-12-13 18:40", Table["result"]);
        Assert.Equal("Sly", Table["opponentdisplayname2"]);
        Assert.StartsWith("Version 1.0", Table["updates"]);
        // Stamina shows 5 while the table holds totalstamina 2 and finalstamina 7, and the
        // equipped bonus shows +2, so 5 plus 2 gives the final 7.
        Assert.Equal("5", TextOf("Stamina"));
        Assert.Equal("+2", TextOf("equippedStamina"));
    }

    /// <summary>
    /// Each case sets a fight id, an opponent and the ranked flag before login, and login is
    /// expected to resume that fight in the normal or ranked scene with that opponent's portrait.
    /// </summary>
    [Theory]
    [InlineData(false, 101, "FightPage", "goblin")]
    [InlineData(true, 201, "FightPageRanked", "male2")]
    public void AnUnfinishedFightIsResumed(bool ranked, int opponent, string scene, string portrait)
    {
        Hero.FightId = 9;
        Hero.Target = Opponent(opponent);
        Hero.Ranked = ranked;
        Start();
        Do("type email player@example.com", "type password secret", "click LoginButton");
        Assert.Equal(scene, StandIn.Scene);
        Assert.Equal(portrait, Table["mcharacter"]);
    }
}
