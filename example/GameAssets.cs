// The game's assets, made once at start and kept across scenes, as the engine keeps assets.
// Art and sound are blank placeholders with a name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Video;

/// <summary>
/// Builds every data asset in the constructor and hands them out through readonly fields; Art and
/// Sound create a sprite or clip the first time a name is asked for and return that same instance
/// for every later request.
/// </summary>
public class GameAssets
{
    public readonly AllVideoSO allVideo = ScriptableObject.CreateInstance<AllVideoSO>();
    public readonly List<DialogueNodeSO> startNodes = new List<DialogueNodeSO>();
    /// <summary>
    /// Assigned once in the constructor; the other replies stay locals, reachable only through the
    /// dialogue options that reference them.
    /// </summary>
    public readonly PlayerReply firstAsk;
    /// <summary>
    /// Set at indices 0 to 3 in the constructor; the lines run from a complete miss at 0 to an
    /// exact fit at 3.
    /// </summary>
    public readonly CustomerLine[] reactions = new CustomerLine[4];
    public readonly List<CustomerManager.CustomerCharacter> characters = new List<CustomerManager.CustomerCharacter>();
    public readonly AllRadioSO allRadio = ScriptableObject.CreateInstance<AllRadioSO>();
    public readonly AllPosterSO allPoster = ScriptableObject.CreateInstance<AllPosterSO>();
    public readonly PosDataSO posData = ScriptableObject.CreateInstance<PosDataSO>();
    public readonly ShopDataSO shopData = ScriptableObject.CreateInstance<ShopDataSO>();
    public readonly AudioMixer mixer = new AudioMixer { name = "MainMixer" };
    public readonly VideoClip introVideo = new VideoClip { name = "IntroVideo", length = 3.0 };
    public readonly Texture2D defaultCursor = new Texture2D(32, 32) { name = "Cursor_Arrow" };
    public readonly Texture2D hoverCursor = new Texture2D(32, 32) { name = "Cursor_Hand" };

    /// <summary>
    /// These caches sit behind Art and Sound and are keyed by name; entries are never removed, so
    /// one name always maps to one object for this GameAssets.
    /// </summary>
    readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

    public Sprite Art(string name)
    {
        if (!sprites.TryGetValue(name, out Sprite s)) sprites[name] = s = new Sprite { name = name };
        return s;
    }

    /// <summary>
    /// The length applies only when the name is new: Sound("x", 1f) then Sound("x", 2f) both return
    /// the clip of length 1.
    /// </summary>
    public AudioClip Sound(string name, float length = 0.3f)
    {
        if (!clips.TryGetValue(name, out AudioClip c)) clips[name] = c = new AudioClip { name = name, length = length };
        return c;
    }

