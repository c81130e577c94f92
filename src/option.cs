/*
 * Holds inspector references to a pause panel and a pause button. Its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class option: MonoBehaviour
{
    [Header("옵션 UI")]
    public GameObject pausePanel;

    [Header("버튼 연결")]
    public Button pauseButton;


    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
