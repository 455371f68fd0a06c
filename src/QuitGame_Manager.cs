/*
 * On each enable hides every object in Games and shows one chosen at random, since integer Range
 * excludes Length; OpenLink opens a URL.
 */
using UnityEngine;

public class QuitGame_Manager : MonoBehaviour {

    public GameObject[] Games;

    private void OnEnable()
    {
        foreach(GameObject go in Games)
            go.SetActive(false);

        int randIndex = Random.Range(0, Games.Length);
        Games[randIndex].SetActive(true);
    }

    public void OpenLink(string url)
    {
        Application.OpenURL(url);
    }
}
