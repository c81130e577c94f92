using System.Collections; 
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiEnding : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GoToTitleScene());
    }


    /// <summary>
    /// Returns to Title five seconds after this scene starts.
    /// </summary>
    IEnumerator GoToTitleScene()
    {
        yield return new WaitForSeconds(5f);
        SceneManager.LoadScene("Title");
    }
}
