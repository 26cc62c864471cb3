/*
 * Tests the main menu and About scenes: their drawn texts, the high scores in the level buttons'
 * labels, and where each button leads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {

	[Fact]
	public void MainMenuShowsTheHighScoresAndItsButtonsLeadWhereTheySay () {
		PlayerPrefs.SetFloat("High Score 1", 12.5f);
		PlayerPrefs.SetFloat("High Score 2", 30f);
		Play("MainMenu", "run 1");
		Assert.True(Drawn("A Canadian cross-country"));
		Assert.True(Drawn("[Play Level (Tutorial) \nHigh Score: 12.5]"));
		Assert.True(Drawn("[Play Level (Sample Demo) \nHigh Score: 30]"));
		// The menu buttons are at x 924, 50 apart from y 101.8: Tutorial, Sample Demo, About, then
		// Quit.
		Type("click 924 101.8", "run 1");
		Assert.Equal("Level01.03", Application.loadedLevelName);
		Play("MainMenu", "click 924 151.8", "run 1");
		Assert.Equal("Level01.04", Application.loadedLevelName);
		Play("MainMenu", "click 924 201.8", "run 1");
		Assert.Equal("About", Application.loadedLevelName);
		Play("MainMenu", "click 924 251.8", "run 1");
		Assert.True(Host.quit);
	}

	[Fact]
	public void BackstoryShowsTheStoryAndReturnsToTheMenu () {
		Play("About", "run 1");
		Assert.True(Drawn("A Canadian cross-country"));
		Assert.True(Drawn("The Canadian Penny, worth $0.01 CDN"));
		// About's back button shares the place of the menu's Quit button.
		Type("click 924 251.8", "run 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
