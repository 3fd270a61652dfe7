/*
 * Plays each of the game's jobs end to end through the Driver's command strings, from the intro
 * and title through the info screen, the clue hunt and the quiz to the end screen and its popup.
 * Every test opens its own scene, moves time on with wait commands, then checks which windows are
 * shown, where the camera stands and which lines the game has written to the captured console.
 * Output is kept for the whole test, so line counts take in every scene the test has opened.
 */
using System;
using UnityEngine;
using Xunit;

// One test a job of the game, each played with the commands a user types.
public class JobTests : Driver
{
    [Fact]
    public void IntroShowsTheLogoTheAdAndTwoPagesThenLoadsPlay()
    {
        Program.Open("intro");
        Do("wait 4.9");
        Assert.True(Shown("intro_logo_1"));
        Assert.DoesNotContain("ad ", Output);

        // The ad request line appears only after this further time and the tap. The same tap
        // brings page 1 with its tap button, while page 2 stays hidden.
        Do("wait 2", "tap", "wait 1");
        Assert.Contains("ad ca-app-pub-", Output);
        Assert.True(Shown("intro_info_1"));
        Assert.True(Shown("intro_btn_tap_1"));
        Assert.False(Shown("intro_info_2"));

        Do("tap", "wait 2.5");
        Assert.True(Shown("intro_info_2"));
        Assert.False(Shown("intro_info_1"));
        Assert.DoesNotContain("scene play", Output);

        // Page 2 alone does not move on. The scene change waits for this third tap, which makes it
        // the last line written.
        Do("tap");
        Assert.EndsWith("scene play" + Environment.NewLine, Output);

        // Offline no ad loads, and page 1 follows the logo all the same.
        csAdmob.Instance = null;
        // The flag is static, so it is set back before the asserts run. Otherwise a failing assert
        // would leave later tests offline.
        GoogleMobileAds.Api.InterstitialAd.offline = true;
        Program.Open("intro");
        Do("wait 5.5");
        GoogleMobileAds.Api.InterstitialAd.offline = false;
        Assert.True(Shown("intro_info_1"));
        // Output still holds the first run, so a count of 1 shows the offline open wrote no second
        // line with that exact text, while page 1 still came up without any tap.
        Assert.Equal(1, Lines("ad ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"));
    }

    [Fact]
    public void BackKeyQuitsInIntroAndInPlay()
    {
        foreach (string scene in new[] { "intro", "play" })
        {
            Program.Open(scene);
            Do("wait 3");
            // The second pass asserts false again, so the test passes only if opening a scene
            // clears the quit flag.
            Assert.False(World.quit);
            Do("back");
            Assert.True(World.quit);
        }
        // Each back press writes exactly one quit line.
        Assert.Equal(2, Lines("quit"));
    }

    [Fact]
    public void TitleShowsAfterTwoSecondsAndTheHeldGazeOnStartOpensInfo()
    {
        Program.Open("play");
        // The title fades in between 1.9 and 2.4 seconds after the scene opens.
        Do("wait 1.9");
        Assert.False(Shown("ui_main"));
        Do("wait 0.5");
        Assert.True(Shown("ui_main"));

        // A gaze that leaves the button before the fill ends starts it over.
        Do("look ui_main_btn_start", "wait 0.5", "look", "wait 0.1", "look ui_main_btn_start", "wait 0.5");
        // The two pieces add up to a full second on the button, yet info stays hidden because each
        // new look restarts the fill.
        Do("look", "wait 1");
        Assert.False(Shown("ui_info"));

        Select("ui_main_btn_start");
        Do("wait 0.5");
        Assert.True(Shown("ui_info"));
        Assert.False(Shown("ui_main"));
    }

