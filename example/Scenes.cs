// Builds each scene's objects in code, as the scene and its prefabs would hold them: the scripts
// are placed and wired, the serialized fields set, and the buttons given the scene's listeners.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
    /// <summary>
    /// Build's switch has one case for each name here. A name listed here without a matching case,
    /// or the other way round, only logs an error. Program prints this list at start-up.
    /// </summary>
    public static readonly string[] Names = { "Intro", "Opening", "Title", "OpenTime", "ClosedTime", "NormalEnding", "Ending" };

    /// <summary>
    /// Shared by every helper below that looks up art or sound (Img, Window, Pointer, Pos and the
    /// scene builders). Build sets it before building anything, so the helpers must only run from
    /// inside Build.
    /// </summary>
    static GameAssets assets;

    public static void Build(string scene, GameAssets assets)
    {
        // The assets are stored first because the canvas and every scene builder after this line
        // read them through the static field.
        Scenes.assets = assets;
        // Each scene gets an EventSystem before its UI, since Unity UI needs one to route pointer
        // and click events to buttons.
        Manager<EventSystem>("EventSystem");
        // The root canvas is centred at (960, 540) with a 1920x1080 size, so children placed at
        // anchored (0, 0) sit at the screen centre. For example, the Title logo at (0, 250) ends
        // up 250 above centre.
        Transform canvas = UI("Canvas", null, 960, 540, 1920, 1080).transform;
        switch (scene)
        {
            case "Intro": Intro(canvas); break;
            case "Opening": Opening(canvas); break;
            case "Title": Title(canvas); break;
            case "OpenTime": OpenTime(canvas); break;
            case "ClosedTime": ClosedTime(canvas); break;
            case "NormalEnding": NormalEnding(canvas); break;
            case "Ending": Ending(canvas); break;
            // An unknown scene name still leaves the EventSystem and an empty canvas in place;
            // only the scene-specific objects are missing.
            default: Debug.LogError("No scene named " + scene); break;
        }
    }

    static void Intro(Transform canvas)
    {
        // The full-screen image looks up its sprite by the intro clip's own name, so the art set
        // needs a sprite with that same name.
        Img("VideoScreen", canvas, assets.introVideo.name, 0, 0, 1920, 1080);
        VideoPlayer player = Manager<VideoPlayer>("IntroPlayer");
        player.clip = assets.introVideo;
        // The StartVideoPlayer sits on the same object as the VideoPlayer. It is handed that
        // player through its field after the clip is already set.
        player.gameObject.AddComponent<StartVideoPlayer>().videoPlayer = player;
    }

    static void Opening(Transform canvas)
    {
        OpeningText story = Manager<OpeningText>("OpeningText");
        // The story text starts empty at the screen centre (1400x400). OpeningText writes into it
        // through scoreText, and Blip2 is the sound clip it is given.
        story.scoreText = Text("StoryText", canvas, "", 0, 0, 1400, 400);
        story.Blip2 = assets.Sound("Blip2");
    }

    static void NormalEnding(Transform canvas)
    {
        EndingText ending = Manager<EndingText>("EndingText");
        // The ending text is lifted 100 above centre, so the 400-high box spans 300 down to -100.
        // That keeps it clear of the blinking "- THE END -" line at -300.
        ending.scoreText = Text("EndingStory", canvas, "", 0, 100, 1400, 400);
        ending.Blip2 = assets.Sound("Blip2");
        Manager<Restart>("Restart").textToBlink = Text("RestartText", canvas, "- THE END -", 0, -300);
    }

    static void Ending(Transform canvas)
    {
        // This scene wires nothing to the title text. MultiEnding gets no fields set here and
        // lives on its own root object.
        Text("EndingTitle", canvas, "THE 8TH AVENUE VIDEO STORE", 0, 0, 1400, 100);
        Manager<MultiEnding>("MultiEnding");
    }

    static void Title(Transform canvas)
    {
        Img("Logo", canvas, "Logo_VideoStore", 0, 250, 800, 300);
        // The optional set callback fills StartGame's fields right after the component is added.
        // The interior sprite list is ordered radio first, then poster.
        Manager<StartGame>("StartGame", s =>
        {
            s.interiorSprite = new List<Sprite> { assets.Art("Radio_Default"), assets.Art("Poster_Default") };
            s.shopDataSO = assets.shopData;
        });
        // Restart is handed the PRESS START text as the text it should blink.
        Manager<Restart>("Restart").textToBlink = Text("PressStart", canvas, "PRESS START", 0, 40);

        // A hidden text object carries a PosInterface that acts as both the POS manager and its
        // own output. Pos takes a PosManager, so PosInterface must derive from it. Pos also reads
        // the TextMeshProUGUI on the same object, which is why the component is added to a Text
        // object.
        PosInterface titlePos = Text("TitlePos", canvas, "").gameObject.AddComponent<PosInterface>();
        Pos(titlePos, titlePos);
        // The object is hidden, but the START button still reaches Resetday, because the listener
        // holds a direct delegate to the component.
        titlePos.gameObject.SetActive(false);

        // START runs only Resetday from its listener list; its click sound comes from the separate
        // Buttonsound component added below.
        Button start = MenuButton("StartButton", canvas, "START", 0, -80, titlePos.Resetday);
        Button story = MenuButton("StoryButton", canvas, "STORY", 0, -160);
        ScreenFader fader = Manager<ScreenFader>("ScreenFader");
        // The fade image is created after the menu buttons. That makes it a later sibling under
        // the canvas, so it draws over them when it fades in. It has no sprite, so it is a plain
        // image.
        fader.fadeImage = Img("FadeImage", canvas, null, 0, 0, 1920, 1080);
        // STORY does nothing but fade out and load the Opening scene through the fader.
        story.onClick.AddListener(() => fader.FadeAndLoadScene("Opening"));
        Buttonsound sound = start.gameObject.AddComponent<Buttonsound>();
        // The click sound gets its own AudioSource on the START button rather than sharing the BGM
        // source.
        sound.audioSource = start.gameObject.AddComponent<AudioSource>();
        sound.clickSound = assets.Sound("ButtonClick");
        sound.targetButton = start;

        BGMManager bgm = Manager<BGMManager>("BGMManager");
        bgm.bgmSource = bgm.gameObject.AddComponent<AudioSource>();
        bgm.bgmSource.loop = true;
        // The two clips form the list the BGM button switches through, and the source loops
        // whichever one is playing.
        bgm.bgmClips = new[] { assets.Sound("TitleTheme", 120f), assets.Sound("CityNights", 150f) };
        // At (850, 480), the 200x60 button spans 750 to 950 across and 450 to 510 up. That keeps
        // it inside the canvas half-extents of 960 and 540, in the top-right corner.
        bgm.switchBGMButtonMain = Btn("BGMButton", canvas, "BGM", 850, 480);

        var layers = Manager<WindowsLayerManager>("WindowsLayerManager");
        // The layer manager must exist before the settings window, because SettingsWindow hands it
        // to the SettingsBtn it creates and returns through the out parameter.
        GameObject settings = SettingsWindow(canvas, layers, out SettingsBtn settingsBtn);
        settings.SetActive(false);
        // Passing the START button gives this scene a pause button and a pause-menu settings
        // button. OpenTime passes nulls and gets neither.
        Pause(canvas, start, settingsBtn);
        // Pointer is called last, so the click sound and cursor objects are built after the rest
        // of the scene.
        Pointer();
    }

    static void OpenTime(Transform canvas)
    {
        GameManager game = Manager<GameManager>("GameManager");
        RevenueManager revenue = Manager<RevenueManager>("RevenueManager");
        CustomerManager customers = Manager<CustomerManager>("CustomerManager");
        DialogueStarter dialogue = Manager<DialogueStarter>("DialogueStarter");
        VideoUIManager videoUI = Manager<VideoUIManager>("VideoUIManager");
        VideoStock stock = Manager<VideoStock>("VideoStock");
        // allVideoSO is assigned before SortOnStock is called. The call runs once at build time,
        // and its result becomes the inventory's owned list; calling it above the assignment would
        // run it with no catalogue set.
        stock.allVideoSO = assets.allVideo;
        VideoInventory inventory = Manager<VideoInventory>("VideoInventory");
        inventory.ownedVideos = stock.SortOnStock();

        ShopOpening shop = Manager<ShopOpening>("ShopOpening");
        shop.shopDataSO = assets.shopData;
        // Radio and poster images start with no sprite, so they stay blank until something assigns
        // one.
        shop.radio = Img("Radio", canvas, null, -800, 400, 160, 120);
        shop.poster = Img("Poster", canvas, null, -500, 400, 160, 220);

        TextMeshProUGUI posText = Text("PosText", canvas, "", 700, 420, 420, 160);
        // One text object carries both a PosEditor and a PosInterface. Both are configured through
        // Pos with the PosInterface as output, and both read this same TextMeshProUGUI as their
        // window.
        PosEditor posEditor = posText.gameObject.AddComponent<PosEditor>();
        PosInterface posInterface = posText.gameObject.AddComponent<PosInterface>();
        Pos(posEditor, posInterface);
        Pos(posInterface, posInterface);

        // Shelf of owned tapes, each slot made from the slot prefab.
        GameObject slotPrefab = Engine.Prefab(() =>
        {
            // The slot template is 120x180, and its poster child is 110x170, leaving a 5-unit
            // frame border on each side. Its parent is null, so it is a root object.
            GameObject slot = UI("VideoSlot", null, 0, 0, 120, 180);
            slot.AddComponent<Image>().sprite = assets.Art("SlotFrame");
            slot.AddComponent<Button>();
            slot.AddComponent<VideoSlotCursor>();
            UI("PosterImage", slot.transform, 0, 0, 110, 170).AddComponent<Image>();
            return slot;
        });
        GameObject shelf = UI("Shelf", canvas, -560, 150, 600, 300);
        ScrollRect scroll = shelf.AddComponent<ScrollRect>();
        scroll.viewport = (RectTransform)UI("ShelfViewport", shelf.transform, 0, 0, 600, 300).transform;
        // The content is 1200 wide inside a 600-wide viewport, giving 600 units of horizontal
        // scroll. The content is parented to the viewport, not to the shelf.
        scroll.content = (RectTransform)UI("ShelfContent", scroll.viewport, 0, 0, 1200, 300).transform;
        ScrollDirectionIndicator arrows = shelf.AddComponent<ScrollDirectionIndicator>();
        arrows.scrollRect = scroll;
        // The arrows sit just outside the 600x300 shelf. The up arrow at y 170 with height 40
        // spans 150 to 190, starting at the shelf's top edge. The left arrow at x -320 spans -340
        // to -300, ending at the left edge.
        arrows.upArrow = Img("UpArrow", shelf.transform, "Arrow_Up", 0, 170, 40, 40).gameObject;
        arrows.downArrow = Img("DownArrow", shelf.transform, "Arrow_Down", 0, -170, 40, 40).gameObject;
        arrows.leftArrow = Img("LeftArrow", shelf.transform, "Arrow_Left", -320, 0, 40, 40).gameObject;
        arrows.rightArrow = Img("RightArrow", shelf.transform, "Arrow_Right", 320, 0, 40, 40).gameObject;

        // The description panel mirrors the shelf on the right (x 560 against -560), and its three
        // texts are stacked 100 apart.
        GameObject description = UI("DescriptionPanel", canvas, 560, 150, 600, 300);
        VideoInfoDisplay info = description.AddComponent<VideoInfoDisplay>();
        info.videoNameText = Text("VideoName", description.transform, "", 0, 100, 560, 50);
        info.logLineText = Text("LogLine", description.transform, "", 0, 0, 560, 100);
        info.ratingText = Text("VideoRating", description.transform, "", 0, -100, 560, 50);
        Alivecanvas alive = Manager<Alivecanvas>("Alivecanvas");
        // Alivecanvas and VideoUIManager get the same panel object. The INFO button goes into
        // Alivecanvas's pauseButton field.
        alive.VideosDescriptionPanel = description;
        alive.pauseButton = Btn("InfoButton", canvas, "INFO", -560, -60);

        // Dialogue: the click area holds the texts; the ▶ and the replies stand outside it.
        GameObject box = UI("DialogueBox", canvas, 0, -380, 1400, 240);
        // The frame is the box's first child, so the name and dialogue texts created after it draw
        // on top.
        Img("DialogueFrame", box.transform, "DialogueFrame", 0, 0, 1400, 240);
        // The whole 1400x240 box at y -380 is the click area for the dialogue.
        dialogue.OnmouseClickArea = (RectTransform)box.transform;
        dialogue.nameText = Text("NameText", box.transform, "", -550, 80, 300, 50);
        dialogue.dialogueText = Text("DialogueText", box.transform, "", 0, 0, 1300, 120);
        // The indicator at x 760 spans 740 to 780, outside the box's right edge at 700. That is
        // why it gets its own Button wired to the same panel-click handler.
        GameObject next = Blinking("NextIndicator", canvas, "Arrow_Next", 760, -380);
        next.AddComponent<Button>().onClick.AddListener(dialogue.OnDialoguePanelClicked);
        dialogue.blinkingIndicator = next;
        // The reply buttons at y -120 and -200 sit above the box, whose top is at -260. At x 300
        // with a width of 700, they span -50 to 650.
        dialogue.replyButtons = new[] { Choice("Button_Choice1", canvas, -120), Choice("Button_Choice2", canvas, -200) };
        // Each reply arrow at x -100 spans -120 to -80, just left of its button's left edge at
        // -50. Each arrow shares its button's y, so index 0 of each array belongs together.
        dialogue.replyArrows = new[] { Blinking("Arrow1", canvas, "Arrow_Reply", -100, -120), Blinking("Arrow2", canvas, "Arrow_Reply", -100, -200) };
        dialogue.CustomerManager = customers;
        dialogue.firstask = assets.firstAsk;
        // The start nodes are copied into a new array, so later changes to the asset list are not
        // seen by DialogueStarter.
        dialogue.allNodes = assets.startNodes.ToArray();
        dialogue.typingAudioSource = dialogue.gameObject.AddComponent<AudioSource>();
        dialogue.typingClip = assets.Sound("Typing", 0.05f);

        FadeController fade = Manager<FadeController>("FadeController");
        // The fade image is made after the dialogue UI, so as a later sibling it covers it.
        fade.fadeImage = Img("FadeImage", canvas, null, 0, 0, 1920, 1080);

        GameObject customerPrefab = Engine.Prefab(() =>
        {
            // The customer template is a root 300x500 image. Its Customer, Animator and
            // CustomerController components share one object.
            GameObject c = UI("Customer", null, 0, 0, 300, 500);
            c.AddComponent<Image>().sprite = assets.Art("Customer");
            c.AddComponent<Customer>();
            c.AddComponent<Animator>();
            c.AddComponent<CustomerController>();
            return c;
        });
        game.customerManager = customers;
        customers.customerPrefab = customerPrefab;
        // The spawn point is a 10x10 marker at (0, 250), above the dialogue box and between the
        // shelf and the description panel.
        customers.spawnPoint = UI("SpawnPoint", canvas, 0, 250, 10, 10).transform;
        customers.videoUIManager = videoUI;
        customers.revenueManager = revenue;
        // The video list and character list are copied into new lists rather than shared with the
        // assets.
        customers.allVideoDataList = new List<VideoData>(assets.allVideo.allVideo);
        customers.fadeController = fade;
        customers.dialogueStarter = dialogue;
        customers.customerCharacters = new List<CustomerManager.CustomerCharacter>(assets.characters);
        customers.CustomersAppearanceAudioSource = customers.gameObject.AddComponent<AudioSource>();
        customers.CustomersAppearanceClip = assets.Sound("DoorBell", 1f);

        videoUI.inventory = inventory;
        videoUI.videoSlotPrefab = slotPrefab;
        videoUI.contentParent = scroll.content;
        videoUI.customerManager = customers;
        videoUI.revenueManager = revenue;
        videoUI.videoInfoDisplay = info;
        videoUI.VideosDescriptionPanel = description;
        // Four reaction lines are indexed 0 to 3 by their field name's number, so assets.reactions
        // must hold at least four entries.
        videoUI.lineFor0Match = assets.reactions[0];
        videoUI.lineFor1Match = assets.reactions[1];
        videoUI.lineFor2Match = assets.reactions[2];
        videoUI.lineFor3Match = assets.reactions[3];
        videoUI.Masterbutton = Btn("Masterbutton", canvas, "GIVE", 0, 20);
        // VideoUIManager writes into the same dialogue text and reply button objects that
        // DialogueStarter holds, so both scripts drive one set of UI objects.
        videoUI.customerDialogueText = dialogue.dialogueText;
        videoUI.button1 = dialogue.replyButtons[0].gameObject;
        videoUI.button2 = dialogue.replyButtons[1].gameObject;
        videoUI.posEditor = posEditor;
        videoUI.videoStock = stock;

        SellManager sell = Manager<SellManager>("SellManager");
        sell.bgmSource = sell.gameObject.AddComponent<AudioSource>();
        sell.bgmClips = new[] { assets.Sound("StoreMix1", 180f), assets.Sound("StoreMix2", 200f) };
        // The RADIO button at (-800, 300) spans 270 to 330 up. That puts it just under the radio
        // image at (-800, 400), which spans 340 to 460.
        sell.switchBGMButton = Btn("MusicSwitchButton", canvas, "RADIO", -800, 300);

        // With nulls, this scene gets no pause button, no pause-menu settings button, and a null
        // OpenButtonMain.
        Pause(canvas, null, null);
        Pointer();
    }

    static void ClosedTime(Transform canvas)
    {
        // The desktop covers the whole canvas. Windows are parented to it, while the icons and
        // OPEN button below are parented to the canvas itself.
        Transform desk = UI("Desktop", canvas, 0, 0, 1920, 1080).transform;
        var layers = Manager<WindowsLayerManager>("WindowsLayerManager");

        // The POS window with the day's receipt.
        GameObject pos = Window("PosWindow", desk, -400, 0, 600, 900);
        Score score = Manager<Score>("Score");
        score.posDataSO = assets.posData;
        // The header text spans the top of the 600x900 window. The left and right texts split the
        // middle into columns, and the money line sits at -300 above the calculate button at -380.
        score.PosTextH = Text("PosTextH", pos.transform, "", 0, 200, 560, 500);
        score.PosTextL = Text("PosTextL", pos.transform, "", -120, 0, 300, 400);
        score.PosTextR = Text("PosTextR", pos.transform, "", 150, 0, 260, 400);
        score.MoneyNScore = Text("MoneyNScore", pos.transform, "", 0, -300, 560, 50);
        score.calculateBtn = Btn("CalculateButton", pos.transform, "CALCULATE", 0, -380, score.ShowScore);
        MaskCurtainEffect curtain = Manager<MaskCurtainEffect>("MaskCurtainEffect");
        // The curtain is 560x800, inside the 600x900 window, so the header and frame edge stay
        // visible around it.
        curtain.maskPanel = (RectTransform)UI("Curtain", pos.transform, 0, 0, 560, 800).transform;
        score.maskCurtainEffect = curtain;
        // The three grade stamps share one spot at (180, -300) and all start hidden; see Grade.
        score.scoreA = Grade("GradeA", pos.transform);
        score.scoreB = Grade("GradeB", pos.transform);
        score.scoreC = Grade("GradeC", pos.transform);
        ShowPos showPos = Manager<ShowPos>("ShowPos");
        showPos.pos = pos;
        showPos.windowsLayerManager = layers;
        // ShowPos and the layer manager both hold the same POS window object.
        layers.pos = pos;

        // The video shop.
        ShopManager shop = Manager<ShopManager>("ShopManager");
        shop.score = score;
        shop.shopDataSO = assets.shopData;
        shop.radioList = new List<RadioSO>(assets.allRadio.allRadio);
        shop.posterList = new List<PosterSO>(assets.allPoster.allPoster);
        VideoBtn videoBtn = Manager<VideoBtn>("VideoShop");
        videoBtn.gameObject.AddComponent<AudioSource>().playOnAwake = false;
        VideoStockPrint print = Manager<VideoStockPrint>("VideoStockPrint");
        VideoStockList stockList = Manager<VideoStockList>("VideoStockList");
        stockList.allVideoSO = assets.allVideo;
        SoldOutVideo soldOut = Manager<SoldOutVideo>("SoldOutVideo");
        VideoLimit limit = Manager<VideoLimit>("VideoLimit");
        TransVideoData trans = Manager<TransVideoData>("TransVideoData");
        VideoStock videoStock = Manager<VideoStock>("VideoStock");
        // This VideoStock is built fresh for this scene, and its catalogue is set the same way as
        // in OpenTime.
        videoStock.allVideoSO = assets.allVideo;

        GameObject videoWin = Window("VideoShopWindow", desk, 200, 0, 900, 700);
        videoBtn.videoType = Btn("VideoTab", videoWin.transform, "VIDEO", -350, 250, videoBtn.videoShopOpen);
        videoBtn.musicType = Btn("MusicTab", videoWin.transform, "MUSIC", -200, 250, videoBtn.MusicShopOpen);
        UnityEngine.Events.UnityAction[] adds = { videoBtn.AddStock1, videoBtn.AddStock2, videoBtn.AddStock3 };
        for (int i = 0; i < 3; i++)
        {
            // The tape buttons are stacked at y 150, 50 and -50 (150 - 100*i). Index i in the adds
            // array is the handler for tape i+1.
            Button b = Btn("Stock" + (i + 1), videoWin.transform, "TAPE " + (i + 1), -350, 150 - 100 * i, adds[i]);
            // The same Button goes into both videoBtn's and print's lists, so either script
            // showing or hiding it affects the one object.
            videoBtn.videoStock.Add(b);
            print.videoBtns.Add(b);
            b.gameObject.SetActive(false);
        }
        for (int i = 0; i < 2; i++)
        {
            // The record buttons reuse the y positions of tapes 1 and 2 (150 and 50) and have no
            // click listeners here.
            Button b = Btn("Record" + (i + 1), videoWin.transform, "RECORD " + (i + 1), -350, 150 - 100 * i);
            videoBtn.musicStock.Add(b);
            b.gameObject.SetActive(false);
        }
        // The clip list is in the same order as the record buttons, so clip i pairs with Record
        // i+1.
        videoBtn.musicSource = new List<AudioClip> { assets.Sound("Record1", 60f), assets.Sound("Record2", 60f) };
        GameObject panel = UI("DvdPanel", videoWin.transform, 150, 0, 500, 550);
        panel.SetActive(false);
        shop.dvdPannel = panel;
        shop.dvdImg = Img("DvdImage", panel.transform, null, -120, 120, 200, 280);
        // The image component is disabled while its object stays active, unlike the panel and buy
        // button, which are hidden by deactivating their objects.
        shop.dvdImg.enabled = false;
        shop.dvdText = Text("DvdText", panel.transform, "", 100, 120, 260, 280);
        print.videoTextBox = Img("VideoTextBox", panel.transform, "TextBox", 100, 120, 260, 280);
        print.videoTextBox.enabled = false;
        // One price text is assigned to both print and soldOut, so both scripts write into the
        // same label.
        print.videoPriceText = soldOut.videoPriceText = Text("VideoPrice", panel.transform, "", -120, -120);
        Button buy = Btn("BuyVideoButton", panel.transform, "BUY", 100, -120, videoBtn.ClickBuyBtn);
        buy.gameObject.SetActive(false);
        // The buy button is handed over twice: ShopManager gets its GameObject and SoldOutVideo
        // gets the Button.
        shop.buyVideoBtn = buy.gameObject;
        soldOut.videoBuyBtn = buy;
        soldOut.ribbon = Img("Ribbon", panel.transform, "Ribbon_Owned", 0, 200, 300, 60);
        soldOut.ribbon.gameObject.SetActive(false);
        videoBtn.nonVideo = Text("SoldOutText", videoWin.transform, "SOLD OUT", 150, 0);
        videoBtn.nonVideo.gameObject.SetActive(false);
        videoBtn.endBuy = Notice("EndBuy", videoWin.transform, "Notice_LimitReached");
        videoBtn.memoLock = Notice("MemoLock", videoWin.transform, "Notice_Locked");
        // The memo and filter notices share one sprite but are separate hidden objects, each
        // registered with the layer manager below.
        videoBtn.FilterLock = Notice("FilterLock", videoWin.transform, "Notice_Locked");
        // The memo and filter buttons are not stored; they act only through their listeners.
        Btn("MemoButton", videoWin.transform, "MEMO", 250, 250, videoBtn.LockingMemo);
        Btn("FilterButton", videoWin.transform, "FILTER", 380, 250, videoBtn.LockingFilter);
        videoBtn.videoStockPrint = print;
        videoBtn.videoStockList = stockList;
        videoBtn.soldOutVideo = soldOut;
        videoBtn.videoInfoUI = panel;
        videoBtn.windowsLayerManager = layers;
        print.shopManager = shop;
        print.videoStockList = stockList;
        print.transVideoData = trans;
        print.soldOutVideo = soldOut;
        print.videoBtn = videoBtn;
        print.videoShopWindow = videoWin;
        print.windowsLayerManager = layers;
        soldOut.videoStockList = stockList;
        soldOut.score = score;
        soldOut.posDataSO = assets.posData;
        soldOut.videoLimit = limit;
        limit.score = score;
        limit.videoBtn = videoBtn;
        videoWin.SetActive(false);
        layers.video = videoWin;
        // The layer manager receives the notice objects themselves, not the Image components that
        // videoBtn holds.
        layers.endBuyWin = videoBtn.endBuy.gameObject;
        layers.nonMemoWin = videoBtn.memoLock.gameObject;
        layers.nonFilterWin = videoBtn.FilterLock.gameObject;

        // The interior shop: one button per item, named by its item.
        InteriorBtn interior = Manager<InteriorBtn>("InteriorBtn");
        InteriorStock interiorStock = Manager<InteriorStock>("InteriorStock");
        interiorStock.allRadioSO = assets.allRadio;
        interiorStock.allPosterSO = assets.allPoster;
        InteriorCheck check = Manager<InteriorCheck>("InteriorCheck");
        GameObject interiorWin = Window("InteriorWindow", desk, 200, 0, 900, 700);
        Btn("RadioTab", interiorWin.transform, "RADIO", -350, 250, interior.RadioTab);
        Btn("PosterTab", interiorWin.transform, "POSTER", -200, 250, interior.PosterTab);
        // This line depends on shop.radioList and shop.posterList being filled above; the button
        // names come from those lists. The image lists passed in are appended to, so InteriorBtn
        // must already hold list instances for radioBtnImg and posterBtnImg.
        interior.radioBtns = ItemButtons("RadioButtons", interiorWin.transform, shop.radioList.ConvertAll(r => r.radioName), interior, interior.radioBtnImg);
        interior.posterBtns = ItemButtons("PosterButtons", interiorWin.transform, shop.posterList.ConvertAll(p => p.posterName), interior, interior.posterBtnImg);
        Button apply = Btn("ApplyButton", interiorWin.transform, "Buy", 250, -250, check.BuyApply);
        // The label is fetched before the button is hidden. Once the parent is inactive,
        // GetComponentInChildren skips the inactive child label and would return null.
        check.buyBtnText = apply.GetComponentInChildren<TextMeshProUGUI>();
        apply.gameObject.SetActive(false);
        interior.applyBtn = apply.gameObject;
        interior.interiorWindow = interiorWin;
        interior.interiorPrice = Text("InteriorPrice", interiorWin.transform, "", 250, -180);
        interior.shopManager = shop;
        interior.interiorCheck = check;
        interior.windowsLayerManager = layers;
        check.shopManager = shop;
        check.interiorBtn = interior;
        check.shopDataSO = assets.shopData;
        check.posDataSO = assets.posData;
        check.score = score;
        // Both previews start with no sprite. They stack on the right side, above the buy button
        // at y -250 and the price at -180.
        check.preRadio = Img("RadioPreview", interiorWin.transform, null, 250, 100, 160, 120);
        check.prePoster = Img("PosterPreview", interiorWin.transform, null, 250, -60, 120, 160);
        check.interiorStock = interiorStock;
        interiorWin.SetActive(false);
        layers.interior = interiorWin;

        // The music player.
        GameObject music = Window("MusicWindow", desk, 500, 300, 500, 300);
        AudioSliderController player = Manager<AudioSliderController>("AudioSliderController");
        player.audioSource = player.gameObject.AddComponent<AudioSource>();
        player.audioSource.clip = assets.Sound("Rewind", 95f);
        player.audioSource.playOnAwake = false;
        // The slider is 400 wide, with the current and total time texts at its two ends (x -160
        // and 160).
        player.timeSlider = UI("TimeSlider", music.transform, 0, 0, 400, 30).AddComponent<Slider>();
        // DragRelay turns the slider's drag events into calls to the player's parameterless
        // OnBeginDrag and OnEndDrag.
        var relay = player.timeSlider.gameObject.AddComponent<DragRelay>();
        relay.begin = player.OnBeginDrag;
        relay.end = player.OnEndDrag;
        player.currentTimeText = Text("CurrentTime", music.transform, "", -160, -50);
        player.totalTimeText = Text("TotalTime", music.transform, "", 160, -50);
        // The play button has an empty label because it shows the play or stop icon given just
        // below.
        player.playerBtn = Btn("PlayButton", music.transform, "", 0, -100, player.MusicPlayer);
        player.playIcon = assets.Art("Icon_Play");
        player.stopIcon = assets.Art("Icon_Stop");
        player.playMusicName = Text("TrackName", music.transform, "", 0, 60);
        MusicBtn musicBtn = Manager<MusicBtn>("MusicBtn");
        musicBtn.musicWindow = music;
        musicBtn.windowsLayerManager = layers;
        layers.music = music;

        GameObject settings = SettingsWindow(desk, layers, out SettingsBtn settingsBtn);
        settings.SetActive(false);

        ShowFiles files = Manager<ShowFiles>("ShowFiles");
        files.notNowText = Text("NotNowText", desk, "", 0, -300, 800, 60);
        // The "not now" text starts hidden. The typewriter on the same manager object writes into
        // it with its own typing sound source.
        files.notNowText.gameObject.SetActive(false);
        TypewriterEffect typer = files.gameObject.AddComponent<TypewriterEffect>();
        typer.textBox = files.notNowText;
        typer.typingAudioSource = typer.gameObject.AddComponent<AudioSource>();
        typer.typingSound = assets.Sound("Typing", 0.05f);

        // Desktop icons.
        float y = 400;
        // The icons form a column at x -860 starting at y 400 and stepping down 110: 400, 290,
        // 180, 70, -40 and -150. After the loop y is -260, where the OPEN button goes.
        foreach (var (name, label, click) in new (string, string, UnityEngine.Events.UnityAction)[]
        {
            ("PosIcon", "POS", showPos.ShowPosWindow),
            ("VideoShopIcon", "VIDEOS", videoBtn.ClearVideoShop),
            ("InteriorIcon", "INTERIOR", interior.ShowInteriorWindow),
            ("MusicIcon", "MUSIC", musicBtn.ShowMusicWindow),
            ("SettingsIcon", "SETTINGS", settingsBtn.ShowSettingsWindow),
            ("FilesIcon", "FILES", files.IsShowFiles),
        })
        {
            Button icon = MenuButton(name, canvas, label, -860, y, click);
            // The Files icon's listeners run in order: first IsShowFiles, then the typewriter
            // starts this line.
            if (name == "FilesIcon") icon.onClick.AddListener(() => typer.StartTyping("Not now. The back-room files can wait."));
            y -= 110;
        }
        Button open = MenuButton("OpenButton", canvas, "OPEN STORE", -860, y);
        CloseToScene close = open.gameObject.AddComponent<CloseToScene>();
        close.posDataSO = assets.posData;
        close.videoStock = videoStock;
        // A private genreCount field is filled through reflection with six zeroed counters.
        // GetField returns null if CloseToScene itself declares no such private instance field,
        // and SetValue then throws.
        SetField(close, "genreCount", new int[6]);
        open.onClick.AddListener(close.ToOpen);
        Pointer();
    }

    // Parts that several scenes share.

    static void Pause(Transform canvas, Button openMain, SettingsBtn settingsBtn)
    {
        // The pause button exists only when openMain is given; otherwise pauseButton stays null.
        pausemenu pause = Manager<pausemenu>("PauseMenu");
        pause.pauseButton = openMain != null ? Btn("PauseButton", canvas, "II", 850, 400) : null;
        // The pause panel is created visible, and its frame is its first child, so the buttons
        // draw over it.
        pause.pausePanel = UI("PausePanel", canvas, 0, 0, 600, 500);
        Img("PauseFrame", pause.pausePanel.transform, "PauseFrame", 0, 0, 600, 500);
        // CONTINUE and QUIT get no listeners here, only the pausemenu fields that reference them.
        pause.continueButton = Btn("ContinueButton", pause.pausePanel.transform, "CONTINUE", 0, 120);
        if (settingsBtn != null)
            pause.settingsButton = Btn("SettingsButton", pause.pausePanel.transform, "SETTINGS", 0, 0, settingsBtn.ShowSettingsWindow);
        pause.saveQuitButton = Btn("QuitButton", pause.pausePanel.transform, "QUIT", 0, -120);
        pause.OpenButtonMain = openMain;
    }

    static GameObject SettingsWindow(Transform parent, WindowsLayerManager layers, out SettingsBtn settingsBtn)
    {
        // The window is centred on its parent at 600x400. The two volume sliders sit 60 above and
        // 60 below its centre.
        GameObject window = Window("SettingsWindow", parent, 0, 0, 600, 400);
        SoundSettings sound = window.AddComponent<SoundSettings>();
        sound.audioMixer = assets.mixer;
        sound.bgmSlider = VolumeSlider("BGMSlider", window.transform, 60, sound.SetBGMVolume);
        sound.sfxSlider = VolumeSlider("SFXSlider", window.transform, -60, sound.SetSFXVolume);
        settingsBtn = Manager<SettingsBtn>("SettingsBtn");
        settingsBtn.settingsWindow = window;
        settingsBtn.windowsLayerManager = layers;
        return window;
    }

    static Slider VolumeSlider(string name, Transform parent, float y, UnityEngine.Events.UnityAction<float> onChange)
    {
        Text(name + "Label", parent, name.Replace("Slider", ""), -220, y);
        // The label takes the name without "Slider" ("BGMSlider" gives "BGM") and sits at x -220,
        // to the left of the 400-wide slider at x 60.
        Slider slider = UI(name, parent, 60, y, 400, 30).AddComponent<Slider>();
        // The minimum is just above zero, so a Unity slider clamped to it never hands 0 to the
        // volume listener.
        slider.minValue = 0.0001f;
        slider.onValueChanged.AddListener(onChange);
        return slider;
    }

    static void Pointer()
    {
        // Every scene that calls this gets its own MouseClick and CursorSetter objects with the
        // same click sound and cursors.
        Manager<MouseClick>("MouseClick").click = assets.Sound("MouseClick", 0.1f);
        CursorSetter cursor = Manager<CursorSetter>("CursorSetter");
        cursor.defaultCursor = assets.defaultCursor;
        cursor.hoverCursor = assets.hoverCursor;
    }

    static void Pos(PosManager pos, PosInterface output)
    {
        pos.posDataSO = assets.posData;
        pos.shopDataSO = assets.shopData;
        // The window is read from pos's own object, so a PosManager must sit on an object that
        // already has a TextMeshProUGUI, or posWindow is null.
        pos.posWindow = pos.GetComponent<TextMeshProUGUI>();
        pos.posInterface = output;
    }

    static GameObject Window(string name, Transform parent, float x, float y, float w, float h)
    {
        GameObject window = UI(name, parent, x, y, w, h);
        window.AddComponent<Image>().sprite = assets.Art("WindowFrame");
        // The header's name swaps "Window" for "Header" ("PosWindow" gives "PosHeader"). It is
        // placed at h/2 - 20 and is 40 tall, so for h = 900 it spans 410 to 450, flush with the
        // top edge.
        GameObject header = UI(name.Replace("Window", "Header"), window.transform, 0, h / 2 - 20, w, 40);
        header.AddComponent<Image>().sprite = assets.Art("WindowHeader");
        header.AddComponent<WindowHeader>().window = (RectTransform)window.transform;
        return window;
    }

    static GameObject ItemButtons(string name, Transform parent, List<string> items, InteriorBtn interior, List<Image> images)
    {
        GameObject group = UI(name, parent, -200, 0, 400, 400);
        for (int i = 0; i < items.Count; i++)
        {
            // The buttons are named by item and spaced 200 apart from -100 (items 0, 1 and 2 land
            // at -100, 100 and 300). Each click runs InteriorSelect, then BtnShow.
            Button b = Btn(items[i], group.transform, "", -100 + 200 * i, 0, interior.InteriorSelect, interior.BtnShow);
            // Each button's image is added in item order, so index i in the list matches item i.
            images.Add(b.image);
        }
        group.SetActive(false);
        return group;
    }

    static Image Grade(string name, Transform parent)
    {
        // The sprite name comes from the characters after the first five of the name: "GradeA"
        // gives "Stamp_A". Shorter names would make Substring throw.
        Image grade = Img(name, parent, "Stamp_" + name.Substring(5), 180, -300, 120, 120);
        grade.gameObject.SetActive(false);
        return grade;
    }

    static Image Notice(string name, Transform parent, string sprite)
    {
        Image notice = Img(name, parent, sprite, 0, 0, 400, 200);
        notice.gameObject.SetActive(false);
        return notice;
    }

    static Button Choice(string name, Transform parent, float y)
    {
        // The 200x60 button from Btn is widened to 700, while its label child stays 180x50 at the
        // centre.
        Button b = Btn(name, parent, "", 300, y);
        ((RectTransform)b.transform).sizeDelta = new Vector2(700, 60);
        b.gameObject.AddComponent<hoverEffect>();
        return b;
    }

    static GameObject Blinking(string name, Transform parent, string sprite, float x, float y)
    {
        // Indicators and reply arrows are 40x40 images that get an ImageBlinker.
        GameObject g = Img(name, parent, sprite, x, y, 40, 40).gameObject;
        g.AddComponent<ImageBlinker>();
        return g;
    }

    static Button MenuButton(string name, Transform parent, string label, float x, float y, params UnityEngine.Events.UnityAction[] onClick)
    {
        Button b = Btn(name, parent, label, x, y, onClick);
        // AutoResizeButton is handed the button's own label and rect; the label is found before
        // any hiding happens.
        var resize = b.gameObject.AddComponent<AutoResizeButton>();
        resize.textComponent = b.GetComponentInChildren<TextMeshProUGUI>();
        resize.buttonRect = (RectTransform)b.transform;
        b.gameObject.AddComponent<ButtonHoverEffect>().targetImage = b.image;
        return b;
    }

    // Plain building blocks.

    static T Manager<T>(string name, Action<T> set = null) where T : Component
    {
        // Each manager is a new root object with its own name, and the optional callback fills
        // fields after the component is added.
        T c = new GameObject(name).AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static GameObject UI(string name, Transform parent, float x = 0, float y = 0, float w = 200, float h = 50)
    {
        var g = new GameObject(name, typeof(RectTransform));
        var rect = (RectTransform)g.transform;
        // Passing false keeps the local values as given, so the anchored position and size set
        // next are relative to the parent; a null parent makes a root.
        rect.SetParent(parent, false);
        rect.anchoredPosition = new Vector2(x, y);
        // Defaults give a 200x50 rect at the parent's centre when only a name and parent are
        // passed.
        rect.sizeDelta = new Vector2(w, h);
        return g;
    }

    static TextMeshProUGUI Text(string name, Transform parent, string text, float x = 0, float y = 0, float w = 300, float h = 50)
    {
        TextMeshProUGUI t = UI(name, parent, x, y, w, h).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Image Img(string name, Transform parent, string sprite, float x, float y, float w, float h)
    {
        Image i = UI(name, parent, x, y, w, h).AddComponent<Image>();
        // A null sprite name skips the lookup and leaves a blank image, which is how the fade and
        // preview images are made.
        if (sprite != null) i.sprite = assets.Art(sprite);
        return i;
    }

    static Button Btn(string name, Transform parent, string label, float x, float y, params UnityEngine.Events.UnityAction[] onClick)
    {
        // Every button is 200x60 with a 180x50 label child. Listeners are added in the order
        // given, and none may be passed.
        GameObject g = UI(name, parent, x, y, 200, 60);
        g.AddComponent<Image>();
        Button b = g.AddComponent<Button>();
        Text(name + "Label", g.transform, label, 0, 0, 180, 50);
        foreach (var call in onClick) b.onClick.AddListener(call);
        return b;
    }

    // A serialized private field, set as the engine sets it from the scene.
    static void SetField(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}

// What the scene's event trigger on the time slider does: hands the drag's begin and end on.
public class DragRelay : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// The actions are invoked with the null-conditional operator, so a drag with no action set
    /// does nothing.
    /// </summary>
    public Action begin, end;
    public void OnBeginDrag(PointerEventData eventData) => begin?.Invoke();
    public void OnEndDrag(PointerEventData eventData) => end?.Invoke();
}
