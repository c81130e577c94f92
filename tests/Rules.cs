/*
 * Checks the rules under the jobs by calling game components directly. PosEditor.InputVideoData
 * covers reputation and price, Score.ScoreABC covers grades, DialogueStarter.SetTargetVideo covers
 * reply branches, and CloseToScene's private genreCount and GetGenreEnding are reached through
 * reflection. Other tests cover the refusal paths of the shops and the counter. Tapes made by Tape
 * are fresh VideoData instances, so most cases do not depend on the game's own catalogue.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The rules and error paths that the jobs rest on.
public class Rules : GameTest
{
    /// <summary>
    /// Builds a tape in memory. languageKR is always the opposite of language, and rent defaults to
    /// 4.
    /// </summary>
    static VideoData Tape(string title, CustomerVideoType genre, bool adult, bool foreign, int rent = 4)
    {
        VideoData v = ScriptableObject.CreateInstance<VideoData>();
        v.videoName = title;
        v.genre = genre;
        v.rating = adult;
        v.language = foreign;
        v.languageKR = !foreign;
        v.rentPrice = rent;
        return v;
    }

    /// <summary>
    /// The first tape is the request, the second the tape handed over. The cases fit a start of 5,
    /// minus 1 for another title, 1 for another genre, 1 for a foreign tape and 6 for an adult one:
    /// Other, Horror, adult, foreign gives 5-1-1-1-6 = -4.
    /// </summary>
    [Theory]
    [InlineData("Same", CustomerVideoType.Action, false, false, 5)]
    [InlineData("Other", CustomerVideoType.Action, false, false, 4)]
    [InlineData("Other", CustomerVideoType.Action, false, true, 3)]
    [InlineData("Other", CustomerVideoType.Horror, false, false, 3)]
    [InlineData("Other", CustomerVideoType.Horror, false, true, 2)]
    [InlineData("Same", CustomerVideoType.Action, true, false, -1)]
    [InlineData("Other", CustomerVideoType.Horror, true, true, -4)]
    public void ReputationOfAHandOver(string title, CustomerVideoType genre, bool adult, bool foreign, int expected)
    {
        Start("OpenTime");
        Do("wait 0.1");
        Get<PosEditor>("PosText").InputVideoData(Tape("Same", CustomerVideoType.Action, false, false), Tape(title, genre, adult, foreign));
        Assert.Equal(expected, A.posData.score.Single());
        Assert.Equal(expected, A.posData.hasScore);
        // The customer smiles only when the tape handed over is not adult.
        Assert.Equal(!adult, Get<PosEditor>("PosText").smile);
    }

    [Fact]
    public void PriceAddsATenthOfTheReputationAndTheDayAddsUp()
    {
        Start("OpenTime");
        A.posData.hasMoney = 7;
        A.posData.hasScore = 25;
        Do("wait 0.1");
        PosEditor pos = Get<PosEditor>("PosText");
        // Price is rent plus a tenth of hasScore at that moment. The first sale sees 25 and
        // charges 4 + 2. Its score of 5 lifts hasScore to 30, so the second charges 3 + 3. The
        // second tape differs in title, genre and language and scores 2.
        pos.InputVideoData(Tape("A", CustomerVideoType.SF, false, false, 4), Tape("A", CustomerVideoType.SF, false, false));
        pos.InputVideoData(Tape("B", CustomerVideoType.SF, false, false, 3), Tape("C", CustomerVideoType.Comedy, false, true));
        Assert.Equal(new[] { 4 + 2, 3 + 3 }, A.posData.money);
        Assert.Equal(7 + 12, A.posData.hasMoney);
        Assert.Equal(25 + 5 + 2, A.posData.hasScore);
        Assert.Equal("DATE     07 / 20 / 199X\nMONEY               $19\nREPUTATION           32\nCUSTOMER          2 / 3", Text("PosText"));
    }

    /// <summary>
    /// Only these cases are pinned: two 5s give A, a pair that includes a positive score below 5
    /// gives B, and a negative score gives C.
    /// </summary>
    [Theory]
    [InlineData(new[] { 5, 5 }, "A")]
    [InlineData(new[] { 5, 4 }, "B")]
    [InlineData(new[] { 2, 3 }, "B")]
    [InlineData(new[] { 5, -1 }, "C")]
    public void GradeThresholds(int[] scores, string grade)
    {
        Start("ClosedTime");
        A.posData.score.AddRange(scores);
        Assert.Equal(grade, Any<Score>().ScoreABC());
    }

    [Theory]
    [InlineData(true, true, 1, "Node_Adult")]
    [InlineData(false, false, 1, "Node_All")]
    [InlineData(true, true, 2, "Node_Foreign")]
    [InlineData(false, false, 2, "Node_English")]
    [InlineData(false, true, 0, null)]
    public void ReplyBranchesOnRatingAndLanguage(bool adult, bool foreign, int choice, string next)
    {
        Start("OpenTime");
        WaitForCustomer();
        if (choice == 0)
        {
            // No branch of the rating reply matches this tape: the talk ends.
            A.startNodes[(int)CustomerVideoType.Comedy].replyOptions[0].conditionalBranches.RemoveAll(b => b.requiresRating == adult);
            choice = 1;
        }
        // The waiting customer's request becomes a Comedy tape, which matches the Comedy start
        // node edited above.
        Any<DialogueStarter>().SetTargetVideo(Tape("T", CustomerVideoType.Comedy, adult, foreign));
        // Two clicks finish and leave the opening line. The choice picks the question, 1 for
        // rating and 2 for language, and the last click shows the reply.
        Do("click DialogueText", "click DialogueText", "click Button_Choice" + choice, "click DialogueText");
        if (next == null) Assert.Equal("기다릴게요.", Text("DialogueText"));
        else Assert.Contains(Text("DialogueText"), Lines(Node(next).customerLine));
    }

    /// <summary>
    /// counts is the number of owned tapes per genre index. The ending is the index with the
    /// highest count, index 0 or index 5 here, and -1 when two genres tie at 2.
    /// </summary>
    [Theory]
    [InlineData(new[] { "Night Runner", "Kowloon Fist", "Paper Planes" }, new[] { 2, 1, 0, 0, 0, 0 }, 0)]
    [InlineData(new[] { "Night Runner", "Orbit 9", "Star Harbor" }, new[] { 1, 0, 0, 0, 0, 2 }, 5)]
    [InlineData(new[] { "Night Runner", "Paper Planes", "Orbit 9", "Star Harbor", "Moon Rabbit" }, new[] { 1, 2, 0, 0, 0, 2 }, -1)]
    public void EndingGoesByTheGenreMostOwned(string[] owned, int[] counts, int genre)
    {
        Start("OpenTime");
        SceneManager.LoadScene("ClosedTime");
        Do("wait 0.1");
        // Ownership is set after ClosedTime loads and before the click, so CloseToScene counts
        // exactly these titles.
        A.allVideo.allVideo.ForEach(v => v.hasVideo = owned.Contains(v.videoName));
        A.posData.today = 7;
        CloseToScene close = Any<CloseToScene>();
        Do("click OpenButton");
        Assert.Equal("NormalEnding", host.Scene);
        BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
        Assert.Equal(counts, (int[])typeof(CloseToScene).GetField("genreCount", hidden).GetValue(close));
        Assert.Equal(genre, typeof(CloseToScene).GetMethod("GetGenreEnding", hidden).Invoke(close, null));
    }

    [Fact]
    public void FinalDayIsStillOpened()
    {
        Start("OpenTime");
        SceneManager.LoadScene("ClosedTime");
        // Day 6 still opens the store on day 7; only from day 7 does OpenButton lead to the
        // ending.
        A.posData.today = 6;
        Do("wait 0.1", "click OpenButton");
        Assert.Equal(7, A.posData.today);
        Assert.Equal("OpenTime", host.Scene);
    }

    [Fact]
    public void FourthTapeOfADayIsRefused()
    {
        Start("ClosedTime");
        A.posData.hasMoney = 100;
        Do("click VideoShopIcon", "click VideoTab");
        // Three purchases use up the day's limit. A fourth TryBuyVideo returns false and shows
        // EndBuy for less than 0.7 seconds.
        for (int i = 1; i <= 3; i++) Do("click Stock" + i, "click BuyVideoButton");
        Assert.Equal(3, Any<VideoStockList>().videoStock.Count(v => v.hasVideo));
        Assert.False(Any<VideoLimit>().TryBuyVideo());
        Assert.True(Shown("EndBuy"));
        Do("wait 0.7");
        Assert.False(Shown("EndBuy"));
    }

    [Fact]
    public void TapeDearerThanTheMoneyIsNotSold()
    {
        Start("ClosedTime");
        A.posData.hasMoney = 5;
        // With only 5 to spend, the first offered tape is not sold, no money is taken and the buy
        // button stays.
        Do("click VideoShopIcon", "click VideoTab", "click Stock1", "click BuyVideoButton");
        Assert.False(Any<VideoStockList>().videoStock[0].hasVideo);
        Assert.Equal(5, A.posData.hasMoney);
        Assert.True(Shown("BuyVideoButton"));
    }

    [Fact]
    public void NoTapeLeftShowsSoldOut()
    {
        Start("ClosedTime");
        // With every tape owned, the shop offers nothing and shows the sold-out text.
        OwnAll();
        Do("click VideoShopIcon");
        Assert.Empty(Any<VideoStockList>().videoStock);
        Assert.True(Shown("SoldOutText"));
    }

    [Fact]
    public void InteriorDearerThanTheMoneyIsNotBought()
    {
        Start("ClosedTime");
        A.posData.hasMoney = 9;
        // 9 is one short of the boombox's price of 10, so the radio stays unowned and the label
        // stays Buy.
        Do("click InteriorIcon", "click RadioTab", "click Boombox", "click ApplyButton");
        Assert.Equal(9, A.posData.hasMoney);
        Assert.False(A.allRadio.allRadio[0].hasThis);
        Assert.Equal("Buy", Text("ApplyButtonLabel"));
    }

    [Fact]
    public void HandingOverWithNoCustomerOrTwiceChangesNothing()
    {
        Start("OpenTime");
        // A hand-over before any customer arrives records nothing. With a customer present, a
        // second press after the first adds nothing, leaving one score and a count of 1.
        Do("wait 0.1", "click Night Runner", "click Masterbutton");
        Assert.Empty(A.posData.score);
        WaitForCustomer();
        Do("click Night Runner", "click Masterbutton", "click Masterbutton");
        Assert.Single(A.posData.score);
        Assert.Equal(1, A.posData.count);
    }

    [Fact]
    public void NextCustomerIsSomeoneElse()
    {
        Start("OpenTime");
        OwnAll();
        var names = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 3; i++)
        {
            names.Add(WaitForCustomer().customerName);
            Serve();
        }
        // Only neighbouring customers must differ; the first and the third may be the same.
        Assert.NotEqual(names[0], names[1]);
        Assert.NotEqual(names[1], names[2]);
    }
}
