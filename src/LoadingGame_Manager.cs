/*
 * Splash panel shown once per session: the static isDisplayed outlives scene reloads, so any later
 * Start hides it at once; play, Escape or opening a link closes it, and a link also sets
 * isClicked.
 */
using UnityEngine;

public class LoadingGame_Manager : MonoBehaviour
{

    public static bool isDisplayed;
    public static bool isClicked;  
    // Start is called before the first frame update
    void Start()
    {
        if (isDisplayed == true)
            this.gameObject.SetActive(false);

        isDisplayed = true;

    }

    public void OpenLink(string url)
    {
        isClicked = true;
        Application.OpenURL(url);
        this.gameObject.SetActive(false);
    }

    public void btnPlayClick()
    {
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            btnPlayClick();
        }
    }

    public void Awake()
    {
    }

}
