/*
 * Runs a typed customer dialogue and the player's reply choices. A start node is chosen by
 * matching the target video's genre, either in Start or through SetTargetVideo. StartDialogue
 * types a random customer line. Clicks first complete the typing and then reveal the reply
 * buttons. Each reply evaluates its branches against the video's rating and language to move to
 * another node or end. The flags isTyping, isWaitingForClickAfterTyping and dialogueLocked, shared
 * by Update, OnDialoguePanelClicked and the coroutine callbacks, decide what each click does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DialogueStarter : MonoBehaviour
{
    [Header("마우스 클릭 가능 영역을 정하는 오브젝트")]
    public RectTransform OnmouseClickArea;
    [Header("CustomerManager 받아오기 ")]
    public CustomerManager CustomerManager;
    [Header("플레이어 첫번째 대사 노드")]
    public PlayerReply firstask;

    [Header("장르별 시작 노드 ")]
    public DialogueNodeSO[] allNodes;

    /// <summary>
    /// Node whose line is shown and whose reply options appear after the next click.
    /// </summary>
    public DialogueNodeSO currentNode;

    [Header("손님 이름 출력")]
    public TextMeshProUGUI nameText;
    [Header("손님 대사 출력")]
    public TextMeshProUGUI dialogueText;
    [Header("플레이어 대사 출력 버튼")]
    public Button[] replyButtons;
    [Header("손님 Prefab")]
    public Customer currentCustomer;
    [Header("주입당한 비디오 장르")]
    public VideoData targetVideoData;
    // 타이핑 관련 코드 
    [Header("타이핑 관련")]
    public float typingSpeed = 0.05f;

    public AudioSource typingAudioSource;
    public AudioClip typingClip;
    // 타이핑 관련 코드 
    // 타이핑 하는 동안 출력되는 ▶ 깜빡이는 텍스트 화살표
    [Header("깜빡이는 텍스트 화살표")]
    public GameObject blinkingIndicator; // ▶ 하얀색 텍스트 (Text (Legacy))
    private ImageBlinker blinker;        // 깜빡이는 효과를 담당할 스크립트
    /// <summary>
    /// Remembered so that EndDialogue can show the same name after the name text has been cleared.
    /// </summary>
    private string lastCustomerName = "손님";
    // 타이핑 하는 동안 출력되는 ▶ 깜빡이는 텍스트 화살표

    
    [Header("플레이어 대사 강조 화살표")]
    public GameObject[] replyArrows; // 각 버튼 앞에 달린 노란 삼각형 화살표
    /// <summary>
    /// Filled in Awake with one entry per arrow, indexed the same as replyButtons; entries stay
    /// null where an arrow is missing.
    /// </summary>
    private ImageBlinker[] replyArrowBlinkers;
    

    // 타이핑 하는 동안 출력 되는 코루틴
    private Coroutine typingCoroutine;
    /// <summary>
    /// True only while TypeTextCoroutine is still adding characters; a click in that state skips to
    /// the full line.
    /// </summary>
    private bool isTyping = false;
    /// <summary>
    /// While true, every click is ignored; EndDialogue and ShowCustomerReaction set it, and only
    /// ShowCustomerReaction's completion callback clears it.
    /// </summary>
    private bool dialogueLocked = false;

    /// <summary>
    /// The whole line being typed, kept so that a skip can show it at once.
    /// </summary>
    private string fullLine;
    /// <summary>
    /// Set when the line is fully shown; the next click clears the text and shows the replies.
    /// </summary>
    private bool isWaitingForClickAfterTyping = false;
    // 타이핑 하는 동안 출력 되는 코루틴

    string GetRandomLine(CustomerLine customerLine)
    {
        // Random.Range with ints excludes the upper bound, so a list of 3 lines gives an index
        // from 0 to 2; the list must not be empty.
        return customerLine.lines[Random.Range(0, customerLine.lines.Count)];
    }
    string GetRandomReply(PlayerReply reply)
    {
        // Uses the same exclusive range, so each PlayerReply needs at least one replyLine.
        return reply.replyLines[Random.Range(0, reply.replyLines.Count)];
    }

    private void Awake()
    {
        foreach (var button in replyButtons)
            button.gameObject.SetActive(false);
        // 타이핑 시 출력되는 ▶ 깜빡이는 화살표
        if (blinkingIndicator != null)
        {

            blinker = blinkingIndicator.GetComponent<ImageBlinker>();
            
        }
        // 대사 강조 화살표 초기화
        replyArrowBlinkers = new ImageBlinker[replyArrows.Length];
        // replyArrows is indexed in parallel with replyButtons; ShowReplies indexes it for every
        // button, so it needs at least as many slots as there are buttons.
        for (int i = 0; i < replyArrows.Length; i++)
        {
            if (replyArrows[i] != null)
            {
                replyArrowBlinkers[i] = replyArrows[i].GetComponent<ImageBlinker>();
                replyArrows[i].SetActive(false);
            }
        }

    }

    private void Start()
    {


        // The dialogue starts here only when both references are assigned in the scene; otherwise
        // it waits for SetTargetVideo.
        if (CustomerManager == null || targetVideoData == null)
        {
            return;
        }

        DialogueNodeSO matchedNode = FindNodeByGenre(targetVideoData.genre);
        if (matchedNode != null)
        {
            currentNode = matchedNode;
            StartDialogue(currentNode);
        }
        else
        {
            Debug.Log("노드 불일치");
        }
    }
    private void Update()
    {
        // dialogueLocked == ture : 대화 차단
        // dialogueLocked == false : 대화 가능
        if(dialogueLocked == true)
        {
            return;
        }

        // This click path and OnDialoguePanelClicked apply the same two-step order: first finish
        // the typing, then show the choices.
        if (Input.GetMouseButtonDown(0)) // 0 = 좌클릭을 눌렀을 때,
        {
            // Clicks outside the assigned area are ignored, so clicks on the reply buttons outside
            // it do not advance the text.
            if(!RectTransformUtility.RectangleContainsScreenPoint(OnmouseClickArea, Input.mousePosition))
            {
                return;
            }
            if (isTyping)
            {
                // 타이핑 중이면 → 타이핑 중단 + 전체 문장 바로 출력
                StopCoroutine(typingCoroutine);
                dialogueText.text = fullLine;
                isTyping = false;
                isWaitingForClickAfterTyping = true;
            }
            else if(isWaitingForClickAfterTyping)
            {
                // 타이핑 끝난 뒤 클릭 → 화면 비우고 선택지 표시
                dialogueText.text = "";
                nameText.text = "";
                isWaitingForClickAfterTyping = false;
                ShowReplies(currentNode);
            }
        }
    }

    // 비디오 받아오는 코드
    public void SetTargetVideo(VideoData video)
    {
        targetVideoData = video;

        // 비디오 장르 → 시작 노드 찾기
        DialogueNodeSO matchedNode = FindNodeByGenre(video.genre);

        if (matchedNode != null)
        {
            currentNode = matchedNode;
            StartDialogue(currentNode);
        }

    }

    /// <summary>
    /// UI entry point for panel clicks; it follows Update's logic, with no area check, and also
    /// stops the ▶ blinker before showing the replies.
    /// </summary>
    public void OnDialoguePanelClicked()
    {
        if (dialogueLocked)
        {
            return;
        }
        if (isTyping)
        {
            StopCoroutine(typingCoroutine);
            dialogueText.text = fullLine;
            isTyping = false;
            isWaitingForClickAfterTyping = true;
        }
        else if (isWaitingForClickAfterTyping)
        {
            // 텍스트 비우기
            dialogueText.text = "";
            nameText.text = "";
            isWaitingForClickAfterTyping = false;

            // 타이핑이 끝났으니 깜빡임 정지
            if (blinker != null)
            {
                blinker.StopBlinking();
            }

            // 선택지 보여주기
            ShowReplies(currentNode);
        }
    }

    /// <summary>
    /// Restarts typing for a node: it sets the node as current, picks a random customer line, stops
    /// any running typing and starts a new coroutine whose callback opens the click-to-continue
    /// step.
    /// </summary>
    public void StartDialogue(DialogueNodeSO startNode)
    {
        currentNode = startNode;
        // Customer 이름 받아오기
        string customerName = currentCustomer != null ? currentCustomer.customerName : "손님";
        lastCustomerName = customerName;

        // 손님, 이름, 대사 넣어주기
        string line = GetRandomLine(startNode.customerLine);
        if (nameText != null)
            nameText.text = customerName + ":";
        fullLine = line;
        // Stopping the old coroutine keeps two typing loops from writing into the same text.
        if (typingCoroutine != null)
        {                          
            StopCoroutine(typingCoroutine);
        }

        if (blinkingIndicator != null)
        {
            blinkingIndicator.SetActive(true);
            if (blinker == null)
            {
                // 혹시 모르니 다시 한 번 연결
                blinker = blinkingIndicator.GetComponent<ImageBlinker>();
            }
            if (blinker != null)
            {
                blinker.StartBlinking(); // <-- 이 부분이 실행되면 ▶이 깜빡거립니다.
            }
        }
        // StartCoroutine()로 TypeTextCoroutine 실행 + 대사 종료 여부 확인하기 위한 callback 코드 
        typingCoroutine = StartCoroutine(TypeTextCoroutine(fullLine, () =>
        {
            isWaitingForClickAfterTyping = true;
        }));

    }
    //ShowReplies
    private void ShowReplies(DialogueNodeSO node)
    {
        // A different node passed in is started first, and the replies below are built from that
        // node.
        if (node != null && node != currentNode)
        {
            StartDialogue(node);
        }

        if (blinker != null)
        {
            blinker.StopBlinking();
        }

        for (int i = 0; i < replyButtons.Length; i++)
        {
            // Buttons beyond the number of options are hidden; for example, 2 options with 3
            // buttons show buttons 0 and 1 and hide button 2 and its arrow.
            if (i < node.replyOptions.Length)
            {
                // option is declared inside the loop body, so each button's lambda captures its
                // own option rather than the last one.
                var option = node.replyOptions[i];
                string replyLine = GetRandomReply(option.playerReply);

                replyButtons[i].gameObject.SetActive(true);
                replyButtons[i]
                    .GetComponentInChildren<TextMeshProUGUI>()
                    .text = replyLine;

                //대사 강조 화살표 살아나게 하기
                if (replyArrows[i] != null)
                {
                    replyArrows[i].SetActive(true);

                    // 여기서 명시적으로 깜빡임 시작
                    if (replyArrowBlinkers[i] != null)
                    {
                        replyArrowBlinkers[i]?.StartBlinking();


                    }
                }
                // Clearing first stops listeners from piling up each time the replies are rebuilt
                // on the same buttons.
                replyButtons[i].onClick.RemoveAllListeners();
                replyButtons[i].onClick.AddListener(() =>
                {
                    DialogueNodeSO nextNode = EvaluateBranch(option.conditionalBranches);

                    // When no branch matches, or the matched branch has no next node, the dialogue
                    // ends and stays locked.
                    if (nextNode == null)
                    {
                        EndDialogue(); // 다음 노드가 없으면 종료

                        foreach (var btn in replyButtons)
                            btn.gameObject.SetActive(false);
                        HideReplyArrows();

                        return;
                    }
                    // When the next node is the current one, no new line is typed; the buttons are
                    // simply hidden.
                    if (nextNode != currentNode)
                    {
                        StartDialogue(nextNode);
                    }

                    foreach (var btn in replyButtons)
                        btn.gameObject.SetActive(false);
                    HideReplyArrows();

                });
            }
            else
            {
                replyButtons[i].gameObject.SetActive(false);
                if (replyArrows[i] != null)
                {
                    replyArrows[i].SetActive(false);
                    replyArrowBlinkers[i]?.StopBlinking(); // 깜빡임도 멈춤
                }
            }
        }
    }

    // 출력된 선택지의 ▶를 숨기는 함수
    public void HideReplyArrows()
    {
        for (int i = 0; i < replyArrows.Length; i++)
        {
            if (replyArrows[i] != null)
            {
                // 깜빡임을 멈추고
                if (replyArrowBlinkers[i] != null)
                {
                    replyArrowBlinkers[i].StopBlinking();
                }
                replyArrows[i].SetActive(false);// ▶ 비활성화
            }
        }
    }

    //대사 타이핑 함수 Coroutine
    IEnumerator TypeTextCoroutine(string text, System.Action onComplete)
    {
        isTyping = true;
        dialogueText.text = "";

        if (blinker != null)
        {
            blinker.StartBlinking();

        }

        foreach (char letter in text)
        {
            dialogueText.text += letter;
            if(typingClip != null && typingAudioSource != null)
            {
                typingAudioSource.PlayOneShot(typingClip);
            }
            yield return new WaitForSeconds(typingSpeed);
        }

        // The flag is cleared before the callback so that the callback sees typing as finished.
        isTyping = false;
        onComplete?.Invoke();

        if (blinker != null)
        {
            blinker.StartBlinking(); // <--- 이 코드가 ON 상태를 확실하게 만듭니다.
        }
    }

    /// <summary>
    /// Returns the nextNode of the first branch whose rating and language conditions both hold. A
    /// condition whose No-Conditions flag is set always passes. Otherwise the rating matches when
    /// requiresRating equals the video's rating, and the language matches when requiresLanguage
    /// differs from the video's languageKR. With no matching branch, it logs and returns null.
    /// </summary>
    DialogueNodeSO EvaluateBranch(List<PlayerReplyBranch> branches)
    {
        foreach (var branch in branches)
        {
            bool ratingMatch = true;
            bool languageMatch = true;

            if (!branch.NoConditionsRating)
            {
                ratingMatch = (branch.requiresRating == targetVideoData.rating);
            }

            if (!branch.NoConditionsLanguage)
            {
                languageMatch = (branch.requiresLanguage != targetVideoData.languageKR);
            }

            if (ratingMatch && languageMatch)
            {
                return branch.nextNode;
            }
        }

        Debug.LogWarning("⚠ 조건을 만족하는 분기를 찾지 못함");
        return null;
    }

    // 비교 장르 찾는 함수
    DialogueNodeSO FindNodeByGenre(CustomerVideoType genre)
    {
        foreach (DialogueNodeSO node in allNodes)
        {
            if (node.replyType == genre)
            {
                return node;
            }
        }

        Debug.LogWarning($"해당 장르의 노드를 찾을 수 없습니다: {genre}");
        return null;
    }

    /// <summary>
    /// Types a one-off customer line with clicks locked. On completion it unlocks clicks, leaves
    /// the wait-for-click flag off so that clicks do nothing until another line starts, and then
    /// runs the caller's onComplete.
    /// </summary>
    public void ShowCustomerReaction(string line, System.Action onComplete)
    {
        if (typingCoroutine != null)
            StopCoroutine(typingCoroutine);

        dialogueLocked = true;

        string customerName = currentCustomer != null ? currentCustomer.customerName : "손님";
        lastCustomerName = customerName;
        if (nameText != null)
            nameText.text = customerName + ":";

        fullLine = line;
        

        // StartCoroutine()로 TypeTextCoroutine 실행 + 대사 종료 여부 확인하기 위한 callback 코드 
        typingCoroutine = StartCoroutine(TypeTextCoroutine(fullLine, () =>
        {
            isWaitingForClickAfterTyping = false;
            dialogueLocked = false;
            
            onComplete?.Invoke();
        }));
    }
    /// <summary>
    /// Shows a fixed closing line without typing and locks clicks; only a later
    /// ShowCustomerReaction completion unlocks them.
    /// </summary>
    void EndDialogue()
    {
        nameText.text = lastCustomerName + ":";
        dialogueText.text = "기다릴게요.";
        isWaitingForClickAfterTyping = false;
        dialogueLocked = true;
    }
}
