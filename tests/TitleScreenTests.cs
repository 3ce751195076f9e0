using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleScreenTests : GameTest
{
    [Fact]
    public void LogInOpensTheMainMenu()
    {
        LogIn();
        Assert.Equal("Hero", TextOf("CharacterName"));
    }
}