    /// <summary>
    /// Order matters: replies and the foreign and english nodes must exist before the options
    /// pointing at them, and adult and all must exist before the start nodes that branch to them.
    /// </summary>
    public GameAssets()
    {
        // title, genre, adult, foreign, rent, buy, owned, Korean title, log line, Korean log line
        Video("Night Runner", CustomerVideoType.Action, true, false, 4, 12, true, "나이트 러너",
            "A courier outruns the mob through one long night.", "택배 기사가 하룻밤 내내 마피아를 피해 달린다.");
        Video("Paper Planes", CustomerVideoType.Animation, false, false, 3, 10, true, "종이 비행기",
            "A boy's paper plane carries letters across the city.", "소년의 종이 비행기가 도시 곳곳에 편지를 실어 나른다.");
        Video("Lucky Break", CustomerVideoType.Comedy, false, true, 3, 9, true, "럭키 브레이크",
            "A clumsy waiter wins a Paris cooking contest.", "서툰 웨이터가 파리 요리 대회에서 우승한다.");
        Video("The Cellar", CustomerVideoType.Horror, true, false, 4, 11, true, "지하실",
            "Something in the basement is learning their names.", "지하실의 무언가가 가족의 이름을 배우고 있다.");
        Video("Rainy Letters", CustomerVideoType.Romance, false, true, 3, 10, true, "비 오는 날의 편지",
            "Two strangers trade letters through a Seoul bookshop.", "두 사람이 서울의 헌책방을 통해 편지를 주고받는다.");
        Video("Orbit 9", CustomerVideoType.SF, true, true, 5, 14, true, "궤도 9",
            "The last crew of a station hears a knock outside.", "정거장의 마지막 승무원들이 바깥에서 노크 소리를 듣는다.");
        Video("Star Harbor", CustomerVideoType.SF, false, false, 4, 13, false, "별의 항구",
            "A dock worker finds a ship that flies between stars.", "부두 노동자가 별 사이를 나는 배를 찾는다.");
        Video("Kowloon Fist", CustomerVideoType.Action, true, true, 4, 12, false, "구룡 주먹",
            "A cook fights his way out of the walled city.", "요리사가 구룡성채를 싸워서 빠져나온다.");
        Video("Moon Rabbit", CustomerVideoType.Animation, false, true, 3, 9, false, "달토끼",
            "A rabbit on the moon bakes rice cakes for a lost girl.", "달의 토끼가 길 잃은 소녀에게 떡을 빚어 준다.");
        Video("Midnight Ward", CustomerVideoType.Horror, true, true, 4, 11, false, "한밤의 병동",
            "The night nurse counts one patient too many.", "야간 간호사가 환자 수를 세면 늘 한 명이 더 많다.");
        Video("Laugh Track", CustomerVideoType.Comedy, true, false, 3, 10, false, "웃음 소리",
            "A sitcom's canned laughter starts laughing on its own.", "시트콤의 녹음된 웃음소리가 혼자 웃기 시작한다.");
        Video("Summer Vows", CustomerVideoType.Romance, true, false, 4, 12, false, "여름의 약속",
            "Old lovers meet again at a Coney Island wedding.", "옛 연인이 코니아일랜드의 결혼식에서 다시 만난다.");

        firstAsk = Reply("PR_FirstAsk", PlayerReplyType.openAsk, "어서 오세요! 어떤 영화 찾으세요?", "무엇을 도와드릴까요?");
        PlayerReply askRating = Reply("PR_AskRating", PlayerReplyType.AskDetail, "관람 등급은 어떻게 찾으세요?", "누구랑 같이 보시나요?");
        PlayerReply askLanguage = Reply("PR_AskLanguage", PlayerReplyType.AskDetail, "영어로 된 영화가 좋으세요?", "자막 있는 외국 영화도 괜찮으세요?");
        PlayerReply lastAsk = Reply("PR_LastAsk", PlayerReplyType.LastAsk, "알겠습니다. 찾아볼게요.", "잠시만 기다려 주세요.");

        // Shared inner nodes: foreign and english answer the language question and adult and all
        // answer the rating question; adult and all are typed collectLine rather than a genre.
        DialogueNodeSO foreign = Node("Node_Foreign", CustomerVideoType.Foreign, "자막 있는 외국 영화면 좋겠어요.", "외국어 영화로 부탁해요.");
        DialogueNodeSO english = Node("Node_English", CustomerVideoType.ENG, "영어로 된 영화로 부탁해요.", "자막 읽기는 싫어요. 영어 영화로요.");
        DialogueNodeSO adult = Node("Node_Adult", CustomerVideoType.collectLine, "청소년 관람불가도 괜찮아요. 어른끼리 볼 거예요.", "성인 등급이면 좋겠어요.");
        DialogueNodeSO all = Node("Node_All", CustomerVideoType.collectLine, "아이랑 같이 볼 거라 전체 관람가로요.", "가족이 다 볼 수 있는 걸로요.");
        foreign.replyOptions = new[] { Option(lastAsk) };
        english.replyOptions = new[] { Option(lastAsk) };
        // After the rating the player can still ask about language or close, so the paths run
        // start, rating, adult or all, then either lastAsk or language, foreign or english and
        // lastAsk; or start, language, foreign or english, lastAsk.
        adult.replyOptions = new[] { LanguageOption(askLanguage, foreign, english), Option(lastAsk) };
        all.replyOptions = new[] { LanguageOption(askLanguage, foreign, english), Option(lastAsk) };

        // Row g is tagged with (CustomerVideoType)g by the loop below, so reordering rows changes
        // which genre each opener belongs to.
        string[][] openers =
        {
            new[] { "시원하게 터지는 액션 영화 있어요?", "오늘은 화끈한 액션이 보고 싶네요." },
            new[] { "애니메이션 좀 추천해 주세요.", "만화 영화 있나요?" },
            new[] { "실컷 웃을 수 있는 코미디 없나요?", "기분 좋아지는 코미디 영화요." },
            new[] { "무서운 공포 영화 찾고 있어요.", "밤에 혼자 보기 무서운 걸로요." },
            new[] { "달달한 로맨스 영화 있어요?", "사랑 이야기가 보고 싶어요." },
            new[] { "우주가 나오는 SF 영화 있나요?", "미래 이야기 SF 영화요." },
        };
        for (int g = 0; g < openers.Length; g++)
        {
            DialogueNodeSO start = Node("Node_" + (CustomerVideoType)g, (CustomerVideoType)g, openers[g]);
            // requiresRating true leads to adult and false leads to all; these branches set
            // NoConditionsLanguage, the counterpart of the NoConditionsRating that
            // LanguageOption's branches set.
            var rating = new PlayerReplyOption
            {
                playerReply = askRating,
                conditionalBranches = new List<PlayerReplyBranch>
                {
                    new PlayerReplyBranch { NoConditionsLanguage = true, requiresRating = true, nextNode = adult },
                    new PlayerReplyBranch { NoConditionsLanguage = true, requiresRating = false, nextNode = all },
                },
            };
            // Each start node gets its own rating option and language option, but all of them lead
            // into the same four shared nodes.
            start.replyOptions = new[] { rating, LanguageOption(askLanguage, foreign, english) };
            startNodes.Add(start);
        }

        reactions[0] = Line("Reaction_0", CustomerVideoType.collectLine, "이건 제가 찾던 게 전혀 아니에요...", "음... 완전히 다른 영화네요.");
        reactions[1] = Line("Reaction_1", CustomerVideoType.collectLine, "조금 비슷하긴 한데... 글쎄요.", "하나만 맞네요. 아쉽지만 볼게요.");
        reactions[2] = Line("Reaction_2", CustomerVideoType.collectLine, "거의 비슷하네요. 이걸로 할게요.", "나쁘지 않아요. 고마워요.");
        reactions[3] = Line("Reaction_3", CustomerVideoType.collectLine, "바로 이거예요! 고마워요!", "딱 제가 찾던 영화예요!");

        // Animator names drop spaces and dots: Mrs. Kim gives Anim_MrsKim, and Ms. Rivera gives
        // Anim_MsRivera.
        foreach (string who in new[] { "Mrs. Kim", "Tony", "Ms. Rivera" })
            characters.Add(new CustomerManager.CustomerCharacter
            {
                characterName = who,
                animator = new RuntimeAnimatorController { name = "Anim_" + who.Replace(" ", "").Replace(".", "") },
            });

        Radio("Boombox", 10);
        Radio("Jukebox", 25);
        Poster("NeonPoster", 8);
        Poster("MoviePoster", 15);
        // posData and shopData get only their names here; nothing else in this class fills them.
        posData.name = "PosDataSO";
        shopData.name = "ShopDataSO";
    }

