/*
 * Runs one business day as a chain of customers. StartDay resets the served count and spawns the
 * first customer after a random delay, and each HandleCustomerFinished call counts one customer
 * and spawns the next. Each spawn picks a character that differs from the previous one when
 * possible and a random requested video, then hands the new customer to the dialogue starter and
 * the video UI. Once the served count reaches the daily limit, a fade plays, the day's revenue is
 * finalized and the closing scene loads.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CustomerManager : MonoBehaviour
{
    public GameObject customerPrefab;
    public Transform spawnPoint;
    public VideoUIManager videoUIManager;
    public TextMeshProUGUI requestedGenreText;
    public RevenueManager revenueManager;
    public List<VideoData> allVideoDataList;
    public static CustomerManager CustmerRandomvideo;
    public FadeController fadeController;
    public DialogueStarter dialogueStarter;

    [Header("지연 시간 범위 (초)")]
    public float minDelay = 1f;
    public float maxDelay = 5f;

    private int customersServed = 0;
    /// <summary>
    /// Compared with == in SpawnCustomer, so with a limit of 3 the served counts 0, 1 and 2 each
    /// spawn a customer, and the third HandleCustomerFinished ends the day.
    /// </summary>
    private int maxCustomersPerDay = 3;

    private VideoData randomVideo;
    public VideoData RandomVideos => randomVideo;

    private System.Random rng = new System.Random();

    /// <summary>
    /// Starts at -1, which matches no real index, so the first pick is never rerolled.
    /// </summary>
    private int lastCharacterIndex = -1;

    [System.Serializable]
    public class CustomerCharacter
    {
        public string characterName;
        public RuntimeAnimatorController animator;
    }

    [Header("손님 캐릭터 리스트")]
    public List<CustomerCharacter> customerCharacters;

    [Header("손님 등장 사운드")]
    public AudioSource CustomersAppearanceAudioSource;
    public AudioClip CustomersAppearanceClip;

    public void StartDay()
    {
        customersServed = 0;
        SpawnCustomer();
    }

    public void HandleCustomerFinished()
    {
        customersServed++;
        SpawnCustomer();
    }
    
    public void SpawnCustomer()
    {
        if (customersServed == maxCustomersPerDay)
        {
            // The end-of-day sequence runs here instead of a spawn, so no further customer
            // appears.
            StartCoroutine(DelayEndDay());
        }
        else
        {
            StartCoroutine(SpawnWithRandomDelay());
        }
    }

    IEnumerator DelayEndDay()
    {   
        yield return new WaitForSeconds(2f);
        fadeController.FadeOutAndLoadScene();
        // FadeOutAndLoadScene only starts the fade and returns at once, so this wait gives the
        // fade time to play out before revenue is finalized and the scene is replaced.
        yield return new WaitForSeconds(4f);
        EndDay();
        SceneManager.LoadScene("ClosedTime"); // 장사 마감 씬으로 이동
    }

    public void EndDay()
    {
        revenueManager.FinalizeDay();
        GameManager.Instance.EndDay();
    }

    IEnumerator SpawnWithRandomDelay()
    {
        // The float overload of Random.Range can return any value from minDelay to maxDelay, so by
        // default each customer appears 1 to 5 seconds after the previous one.
        float delay = Random.Range(minDelay, maxDelay);
        yield return new WaitForSeconds(delay);

        CustomersAppearanceAudioSource.PlayOneShot(CustomersAppearanceClip);
        GameObject customerObj = Instantiate(customerPrefab, spawnPoint.position, Quaternion.identity);
        Customer customer = customerObj.GetComponent<Customer>();

        // This local hides the dialogueStarter field, so the object found in the scene is the one
        // wired to this customer.
        DialogueStarter dialogueStarter = FindObjectOfType<DialogueStarter>();

        int randomIndex = GetNonRepeatingCharacterIndex();
        CustomerCharacter selectedCharacter = customerCharacters[randomIndex];
        // Recorded after the pick so that the next call avoids this character.
        lastCharacterIndex = randomIndex;

        Animator animator = customerObj.GetComponent<Animator>();
        if (animator != null)
        {
            animator.runtimeAnimatorController = selectedCharacter.animator;
        }

        customer.customerName = selectedCharacter.characterName;
        dialogueStarter.currentCustomer = customer;

        // The pick is uniform over the whole list and can repeat across customers. It needs a
        // non-empty list.
        randomVideo = allVideoDataList[rng.Next(allVideoDataList.Count)];
        customer.SetTargetVideo(randomVideo);
        dialogueStarter.SetTargetVideo(randomVideo);
        
        videoUIManager.currentCustomer = customer;
    }
    int GetNonRepeatingCharacterIndex()
    {
        // With zero or one character a repeat cannot be avoided, so index 0 is returned without
        // rolling.
        if (customerCharacters.Count <= 1)
            return 0;

        int newIndex;
        int safetyCounter = 0;
        do
        {
            newIndex = rng.Next(customerCharacters.Count);
            safetyCounter++;
        }
        while (newIndex == lastCharacterIndex && safetyCounter < 10); // 무한루프 방지

        return newIndex;
    }
}
