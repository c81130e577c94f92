/*
 * Plays each job of the game from start to end through the host. Each test starts a scene with
 * Start and then drives it with Do commands (click, key, slide, hover, leave, drag, wait) or with
 * host.Wait. It then checks the scene name, texts, shown objects and the shared game assets in A.
 * Several tests set fields in A, such as today, hasMoney or hasVideo, before a click, so that the
 * scene reads the set value. Tests that call SceneManager.LoadScene follow it with a Do or Wait,
 * because Unity only finishes a scene load on a later frame.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of the game, played through the scenes.
public class Jobs : GameTest
{
    [Fact]
    public void IntroVideoEndsThenTitleLoads()
    {
        Start("Intro");
        // The two waits bracket the change: Intro is still up after 2.9 seconds, and Title is up
        // by 3.1 seconds, so the switch falls between them.
        host.Wait(2.9f);
        Assert.Equal("Intro", host.Scene);
        host.Wait(0.2f);
        Assert.Equal("Title", host.Scene);
    }

    [Fact]
    public void OpeningStoryTypesOutAndAClickCompletesIt()
    {
        Start("Opening");
        host.Wait(0.5f);
        // After half a second the story is only partly typed. The check asks for 3 to 9 characters
        // that form a prefix of OpeningText.endingText.
        string full = Any<OpeningText>().endingText, typed = Text("StoryText");
        Assert.True(typed.Length > 2 && typed.Length < 10 && full.StartsWith(typed), typed);
        // A click on the text skips the typing and shows the whole story at once.
        Do("click StoryText");
        Assert.Equal(full, Text("StoryText"));
        // The skip does not change scenes: Opening stays up another 2.9 seconds and gives way to
        // Title by 3.1.
        host.Wait(2.9f);
        Assert.Equal("Opening", host.Scene);
        host.Wait(0.2f);
        Assert.Equal("Title", host.Scene);
    }

    [Fact]
    public void StartButtonBeginsDayOneInTheStore()
    {
        Start("Title");
        // today is first set to 5, so the check after the click proves that the start button
        // resets it to day 1.
        A.posData.today = 5;
        Do("wait 0.1");
        // After one frame on Title, the shop's radio and poster are still the default items.
        Assert.Equal("Radio_Default", A.shopData.radio.name);
        Assert.Equal("Poster_Default", A.shopData.poster.name);
        // The button's AudioSource is taken before the click so that its lastPlayedOnce clip can
        // be read afterwards.
        AudioSource click = Get<AudioSource>("StartButton");
        Do("click StartButton");
        Assert.Equal(1, A.posData.today);
        Assert.Equal("ButtonClick", click.lastPlayedOnce.name);
        Do("wait 0.1");
        Assert.Equal("OpenTime", host.Scene);
        // The day number is added to 20 in the date: day 1 shows 07 / 21, and closing on day 2
        // shows JULY 22th.
        Assert.StartsWith("DATE     07 / 21 / 199X", Text("PosText"));
    }

    [Fact]
    public void EscapePausesContinueResumesQuitStops()
    {
        Start("Title");
        // Opening the pause panel on Title and then pressing Start must not leave the game frozen:
        // timeScale is back at 1 in OpenTime.
        Do("wait 0.1", "click PauseButton", "click StartButton", "wait 0.1");
        Assert.Equal("OpenTime", host.Scene);
        Assert.Equal(1f, Time.timeScale);

        // Start builds a fresh host, so the second half begins in OpenTime without the Title
        // state.
        Start("OpenTime");
        // Escape sets Time.timeScale to 0 and shows PausePanel. Continue restores 1 and hides the
        // panel. Quit ends the program, which shows up as host.Stopped.
        Do("wait 0.1", "key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausePanel"));
        Do("click ContinueButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("PausePanel"));
        Do("key Escape", "click QuitButton");
        Assert.True(host.Stopped);
    }

    [Fact]
    public void VolumeSliderSetsTheMixerAndIsKept()
    {
        Start("Title");
        // The mixer holds decibels, 20·log10 of the slider value: BGM at 0.5 gives about -6.021
        // dB. The untouched SFX slider stands at 0.75, about -2.499 dB.
        Do("click PauseButton", "click SettingsButton", "slide BGMSlider 0.5");
        Assert.True(A.mixer.GetFloat("BGMVolume", out float bgm));
        Assert.Equal(20 * Math.Log10(0.5), bgm, 3);
        Assert.True(A.mixer.GetFloat("SFXVolume", out float sfx));
        Assert.Equal(20 * Math.Log10(0.75), sfx, 3);
        // After Title is reloaded and settings are reopened, the slider still reads 0.5, so the
        // value outlives the scene.
        SceneManager.LoadScene("Title");
        Do("wait 0.1", "click PauseButton", "click SettingsButton", "wait 0.1");
        Assert.Equal(0.5f, Get<Slider>("BGMSlider").value);
    }

    [Fact]
    public void BackgroundMusicPlaysAndSwitches()
    {
        Start("Title");
        Do("wait 0.1");
        // Title music comes from BGMManager's source. The BGM button flips between two clips and
        // returns to the first on the second press.
        AudioSource title = Any<BGMManager>().bgmSource;
        Assert.True(title.isPlaying);
        Assert.Equal("TitleTheme", title.clip.name);
        Do("click BGMButton");
        Assert.Equal("CityNights", title.clip.name);
        Do("click BGMButton");
        Assert.Equal("TitleTheme", title.clip.name);

        Start("OpenTime");
        Do("wait 0.1");
        // In the store, music does not play on load; MusicSwitchButton starts it on its first
        // clip.
        AudioSource store = Any<SellManager>().bgmSource;
        Assert.False(store.isPlaying);
        Do("click MusicSwitchButton");
        Assert.True(store.isPlaying);
        Assert.Equal("StoreMix1", store.clip.name);
    }

    [Fact]
    public void CustomerArrivesAndAsksForAGenre()
    {
        Start("OpenTime");
        // No customer exists 0.9 seconds into OpenTime. WaitForCustomer then allows up to 300
        // frames for one to appear.
        host.Wait(0.9f);
        Assert.Null(Any<Customer>());
        Customer customer = WaitForCustomer();
        // The customer's name matches exactly one character entry, and the customer's Animator
        // uses that entry's controller.
        var character = A.characters.Single(c => c.characterName == customer.customerName);
        Assert.Same(character.animator, customer.GetComponent<Animator>().runtimeAnimatorController);
        Assert.Contains(customer.targetVideoData, A.allVideo.allVideo);
        Assert.Equal(customer.customerName + ":", Text("NameText"));
        string typed = Text("DialogueText");
        // The requested tape's genre indexes startNodes. The line is still being typed, so the
        // shown text is a strict prefix of one of that node's lines.
        Assert.Contains(Lines(A.startNodes[(int)customer.targetVideoData.genre].customerLine), l => l.StartsWith(typed) && l != typed);
    }

    [Fact]
    public void TalkFollowsTheRequestedRatingAndLanguage()
    {
        Start("OpenTime");
        VideoData video = WaitForCustomer().targetVideoData;
        // The first click on the indicator completes the line being typed instead of moving on.
        Do("click NextIndicator");
        Assert.Contains(Text("DialogueText"), Lines(A.startNodes[(int)video.genre].customerLine));
        Image next = Get<Image>("NextIndicator");
        var blink = new System.Collections.Generic.HashSet<bool>();
        // Over 60 frames the indicator is seen both on and off, so it blinks while it waits for a
        // click.
        for (int i = 0; i < 60; i++)
        {
            host.Wait(Host.FrameStep);
            blink.Add(next.enabled);
        }
        Assert.Equal(2, blink.Count);
        // The second click brings up the reply choices and hides the indicator.
        Do("click NextIndicator");
        Assert.False(next.enabled);
        Assert.True(Shown("Button_Choice1") && Shown("Button_Choice2") && Get<Image>("Arrow1").enabled);
        // With lineChecker at 1, hovering the first choice gives it hoverColor and a height of
        // 120.
        Get<hoverEffect>("Button_Choice1").lineChecker = 1;
        Do("hover Button_Choice1");
        Assert.Equal(Get<hoverEffect>("Button_Choice1").hoverColor, Get<Image>("Button_Choice1").color);
        Assert.Equal(120f, Get<RectTransform>("Button_Choice1").sizeDelta.y);
        // Choice 1 asks about the rating. The reply comes from Node_Adult for an adult tape and
        // from Node_All otherwise.
        Do("click Button_Choice1", "click DialogueText");
        Assert.Contains(Text("DialogueText"), Lines(Node(video.rating ? "Node_Adult" : "Node_All").customerLine));
        // The next question is about language and leads to Node_Foreign or Node_English.
        Do("click DialogueText", "click Button_Choice1", "click DialogueText");
        Assert.Contains(Text("DialogueText"), Lines(Node(video.language ? "Node_Foreign" : "Node_English").customerLine));
        // After both branches only one choice is left. Picking it shows the closing line and hides
        // the choices.
        Do("click DialogueText");
        Assert.False(Shown("Button_Choice2"));
        Do("click Button_Choice1");
        Assert.Equal("기다릴게요.", Text("DialogueText"));
        Assert.False(Shown("Button_Choice1"));
    }

    [Fact]
    public void ShelfShowsOwnedTapesAndTheirDescription()
    {
        Start("OpenTime");
        WaitForCustomer();
        // The shelf holds one slot per owned tape, in allVideo order. Each slot's poster sprite is
        // named after its tape's videoName.
        Transform content = host.Find("ShelfContent").transform;
        Assert.Equal(A.allVideo.allVideo.Where(v => v.hasVideo).Select(v => v.videoName),
            content.Cast<Transform>().Select(slot => slot.Find("PosterImage").GetComponent<Image>().sprite.name));
        Assert.False(Shown("DescriptionPanel"));
        // InfoButton toggles the description panel on and off.
        Do("click InfoButton");
        Assert.True(Shown("DescriptionPanel"));
        Do("click InfoButton");
        Assert.False(Shown("DescriptionPanel"));
        // Clicking a tape by its name fills the panel with its localized title, its log line, and
        // a genre / rating / language label.
        Do("click Orbit 9");
        Assert.Equal("궤도 9", Text("VideoName"));
        Assert.Equal("정거장의 마지막 승무원들이 바깥에서 노크 소리를 듣는다.", Text("LogLine"));
        Assert.Equal("SF / 성인 / 외국어", Text("VideoRating"));
    }

    [Fact]
    public void HandingOverTheRequestedTapeScoresFive()
    {
        Start("OpenTime");
        OwnAll();
        Customer first = WaitForCustomer();
        VideoData video = first.targetVideoData;
        // Console output is captured around a hand-over made with no tape chosen; nothing
        // containing "Error" may be logged.
        System.IO.TextWriter console = Console.Out;
        var log = new System.IO.StringWriter();
        Console.SetOut(log);
        Do("click Masterbutton");
        Console.SetOut(console);
        Assert.DoesNotContain("Error", log.ToString());
        // Handing over the requested tape scores 5. Its rent price is added to both hasMoney and
        // dailyEarnings, and both show on the POS text.
        Do("click " + video.videoName, "click Masterbutton");
        Assert.Equal(new[] { 5 }, A.posData.score);
        Assert.Equal(video.rentPrice, A.posData.hasMoney);
        Assert.Equal(video.rentPrice, RevenueManager.Instance.dailyEarnings);
        Assert.Contains("$" + video.rentPrice + "\n", Text("PosText"));
        Assert.Contains("REPUTATION            5\nCUSTOMER          1 / 3", Text("PosText"));
        // Two seconds later the customer answers with a line from reactions[3] and smiles, and is
        // still there. After two more seconds they are gone, and a different customer follows.
        Do("wait 2");
        Assert.Contains(Text("DialogueText"), Lines(A.reactions[3]));
        Assert.True(Any<CustomerController>().GetComponent<Animator>().GetBool("Smile"));
        Assert.NotNull(Any<Customer>());
        Do("wait 2");
        Assert.Null(Any<Customer>());
        Assert.NotSame(first, WaitForCustomer());
    }

    [Fact]
    public void DayEndsAfterTheThirdCustomer()
    {
        Start("OpenTime");
        OwnAll();
        // Three served customers end the day. The scene turns to ClosedTime, three titles are
        // recorded, totalEarnings equals the sum of their rent prices, and dailyEarnings is back
        // to 0.
        PlayDay();
        Assert.Equal("ClosedTime", host.Scene);
        Assert.Equal(3, A.posData.dvdName.Count);
        Assert.Equal(A.posData.dvdName.Sum(n => A.allVideo.allVideo.Single(v => v.videoName == n).rentPrice), RevenueManager.Instance.totalEarnings);
        Assert.Equal(0, RevenueManager.Instance.dailyEarnings);
    }

    [Fact]
    public void CalculatePrintsTheReceiptThenTheGrade()
    {
        // Builds a two-tape day by hand. TODAY sums the lists: $4 + $3 = $7 and 5 - 3 = 2. TOTAL
        // shows hasMoney and hasScore as set, $20 and +12.
        Start("ClosedTime");
        A.posData.today = 2;
        A.posData.dvdName.AddRange(new[] { "Night Runner", "Lucky Break" });
        A.posData.money.AddRange(new[] { 4, 3 });
        A.posData.score.AddRange(new[] { 5, -3 });
        A.posData.hasMoney = 20;
        A.posData.hasScore = 12;
        Do("click CalculateButton");
        Assert.Contains("JULY 22th", Text("PosTextH"));
        Assert.Equal("Night Runner\n\nLucky Break\n\n\n\n\nTODAY:\n\nTOTAL:", Text("PosTextL"));
        string right = Text("PosTextR");
        Assert.StartsWith("$4          +5\n\n$3          -3\n\n", right);
        Assert.Contains("$7           2", right);
        Assert.EndsWith("$20         +12", right);
        // The calculate button hides once it has been clicked.
        Assert.False(Shown("CalculateButton"));
        // At 3.3 seconds the curtain has reached its height but no grade shows. By 3.6 seconds C
        // appears alone, as it does for the scores {5, -1} in Rules.GradeThresholds.
        Do("wait 3.3");
        Assert.Equal(357f, ((RectTransform)host.Find("Curtain").transform).sizeDelta.y);
        Assert.False(Shown("GradeC"));
        Do("wait 0.3");
        Assert.True(Shown("GradeC"));
        Assert.False(Shown("GradeA") || Shown("GradeB"));
    }

    [Fact]
    public void VideoShopSellsATapeNotOwned()
    {
        Start("ClosedTime");
        A.posData.hasMoney = 100;
        Do("click VideoShopIcon", "click VideoTab");
        // The shop offers three distinct tapes, none of them owned; Stock2 selects the second.
        var offered = Any<VideoStockList>().videoStock;
        Assert.Equal(3, offered.Distinct().Count());
        Assert.All(offered, v => Assert.False(v.hasVideo));
        Do("click Stock2");
        Assert.Contains("Name: " + offered[1].VideoNameKR, Text("DvdText"));
        Assert.Equal("$" + offered[1].buyPrice, Text("VideoPrice"));
        Assert.False(Shown("Ribbon"));
        // Buying marks the tape owned, takes its buyPrice from hasMoney, shows the ribbon and
        // hides the buy button.
        Do("click BuyVideoButton");
        Assert.True(offered[1].hasVideo);
        Assert.Equal(100 - offered[1].buyPrice, A.posData.hasMoney);
        Assert.True(Shown("Ribbon"));
        Assert.False(Shown("BuyVideoButton"));
    }

    [Fact]
    public void InteriorIsBoughtThenAppliedToTheStore()
    {
        Start("ClosedTime");
        A.posData.hasMoney = 30;
        // The boombox costs 10. The first ApplyButton press buys it, taking money from 30 to 20,
        // and relabels the button Apply. The second press applies it at no cost, and OpenTime's
        // Radio image then uses it.
        Do("click InteriorIcon", "click RadioTab", "click Boombox");
        Assert.Equal("10", Text("InteriorPrice"));
        Assert.Equal("Buy", Text("ApplyButtonLabel"));
        Do("click ApplyButton");
        Assert.Equal(20, A.posData.hasMoney);
        Assert.Equal("Apply", Text("ApplyButtonLabel"));
        Do("click ApplyButton");
        Assert.Equal(20, A.posData.hasMoney);
        Assert.Equal("Radio_Boombox", A.shopData.radio.name);
        SceneManager.LoadScene("OpenTime");
        Do("wait 0.1");
        Assert.Equal("Radio_Boombox", Get<Image>("Radio").sprite.name);
    }

    [Fact]
    public void DesktopWindowsOpenCloseMoveAndComeToTheFront()
    {
        Start("ClosedTime");
        // Both windows are open at the start, since Find returns them, and their transforms stay
        // usable while hidden.
        Transform pos = host.Find("PosWindow").transform, music = host.Find("MusicWindow").transform;
        // The first PosIcon click closes the POS window. The second reopens it as the last
        // sibling, which draws it in front.
        Do("click PosIcon");
        Assert.False(Shown("PosWindow"));
        Do("click PosIcon");
        Assert.True(Shown("PosWindow"));
        Assert.Equal(pos.parent.childCount - 1, pos.GetSiblingIndex());
        // Closing and reopening the music window likewise moves it to the front.
        Do("click MusicIcon", "click MusicIcon");
        Assert.Equal(music.parent.childCount - 1, music.GetSiblingIndex());
        Do("click SettingsIcon");
        Assert.True(Shown("SettingsWindow"));
        Do("click SettingsIcon");
        Assert.False(Shown("SettingsWindow"));
        Vector2 before = ((RectTransform)pos).anchoredPosition;
        // Dragging the header moves the window by exactly the drag offset.
        Do("drag PosHeader 40 -25");
        Assert.Equal(before + new Vector2(40, -25), ((RectTransform)pos).anchoredPosition);
        const string notNow = "Not now. The back-room files can wait.";
        // The files icon types out a refusal: 0.2 seconds in, fewer than 6 characters show, and
        // the full line is there 3 seconds later.
        Do("click FilesIcon", "wait 0.2");
        Assert.True(Text("NotNowText").Length < 6 && notNow.StartsWith(Text("NotNowText")));
        Do("wait 3");
        Assert.Equal(notNow, Text("NotNowText"));
    }

    [Fact]
    public void MusicPlayerPausesSeeksAndStopsAtTheEnd()
    {
        Start("ClosedTime");
        // Half a second in, the player is playing a 1:35 track. The play button shows the stop
        // icon while playing and the play icon while paused.
        Do("wait 0.5");
        AudioSource track = Any<AudioSliderController>().audioSource;
        Image icon = Get<Image>("PlayButton");
        Assert.True(track.isPlaying);
        Assert.Equal("Icon_Stop", icon.sprite.name);
        Assert.Equal("01:35", Text("TotalTime"));
        Assert.Equal("Rewind", Text("TrackName"));
        Do("click PlayButton");
        Assert.False(track.isPlaying);
        Assert.Equal("Icon_Play", icon.sprite.name);
        // The time slider seeks the track and updates the mm:ss current time: 60 gives 01:00.
        Do("click PlayButton", "slide TimeSlider 60");
        Assert.True(track.isPlaying);
        Assert.InRange(track.time, 60f, 60.1f);
        Assert.Equal("01:00", Text("CurrentTime"));
        // A 1:35 track lasts 95 seconds, so a seek to 94.9 runs out within 0.2 seconds. At the end
        // the track stops, time and slider reset to 0, and the play icon returns.
        Do("slide TimeSlider 94.9", "wait 0.2");
        Assert.False(track.isPlaying);
        Assert.Equal(0f, track.time);
        Assert.Equal(0f, Get<Slider>("TimeSlider").value);
        Assert.Equal("Icon_Play", icon.sprite.name);
    }

    [Fact]
    public void OpenButtonStartsTheNextDayUntilTheEnding()
    {
        Start("OpenTime");
        SceneManager.LoadScene("ClosedTime");
        Do("wait 0.1");
        A.posData.today = 1;
        // OpenButton on day 1 moves to day 2 and opens the store. On day 7 it goes to NormalEnding
        // instead.
        Do("click OpenButton");
        Assert.Equal(2, A.posData.today);
        Assert.Equal("OpenTime", host.Scene);
        SceneManager.LoadScene("ClosedTime");
        A.posData.today = 7;
        Do("wait 0.1", "click OpenButton");
        Assert.Equal("NormalEnding", host.Scene);
        // The ending text is fully typed by 19.8 seconds, and Title follows by 20.1 seconds.
        Do("wait 19.8");
        Assert.Equal(Any<EndingText>().endingText, Text("EndingStory"));
        Do("wait 0.3");
        Assert.Equal("Title", host.Scene);

        // The Ending scene, started directly, returns to Title between 4.9 and 5.1 seconds.
        Start("Ending");
        Do("wait 4.9");
        Assert.Equal("Ending", host.Scene);
        Do("wait 0.2");
        Assert.Equal("Title", host.Scene);
    }

    [Fact]
    public void PointerColoursCursorClickSoundResizeAndScrollArrows()
    {
        Start("ClosedTime");
        Do("wait 0.1");
        // Hover, leave and click move the icon through hoverColor, normalColor and selectedColor.
        // Hover swaps in A.hoverCursor until the pointer leaves.
        var effect = Get<ButtonHoverEffect>("PosIcon");
        Image posIcon = Get<Image>("PosIcon"), musicIcon = Get<Image>("MusicIcon");
        Do("hover PosIcon");
        Assert.Equal(effect.hoverColor, posIcon.color);
        Assert.Equal(effect.hoverTextColor, Get<TMP_Text>("PosIconLabel").color);
        Assert.Same(A.hoverCursor, Cursor.current);
        Do("leave PosIcon");
        Assert.Equal(effect.normalColor, posIcon.color);
        Assert.Same(A.defaultCursor, Cursor.current);
        Do("click PosIcon");
        Assert.Equal(effect.selectedColor, posIcon.color);
        Assert.Equal("MouseClick", Get<AudioSource>("MouseClick").lastPlayedOnce.name);
        // Selecting another icon returns the first to normalColor, and the new one keeps
        // selectedColor even after the pointer leaves.
        Do("click MusicIcon", "leave MusicIcon");
        Assert.Equal(effect.normalColor, posIcon.color);
        Assert.Equal(effect.selectedColor, musicIcon.color);
        float width = posIcon.rectTransform.sizeDelta.x;
        // A longer label widens the icon within 0.1 seconds.
        Get<TMP_Text>("PosIconLabel").text = "POINT OF SALE";
        Do("wait 0.1");
        Assert.True(posIcon.rectTransform.sizeDelta.x > width);

        Start("OpenTime");
        Do("wait 0.1");
        // The shelf starts at its left end, so only the right arrow shows. A 300 drag shows both
        // arrows, and 400 more reaches the right end and hides the right arrow.
        Assert.True(Shown("RightArrow"));
        Assert.False(Shown("LeftArrow") || Shown("UpArrow") || Shown("DownArrow"));
        Do("drag Shelf -300 0");
        Assert.True(Shown("LeftArrow") && Shown("RightArrow"));
        Do("drag Shelf -400 0");
        Assert.True(Shown("LeftArrow"));
        Assert.False(Shown("RightArrow"));
    }
}
