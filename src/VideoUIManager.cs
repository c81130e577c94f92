/*
 * Drives serving a customer. It builds one slot per video from the stock's sorted list and shows
 * details for a clicked slot. When the submit button is pressed, it compares the selected video's
 * genre, rating and language with the customer's requested video. Three matches add the rent price
 * to revenue, and the match count picks a reaction line that plays through the dialogue starter.
 * After the reaction, Update waits leaveDelay seconds, removes the customer, resets the UI and
 * asks CustomerManager for the next customer.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using UnityEngine.UI;

public class VideoUIManager : MonoBehaviour
{
    public VideoInventory inventory;
    public GameObject videoSlotPrefab;
    public Transform contentParent;

    public CustomerManager customerManager;
    public CustomerController customerController;
    public Customer currentCustomer;
    public RevenueManager revenueManager;
    public VideoInfoDisplay videoInfoDisplay;
    public GameObject VideosDescriptionPanel;

    [Header("비디오 일치도별 손님 대사")]
    public CustomerLine lineFor0Match;
    public CustomerLine lineFor1Match;
    public CustomerLine lineFor2Match;
    public CustomerLine lineFor3Match;

    [Header("손님 제출 버튼")]
    public Button Masterbutton;

    /// <summary>
    /// Set by slot clicks. The submit listener reads it at click time, not at registration, so the
    /// latest choice is submitted.
    /// </summary>
    VideoData selectedVideo;

    bool isPaused = false;

    string GetRandomLine(CustomerLine customerLine)
    {
        // The int overload of Random.Range excludes the upper bound, so every index from 0 to
        // Count-1 can be chosen. The list must not be empty.
        return customerLine.lines[Random.Range(0, customerLine.lines.Count)];
    }

    [Header("손님 대사 출력")]
    public TextMeshProUGUI customerDialogueText;

    public GameObject button1;
    public GameObject button2;

    public PosEditor posEditor;
    public VideoStock videoStock;

    bool isCustomerDoneSpeaking = false;
    /// <summary>
    /// Counts only after the reaction callback sets isCustomerDoneSpeaking, and is reset to 0 there
    /// for each customer.
    /// </summary>
    float customerLeaveTimer = 0f;
    float leaveDelay = 3f; // 손님이 다 말한 후 자동 퇴장까지의 시간 (초)
    private bool hasGivenVideo = false;

    void Start()
    {
        CreateVideoList();
    }

    void Update()
    {
        if (customerController == null)
        {
            customerController = FindAnyObjectByType<CustomerController>();
        }

        if (isCustomerDoneSpeaking)
        {
            customerLeaveTimer += Time.deltaTime;

            // The smile is reapplied every frame of the wait while posEditor.smile is true, and is
            // cleared when the customer leaves.
            if (posEditor.smile == true)
                customerController.SetSmile(true);

            if (customerLeaveTimer >= leaveDelay)
            {
                RemoveCustomer();  // 손님 퇴장
                // Cleared right after removal so the removal runs only once per customer.
                isCustomerDoneSpeaking = false;

                customerController.SetSmile(false);
            }
        }
    }

    public void CreateVideoList()
    {
        // Clearing first keeps repeated CreateVideoList calls from stacking submit handlers, which
        // would otherwise submit several times per click.
        Masterbutton.onClick.RemoveAllListeners(); // 중복 방지
        Masterbutton.onClick.AddListener(() => OnClick(selectedVideo));

        foreach (Transform child in contentParent)
        {
            // Slots from an earlier build are removed so that the list reflects the current stock.
            Destroy(child.gameObject);
        }

        List<VideoData> showList = videoStock.SortOnStock();

        foreach (var video in showList)
        {
            GameObject slot = Instantiate(videoSlotPrefab, contentParent);

            // VideoThumb 이미지 설정
            Transform imageTransform = slot.transform.Find("PosterImage");
            Image thumbImage = imageTransform.GetComponent<Image>();
            if (thumbImage != null && video.DVDImg != null)
            {
                thumbImage.sprite = video.DVDImg;
            }

            Button button = slot.GetComponent<Button>();
            // Each foreach iteration has its own video variable, so each slot's lambda selects the
            // video it was built for.
            button.onClick.AddListener(() =>
            {
                selectedVideo = video;
                OnVideoSelected(video);
            });

            if (VideosDescriptionPanel != null)
            {
                // When the panel exists, each slot click also flips the panel's visibility after
                // the video is selected.
                button.onClick.AddListener(TogglePause);
            }


        }
        // isPaused starts false, so this first toggle sets it true and hides the description panel
        // until a slot is clicked and shows it.
        TogglePause();
    }

    public void TogglePause()
    {
        isPaused = !isPaused;
        VideosDescriptionPanel.SetActive(!isPaused);
    }

    public void OnClick(VideoData selected)
    {
        if (hasGivenVideo)
        {
            return; // 이미 주었으면 아무 행동 안함
        }

        if (currentCustomer == null)
        {
            Debug.LogWarning("currentCustomer가 null입니다.");
            return;
        }

        if (selected == null)
        {
            return; // 아직 고른 비디오가 없으면 제출하지 않음
        }

        VideoData target = currentCustomer.targetVideoData;

        // The POS editor receives the pair before the target check, so it is informed even when
        // the customer has no requested video.
        posEditor.InputVideoData(target, selected);

        if (target == null)
        {
            Debug.Log("타겟 없음");
            // Returns before hasGivenVideo is set, so the player can submit again.
            return;
        }

        // One point each for matching genre, rating and language. For example, the same genre and
        // language with a different rating gives 2, which earns nothing and picks a line from
        // lineFor2Match.
        int matchCount = 0;
        if (selected.genre == target.genre) matchCount++;
        if (selected.rating == target.rating) matchCount++;
        if (selected.language == target.language) matchCount++;

        if (matchCount == 3)
        {
            Debug.Log("정확히 일치! 수익 추가");
            revenueManager.AddEarnings(selected.rentPrice);
        }
        else
        {
            Debug.Log($"일치 수: {matchCount}");
        }

        // 대사 출력 (DialogueStarter 사용)
        string selectedLine = GetLineByMatch(matchCount);
        DialogueStarter dialogueStarter = FindObjectOfType<DialogueStarter>();
        if (dialogueStarter != null)
        {
            // Hides the description panel, reply buttons, arrows and indicator so that the player
            // cannot act during the reaction.
            VideosDescriptionPanel.SetActive(false);

            if (!posEditor.isMatchAge)
            {
                Debug.Log("애니메이션 변경 (대사 시작 시)");
            }


            foreach (var replyButton in dialogueStarter.replyButtons)
            {
                replyButton.gameObject.SetActive(false);
            }

            dialogueStarter.HideReplyArrows();

            if (dialogueStarter.blinkingIndicator != null)
                dialogueStarter.blinkingIndicator.SetActive(false);

            // This callback is what starts the leave countdown in Update.
            dialogueStarter.ShowCustomerReaction(selectedLine, () =>
            {
                isCustomerDoneSpeaking = true;
                customerLeaveTimer = 0f;
            });
        }
        else
        {
            Debug.LogWarning("DialogueStarter가 없습니다.");
        }

        // Set whether or not a DialogueStarter was found. Further submits are ignored until
        // RemoveCustomer clears it.
        hasGivenVideo = true;  // 비디오 제출 완료
    }

    string GetLineByMatch(int matchCount)
    {
        switch (matchCount)
        {
            case 3: return GetRandomLine(lineFor3Match);
            case 2: return GetRandomLine(lineFor2Match);
            case 1: return GetRandomLine(lineFor1Match);
            // Any count other than 1, 2 or 3 falls through to the zero-match lines.
            default: return GetRandomLine(lineFor0Match);
        }
    }

    void OnVideoSelected(VideoData selected)
    {
        // With no customer present, a slot click still stores the selection but shows no details.
        if (currentCustomer == null)
        {
            Debug.LogWarning("손님 없음");
            return;
        }

        // 선택한 비디오 정보 표시
        videoInfoDisplay.ShowVideoInfo(selected);
    }

    void RemoveCustomer()
    {
        if (currentCustomer != null)
        {
            Destroy(currentCustomer.gameObject);
            currentCustomer = null;
        }

        VideosDescriptionPanel.SetActive(false);
        button1.SetActive(false);
        button2.SetActive(false);

        DialogueStarter dialogueStarter = FindObjectOfType<DialogueStarter>();
        if (dialogueStarter != null)
        {
            if (dialogueStarter.blinkingIndicator != null)
                dialogueStarter.blinkingIndicator.SetActive(false);
            if (dialogueStarter.nameText != null)
                dialogueStarter.nameText.text = "";
            if (dialogueStarter.dialogueText != null)
                dialogueStarter.dialogueText.text = "";
        }

        // Cleared before the next spawn is requested so that the next customer can receive a
        // video.
        hasGivenVideo = false; // 다음 손님을 위해 초기화

        CustomerManager customerManager = FindObjectOfType<CustomerManager>();

        // Either schedules the next customer or, once the daily limit is reached, starts the end
        // of the day.
        customerManager.HandleCustomerFinished();
    }
}
