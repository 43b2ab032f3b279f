/*
 * Tests feed the console host scripted input and check the printed text for the cross-ads and Play
 * Games scripts. Session redirects Console.Out, runs an optional set-up, runs Program.Run and then
 * restores the console. Run's closing loop destroys every GameObject, so each session leaves the
 * scene empty. Social.Active and PlayGamesPlatform.Instance are static and outlive a session, so a
 * test that depends on them resets them.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The scene, Social and Console.Out are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Runs the set-up, if any, then the host on the input, and returns what was printed.
    /// </summary>
    private static string Session(string input, Action setUp = null)
    {
        // Debug.Log and every stubbed Java call write through Console.WriteLine, so this writer
        // captures both.
        StringWriter output = new StringWriter();
        TextWriter standardOutput = Console.Out;
        Console.SetOut(output);
        try
        {
            setUp?.Invoke();
            Program.Run(new StringReader(input));
        }
        finally
        {
            // Restoring in finally means an assertion that fails inside setUp still gives the
            // console back to later tests.
            Console.SetOut(standardOutput);
        }
        return output.ToString();
    }

    private static int Count(string output, string text)
    {
        // Splitting gives one more piece than there are non-overlapping matches: "a.init(b.init("
        // split on ".init(" gives 3 pieces, so the count is 2.
        return output.Split(text).Length - 1;
    }

    [Fact]
    public void CrossAdsStartCreatesTheSdkThenSetsTestAndInitsAndCallsBeforeStartDoNothing()
    {
        // The object "Early" only gets Awake from AddComponent, never Start, so ShowOfferwall
        // reaches a manager that was never started.
        string output = Session("CrossAdsManager",
            () => new GameObject("Early").AddComponent(typeof(CrossAdsManager)).gameObject.SendMessage("ShowOfferwall"));

        Assert.Contains("ShowOfferwall", output);
        Assert.DoesNotContain("showOfferWall", output);
        int attach = output.IndexOf("AttachCurrentThread");
        int setTest = output.IndexOf("CrossAdsForUnity.setTest(True)");
        int init = output.IndexOf("CrossAdsForUnity.init(com.unity3d.player.UnityPlayer.currentActivity)");
        // Only attach is tested against zero; each later index must exceed the one before it, so a
        // missing call, which gives -1, also fails.
        Assert.True(0 <= attach && attach < setTest && setTest < init);
        // Two managers exist, but only the one the host created receives Start, so exactly one
        // init is expected.
        Assert.Equal(1, Count(output, ".init("));
    }

    [Fact]
    public void InstanceFindsTheManagerInTheSceneOrAnswersNull()
    {
        string output = Session("", () =>
        {
            // The set-up runs before Run, and the previous session left the scene empty, so the
            // lookup finds nothing.
            Assert.Null(CrossAdsManager.Instance);
            Component manager = new GameObject("CrossAdsManager").AddComponent(typeof(CrossAdsManager));
            Assert.Same(manager, CrossAdsManager.Instance);
        });

        Assert.Equal(1, Count(output, "no instance"));
    }

    [Fact]
    public void ShowOfferwallReachesTheSdkAndOnShowLogs()
    {
        string output = Session("CrossAdsManager\nCrossAdsManager ShowOfferwall\nCrossAdsManager OnShow");

        Assert.Contains("[java] com.crossads.onestore.CrossAdsForUnity.showOfferWall()", output);
        Assert.Contains("onShow", output);
    }

    [Fact]
    public void ResumeChecksTheInstallRewardAndPauseDoesNot()
    {
        // The third word is passed as a string, and Convert.ChangeType turns it into the
        // parameter's type.
        string output = Session("CrossAdsManager\nCrossAdsManager OnApplicationPause true\nCrossAdsManager OnApplicationPause false");

        Assert.Equal(1, Count(output, "CrossAdsForUnity.checkInstallAd()"));
        Assert.True(output.IndexOf("checkInstallAd()") > output.LastIndexOf("OnApplicationPause"));
    }

    [Fact]
    public void OnPresentLogsTheRewardAndLeavesAMissingKeyEmpty()
    {
        // The split limit of 3 hands the whole JSON text over as a single value.
        string output = Session("CrossAdsManager\nCrossAdsManager OnPresent "
            + "{\"result\":\"1\",\"package\":\"com.example.game\",\"uuid\":\"u-7\",\"reward\":\"100\",\"message\":\"ok\"}");

        Assert.Contains("보상결과 : 1\n", output);
        Assert.Contains("패키지명 : com.example.game\n", output);
        Assert.Contains("(구글 광고 ID) : u-7\n", output);
        Assert.Contains("수량 : 100\n", output);
        Assert.Contains("에러메세지 : ok\n", output);
        // Nothing follows this label because the JSON has no key for it.
        Assert.Contains("호출 결과 : \n", output);
    }

    [Fact]
    public void QuitDestroysTheSdk()
    {
        string output = Session("CrossAdsManager");

        // The quit loop runs after all the input, so its output comes last.
        Assert.EndsWith("OnApplicationQuit\n[java] com.crossads.onestore.CrossAdsForUnity.destroy()\n", output);
    }

    [Fact]
    public void GoogleManagerActivatesPlayGamesSignsInAndASecondCopyDestroysItself()
    {
        // Social.Active is cleared first so that the assertion proves this session activated the
        // platform.
        string output = Session("GoogleManager\nGoogleManager\nGoogleManager Signout", () => Social.Active = null);

        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        Assert.Equal(1, Count(output, "Success"));
        Assert.Contains("signed out", output);
    }

    [Theory]
    [InlineData("ShowAchievementUI", "achievements UI opened")]
    [InlineData("ShowLeaderboardUI", "leaderboard UI opened")]
    public void TheUIOpensOnceSignedInAndOnceAfterSigningIn(string method, string opened)
    {
        string output = Session($"GoogleManager\nGoogleManager {method}\nGoogleManager Signout\nGoogleManager {method}");

        Assert.Equal(2, Count(output, opened));
        Assert.Equal(1, Count(output, "Result : True"));
    }

    [Fact]
    public void SignoutSignsOutOnlyASignedInPlayer()
    {
        string output = Session("GoogleManager\nGoogleManager Signout\nGoogleManager Signout");

        // PlayGamesPlatform.SignOut prints on every call, so a single "signed out" shows the
        // second Signout never reached it.
        Assert.False(Social.localUser.authenticated);
        Assert.Equal(1, Count(output, "signed out"));
    }
}