    [Fact]
    public void InfoPlaysItsVoiceAndStartsPlayOnConfirmOrAfterItsTime()
    {
        Program.Open("play");
        Do("wait 2.5");
        Select("ui_main_btn_start");
        Do("look", "wait 0.5");
        Assert.Contains("play ui_info", Output);
        // Counting from the end of the held gaze, the confirm button is still hidden at 2 seconds
        // and up at 4.
        Do("wait 1.5");
        Assert.False(Shown("ui_info_btn_confirm"));
        Do("wait 2");
        Assert.True(Shown("ui_info_btn_confirm"));
        Select("ui_info_btn_confirm");
        Assert.Contains("stop ui_info", Output);
        Do("wait 2.1");
        Assert.NotNull(Find("clue1_effect"));

        Program.Open("play");
        Do("wait 2.5");
        Select("ui_main_btn_start");
        // Without a confirm, info stays up for at least 29.5 seconds after the gaze leaves start.
        // By 33 seconds it is gone and clue 1 is live.
        Do("look", "wait 29");
        Assert.True(Shown("ui_info"));
        Assert.Null(Find("clue1_effect"));
        Do("wait 3.5");
        Assert.False(Shown("ui_info"));
        Assert.NotNull(Find("clue1_effect"));
    }

    [Fact]
    public void ClueMovesToItsViewpointShowsItsPopupAndConfirmFreesTheClues()
    {
        StartPlay();
        foreach (string id in new[] { "1", "2", "3", "4", "5" })
            Assert.NotNull(Find("clue" + id + "_effect"));
        Assert.Null(Find("clueh_effect"));

        Select("raycast_sign2");
        // Clue 1 turns unclickable as soon as the move to clue 2 starts.
        Assert.False(Part<Collider>("raycast_sign1").enabled);
        Do("wait 2.2");
        Assert.True(AtView(2));
        // The camera reaches viewpoint 2 within 2.2 seconds, but the popup and its voice come only
        // in the following second, when the caught clue's effect is removed.
        Assert.DoesNotContain("play ui_clue2", Output);
        Do("wait 1");
        Assert.True(Shown("ui_clue2"));
        Assert.Contains("play ui_clue2", Output);
        Assert.Null(Find("clue2_effect"));

        // A gaze that leaves the confirm for another object lets go of its press.
        GameObject wall = new GameObject("wall");
        wall.AddComponent<BoxCollider>();
        // Three units below the camera, so looking at it hits a collider other than the confirm
        // button.
        wall.transform.position = Find("Camera").transform.position - Vector3.up * 3;
        Do("look ui_clue2_btn_confirm", "wait 0.5", "look wall", "wait 0.5", "look ui_clue2_btn_confirm", "wait 0.1");
        // Clue 1 still off means the popup was not confirmed: the 0.6 seconds spent on confirm did
        // not add up once the wall broke the gaze.
        Assert.False(Part<Collider>("raycast_sign1").enabled);

        Select("ui_clue2_btn_confirm");
        Do("wait 0.5");
        Assert.False(Shown("ui_clue2"));
        Assert.True(Part<Collider>("raycast_sign1").enabled);
    }

    [Fact]
    public void HiddenClueShowsAfterTheFiveAndCatchingItStartsTheQuiz()
    {
        StartPlay();
        foreach (string id in new[] { "1", "2", "3", "4" })
            Catch(id);
        Do("wait 0.5");
        // With only four clues caught, the hidden clue has neither its effect nor a live collider.
        Assert.Null(Find("clueh_effect"));
        Assert.False(Part<Collider>("raycast_signh").enabled);

        Catch("5");
        // The fifth catch turns both on.
        Assert.NotNull(Find("clueh_effect"));
        Assert.True(Part<Collider>("raycast_signh").enabled);

        Catch("h");
        Do("wait 3");
        Assert.True(Shown("ui_result"));
    }

