/*
 * Wins Level1 by replaying the Win drags and checks what follows the win: the glare and
 * trivia-time sequence, the question modal, coin rewards for answers and the Facebook share on the
 * success screen. Each test seeds prefs through Start, drives the scene with Run, and reads coins
 * straight from the sponge.CoinsAmount pref. The FB and Engine.Log fakes let tests inspect posted
 * stories and the analytics, ad and banner events.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TriviaTests : GameTest
{
	// Play, then sweeps over both layers of the calc texture (as in LevelTests): the level is won.
	static readonly string[] Win = { "click Play", "drag 640 360 10 180", "drag 10 180 1270 180", "drag 1270 180 1270 540",
		"drag 1270 540 10 540", "drag 10 540 1270 540", "drag 1270 540 1270 180", "drag 1270 180 10 180" };
	/// <summary>
	/// The share tests seed this so their wins skip the question and reach the success screen
	/// directly.
	/// </summary>
	const string Answered = "sponge.LevelQuestion1\tint\t1";

	static int Coins => PlayerPrefs.GetInt("sponge.CoinsAmount");
	static string Label(string name) => Of<UILabel>(name).text;

	[Fact]
	public void AFirstWinRunsTriviaTimeThenShowsTheAnswers()
	{
		Start("Level1");
		Run(Win);
		Assert.True(Shown("glareEffect(Clone)") && Shown("Layers") && !Shown("triviatimelable"));
		Run("wait 1.1");
		Assert.True(Shown("glareEffect(Clone)/glare2") && !Shown("Layers"));
		// During the glare the sponge sits at x = 50, checked to two decimal places.
		Assert.Equal(50, Find("Sponge").transform.position.x, 2);
		Run("wait 2");
		// The game is paused by the time the trivia-time label appears, and the waits still
		// advance it.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("triviatimelable") && !Shown("TriviaModal"));
		Run("wait 2");
		Assert.True(Shown("TriviaModal") && Shown("Question") && !Shown("triviatimelable") && !Shown("glareEffect(Clone)"));
		Assert.Equal(new[] { "Answer A", "Answer B", "Answer C" }, Enumerable.Range(0, 3).Select(i => Label("Answer" + i + "/Answerlabel")));
		Assert.False(Shown("SuccessScreen"));

		// A won replay whose question is unanswered runs it once: no glare is left, one banner shows.
		Start("Level1", "sponge.LevelCompleted\tint\t1");
		// The level was won before but its question is unanswered, so trivia runs again. Skip ends
		// it on the success screen.
		Run(Win.Append("wait 5.1").Append("click Skip").ToArray());
		Assert.True(Shown("SuccessScreen") && !Shown("glareEffect(Clone)"));
		Assert.Single(Engine.Log, l => l.StartsWith("BannerView: shown"));
	}

	[Fact]
	public void TheRightAnswerPays50ThenTheSuccessScreenShows()
	{
		Start("Level1");
		Run(Win.Append("wait 5.1").Append("click Answer1").ToArray()); // Level1's right answer is the second
		// The win alone pays 100, as the wrong-answer test shows, so the right answer's 50 makes
		// 150.
		Assert.Equal(150, Coins);
		Assert.True(Shown("Right") && !Shown("Wrong") && !Shown("Question") && !Shown("Skip"));
		Assert.Equal(1, PlayerPrefs.GetInt("sponge.LevelQuestion1"));
		Assert.True(Of<AudioSource>("SoundManager/RightTriviaAnswer").isPlaying);
		Assert.Contains("GoogleAnalytics event: Trivia, Answer B, Answer, 1", Engine.Log);
		Assert.False(Of<Collider>("Answer0").enabled || Of<Collider>("Answer2").enabled);
		Assert.False(Shown("SuccessScreen"));
		// One answer per question: the answers' colliders are off now and take no click.
		Run("click Answer1", "click Answer2");
		Assert.Equal(150, Coins);
		Assert.True(Shown("Right") && !Shown("Wrong"));
		Assert.Single(Engine.Log, l => l.StartsWith("GoogleAnalytics event: Trivia"));
		Run("wait 1.1");
		Assert.True(!Shown("TriviaModal") && Shown("SuccessScreen") && Shown("Levelcomplete") && Shown("FacebookLoginButton"));
	}

	[Fact]
	public void AWrongAnswerPaysNothingAndSkipLeavesTheQuestionOpen()
	{
		Start("Level1");
		Run(Win.Append("wait 5.1").Append("click Answer2").ToArray());
		Assert.Equal(100, Coins);
		Assert.True(Shown("Wrong") && !Shown("Right"));
		Assert.True(Of<AudioSource>("SoundManager/WrongTriviaAnswer").isPlaying);
		// A wrong answer still marks the question as answered; only Skip leaves the key unset.
		Assert.Equal(1, PlayerPrefs.GetInt("sponge.LevelQuestion1"));
		Run("wait 1.1");
		Assert.True(!Shown("TriviaModal") && Shown("SuccessScreen"));

		Start("Level1");
		Run(Win.Append("wait 5.1").Append("click Skip").ToArray());
		Assert.True(!Shown("TriviaModal") && Shown("SuccessScreen"));
		Assert.Equal(100, Coins);
		Assert.False(PlayerPrefs.HasKey("sponge.LevelQuestion1"));
	}

	[Fact]
	public void ShareOnTheSuccessScreenPostsTheLevelFor500Coins()
	{
		Start("Level1", Answered);
		// The win pays 100 and a successful share adds 500, for 600.
		Run(Win.Append("wait 2").Append("click FacebookLoginButton").ToArray());
		Assert.True(FB.IsLoggedIn);
		var story = Assert.Single(FB.Actions);
		Assert.Equal("cydevio:finish", story["type"]);
		Assert.Contains("\"number\":\"1\"", (string)story["Level"]);
		Assert.Equal(600, Coins);
		Assert.Equal("Success", Label("ShareMessage"));
		Assert.Equal(0, Time.timeScale);
		Run("click FacebookLoginButton"); // a second tap before the button hides pays 500 again
		// Shares stack while the button is visible: 600 + 500 = 1100.
		Assert.Equal(1100, Coins);
		Run("wait 1.1");
		Assert.True(Shown("SuccessScreen") && !Shown("FacebookLoginButton"));
	}

	[Fact]
	public void ShareNamesTheGraphsLevelObjectAndAFailedPostReadsError()
	{
		Start("Level1", Answered);
		FB.Init(null);
		FB.Login();
		string id = null;
		// This creates a Graph level object ahead of time and keeps its id, so the share can point
		// at it instead of sending inline level data.
		FB.API("me/objects/cydevio:level", Facebook.HttpMethod.POST, r => id = (string)((Dictionary<string, object>)Facebook.MiniJSON.Json.Deserialize(r.Text))["id"],
			new Dictionary<string, string> { { "object", "{\"title\":\"level 1\",\"data\":{\"number\":1}}" } });
		Run(Win.Append("click FacebookLoginButton").ToArray());
		var story = Assert.Single(FB.Actions);
		// With an existing object, the story carries its id under "level" and no inline "Level"
		// JSON.
		Assert.Equal(id, story["level"]);
		Assert.False(story.ContainsKey("Level"));
		Assert.Equal(600, Coins);

		Start("Level1", Answered);
		// With posting set to fail, no story is recorded, no 500 is paid and the message reads
		// Error!.
		FB.FailPosts = true;
		Run(Win.Append("click FacebookLoginButton").ToArray());
		Assert.Empty(FB.Actions);
		Assert.Equal("Error!", Label("ShareMessage"));
		Assert.Equal(100, Coins);
		Run("wait 1.1");
		Assert.False(Shown("FacebookLoginButton"));
	}
}