    /// <summary>
    /// Appends to allVideo, so the list keeps the order of the calls in the constructor.
    /// </summary>
    void Video(string title, CustomerVideoType genre, bool adult, bool foreign, int rent, int buy, bool owned,
        string titleKR, string logLine, string logLineKR)
    {
        VideoData v = ScriptableObject.CreateInstance<VideoData>();
        v.name = v.videoName = title;
        v.genre = genre;
        v.logLine = logLine;
        v.rating = v.ratingKR = adult;
        v.language = foreign;
        // languageKR is the inverse of language: Lucky Break, marked foreign, gets language true
        // and languageKR false.
        v.languageKR = !foreign;
        v.rentPrice = rent;
        v.buyPrice = buy;
        // The cover is the sprite cached under the bare title, so any Art call with that title
        // returns this same sprite.
        v.DVDImg = Art(title);
        v.VideoNameKR = titleKR;
        v.logLineKR = logLineKR;
        // Converted by number, not by name: genre value n becomes CustomerVideoTypeKR value n, so
        // both enums must list the genres in the same order.
        v.genreKR = (CustomerVideoTypeKR)(int)genre;
        v.hasVideo = owned;
        allVideo.allVideo.Add(v);
    }

    /// <summary>
    /// The params array is copied into a new list; calling with no lines gives an empty list.
    /// </summary>
    static CustomerLine Line(string name, CustomerVideoType type, params string[] lines)
    {
        CustomerLine l = ScriptableObject.CreateInstance<CustomerLine>();
        l.name = name;
        l.CustomerLineType = type;
        l.lines = new List<string>(lines);
        return l;
    }