    [Fact]
    public void QuizGoesBackToTheStartAndJudgesTheAnswer()
    {
        foreach (int answer in new[] { 1, 3 })
        {
            // Each answer gets a new play scene, so the two passes share no quiz state.
            StartPlay();
            foreach (string id in ClueIds)
                Catch(id);
            Assert.NotNull(Find("arrow35"));
            // Within three seconds of the last catch, the camera is back at viewpoint 0 and the
            // quiz is shown.
            Do("wait 3");
            Assert.True(AtView(0));
            Assert.True(Shown("ui_result"));
            Assert.Contains("play ui_result", Output);

            // Confirm with no answer chosen does nothing, even straight after a gaze on an answer.
            Select("ui_result_btn_confirm");
            Do("look ui_result_select_2", "wait 0.5", "look ui_result_btn_confirm", "wait 1");
            Assert.True(Shown("ui_result"));
            Assert.False(Shown("ui_result_fail"));

            // A gaze moved straight from a chosen answer starts a new press on the next target.
            Select("ui_result_select_" + (answer + 1));
            Do("look ui_result_select_" + answer, "wait 0.1");
            // The border is still hidden 0.1 seconds into the new gaze, so the earlier choice does
            // not carry over to the next answer.
            Assert.False(Shown("ui_result_select_" + answer + "_border"));
            Do("wait 1", "look ui_result_btn_confirm", "wait 0.1");
            // After 0.1 seconds on confirm its collider is still enabled. The answer is judged
            // only within the following 1.5 seconds.
            Assert.True(Part<Collider>("ui_result_btn_confirm").enabled);
            Do("wait 1.5");
            Assert.False(Shown("ui_result"));
            // Answer 3 is judged right, and answer 1 brings the fail window.
            Assert.Equal(answer == 3, Shown("ui_result_success"));
            Assert.Equal(answer != 3, Shown("ui_result_fail"));
            Assert.Contains(answer == 3 ? "play ui_result_success" : "play ui_result_fail", Output);
        }
        // The loop ends on the right answer, and five seconds after it the end screen is up.
        Do("wait 5");
        Assert.True(Shown("ui_end"));
    }

    [Fact]
    public void EndShowsConfirmAfterThreeSecondsThenThePopupOrAReload()
    {
        StartEnd(0);
        Assert.Contains("play ui_end", Output);
        Do("wait 2");
        // The confirm is still hidden 2.5 seconds after onEnd and can be gazed at by 4. With recom
        // at 0 it opens the popup.
        Assert.False(Shown("ui_end_btn_confirm"));
        Do("wait 1.5");
        Select("ui_end_btn_confirm");
        Do("wait 0.5");
        Assert.False(Shown("ui_end"));
        Assert.True(Shown("ui_popup1"));

        StartEnd(1);
        // With recom at 1 no popup is needed: play reloads on its own between 20.5 and 22.5
        // seconds after onEnd. Each count includes the line from every Open of the play scene in
        // this test.
        Do("wait 20");
        Assert.Equal(2, Lines("scene play"));
        Do("wait 2");
        Assert.Equal(3, Lines("scene play"));
    }

    [Fact]
    public void PopupNextReloadsRecommendOpensTheMarketAndResumeReloads()
    {
        StartEnd(0);
        Do("wait 3.5");
        Select("ui_end_btn_confirm");
        Do("wait 0.5");
        Select("ui_popup1_btn_recom");
        // The recommend button opens the market page and stores 1 under recom.
        Assert.Contains("open market://details?id=com.example.recommendedgame", Output);
        Assert.Equal(1, PlayerPrefs.GetInt("recom"));

        Select("ui_popup1_btn_next");
        // Next sets recom back to 0, hides the popup and reloads within two seconds. The count of
        // 2 is this test's Open plus that reload.
        Assert.Equal(0, PlayerPrefs.GetInt("recom"));
        Assert.False(Shown("ui_popup1"));
        Do("wait 2");
        Assert.Equal(2, Lines("scene play"));

        StartEnd(0);
        Do("wait 3.5");
        Select("ui_end_btn_confirm");
        // Pausing and resuming the app hides the popup and reloads. By now there have been two
        // Opens and two reloads, hence 4.
        Do("wait 0.5", "pause", "resume", "wait 0.1");
        Assert.False(Shown("ui_popup1"));
        Do("wait 2");
        Assert.Equal(4, Lines("scene play"));
    }
}
