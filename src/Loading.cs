/*
 * Shows a loading screen while a scene loads: LoadLevel activates this object, waits the given
 * delay, then starts an asynchronous load by build index or scene name, and Update mirrors the
 * load's progress into a fill bar and a percent label until the load is done.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Loading : MonoBehaviour
{

    public Image loadingBar;
    public Text LoadingCounter;

    private AsyncOperation async;

    //LoadAnyLevel
    public void LoadLevel(string level, float delay = 0.8f)
    {
        // Activated first because OnEnable resets the bar and label, and a coroutine cannot be
        // started on an inactive object.
        gameObject.SetActive(true);
        StartCoroutine(loadLevel(level, delay));
    }

    public void LoadLevel(int level, float delay = 0.8f)
    {
        gameObject.SetActive(true);
        StartCoroutine(loadLevel(level, delay));
    }

    IEnumerator loadLevel(int level, float delay)
    {
        //wait
        yield return new WaitForSeconds(delay);

        //Load
        async = SceneManager.LoadSceneAsync(level);
    }

    IEnumerator loadLevel(string level, float delay)
    {
        //wait
        yield return new WaitForSeconds(delay);

        //Load
        async = SceneManager.LoadSceneAsync(level);
    }

    private void OnEnable()
    {
        loadingBar.fillAmount = 0;
        LoadingCounter.text = "0 %";
    }

    void Update()
    {
        if (async != null)
        {
            if (loadingBar)
            {
                loadingBar.fillAmount = async.progress;
            }

            if (LoadingCounter)
            {
                // Cuts the percent text to four characters: progress 0.4567 gives "45.67", shown
                // as "45.6 %", while shorter text such as "90" is shown unchanged.
                if ((async.progress * 100f).ToString().Length > 4)
                {
                    LoadingCounter.text = (async.progress * 100f).ToString().Remove(4) + " %";
                }
                else
                {
                    LoadingCounter.text = ((async.progress) * 100f).ToString() + " %";
                }
            }

            if (async.isDone)
            {
                Destroy(gameObject);
            }
        }
    }

    public void Awake()
    {
    }
}