    static PlayerReply Reply(string name, PlayerReplyType type, params string[] lines)
    {
        PlayerReply r = ScriptableObject.CreateInstance<PlayerReply>();
        r.name = name;
        r.replyType = type;
        r.replyLines = new List<string>(lines);
        return r;
    }

    /// <summary>
    /// Each node owns a new CustomerLine of the same type, named with a Line_ prefix: Node_Foreign
    /// gets Line_Node_Foreign.
    /// </summary>
    static DialogueNodeSO Node(string name, CustomerVideoType type, params string[] lines)
    {
        DialogueNodeSO n = ScriptableObject.CreateInstance<DialogueNodeSO>();
        n.name = name;
        n.replyType = type;
        n.customerLine = Line("Line_" + name, type, lines);
        return n;
    }

    /// <summary>
    /// The branch list is empty rather than null; this is used for the closing reply.
    /// </summary>
    static PlayerReplyOption Option(PlayerReply reply) =>
        new PlayerReplyOption { playerReply = reply, conditionalBranches = new List<PlayerReplyBranch>() };

    /// <summary>
    /// Each call makes a fresh option, but it points at the shared nodes: requiresLanguage true
    /// leads to foreign and false leads to english.
    /// </summary>
    static PlayerReplyOption LanguageOption(PlayerReply reply, DialogueNodeSO foreign, DialogueNodeSO english) => new PlayerReplyOption
    {
        playerReply = reply,
        conditionalBranches = new List<PlayerReplyBranch>
        {
            new PlayerReplyBranch { NoConditionsRating = true, requiresLanguage = true, nextNode = foreign },
            new PlayerReplyBranch { NoConditionsRating = true, requiresLanguage = false, nextNode = english },
        },
    };

    /// <summary>
    /// Sprites are looked up with a Radio_ or Poster_ prefix, so a radio and a poster with the same
    /// name still get separate sprites.
    /// </summary>
    void Radio(string name, int price)
    {
        RadioSO r = ScriptableObject.CreateInstance<RadioSO>();
        r.name = r.radioName = name;
        r.radioImg = Art("Radio_" + name);
        r.radioPrice = price;
        allRadio.allRadio.Add(r);
    }

    void Poster(string name, int price)
    {
        PosterSO p = ScriptableObject.CreateInstance<PosterSO>();
        p.name = p.posterName = name;
        p.posterImg = Art("Poster_" + name);
        p.posterPrice = price;
        allPoster.allPoster.Add(p);
    }
}
