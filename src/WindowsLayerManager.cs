/*
 * Raises one named window to the end of its sibling order, which draws it above its siblings in a
 * UI canvas. Only the names pos, video, interior and music are matched, case-sensitively; any
 * other name changes nothing.
 */
using UnityEngine;

public class WindowsLayerManager : MonoBehaviour
{
    public GameObject pos;
    public GameObject video;
    public GameObject interior;
    public GameObject music;
    public GameObject endBuyWin;
    public GameObject nonMemoWin;
    public GameObject nonFilterWin;

    public void BringToFront(string windowName)
    {
        if (windowName == "pos")
        {
            pos.transform.SetAsLastSibling(); // 창을 최상단으로 올림
        }
        else if (windowName == "video")
        {
            video.transform.SetAsLastSibling();
        }
        else if (windowName == "interior")
        {
            interior.transform.SetAsLastSibling();
        }
        else if (windowName == "music")
        {
            music.transform.SetAsLastSibling();
        }
    }
}
