using UnityEngine;

public class MaskCurtainEffect : MonoBehaviour
{
    public RectTransform maskPanel;  // 마스크 패널 (RectTransform)
    public float targetHeight = 357;  // 목표 높이 (줄어들 높이)
    public float duration = 3f;       // 마스크가 줄어드는 시간


    private float elapsedTime;
    private float startHeight;
    public bool isRevealing = false;  // 마스크가 줄어드는 상태 체크

    void Update()
    {
        if (isRevealing)
        {
            elapsedTime += Time.deltaTime;

            // 보간된 높이 계산
            float newHeight = Mathf.Lerp(startHeight, targetHeight, elapsedTime / duration);

            // 마스크 크기 조정 (Height만 조정)
            Vector2 sizeDelta = maskPanel.sizeDelta;
            sizeDelta.y = newHeight;
            maskPanel.sizeDelta = sizeDelta;

            // The last frame snaps exactly to targetHeight and ends the animation.
            if (elapsedTime >= duration)
            {
                isRevealing = false;  // 애니메이션 종료
                sizeDelta.y = targetHeight; // 줄어든 높이를 최종값으로 설정
                maskPanel.sizeDelta = sizeDelta;
            }
        }
    }
    public void OnButtonClick()
    {
        // 마스크 시작 높이 설정
        startHeight = maskPanel.sizeDelta.y;
        elapsedTime = 0f;

        // 애니메이션을 트리거
        isRevealing = true;
    }
}
