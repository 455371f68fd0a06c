/*
 * Shows ads on a timer and grants rewards from ad results, all through the WFSDKMgr singleton.
 * Start sets up two repeating calls by method name: one for a top banner and one for an
 * interstitial. The ClickInterstitialAward handlers take a result string. On "success" they grant
 * GameStateManager material, but only if WFSDKMgr still marks a pending reward for the matching ad
 * point. Both handlers read and clear the IshavePackReward and LastAdPoint state, which other code
 * sets on WFSDKMgr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AppInit : MonoBehaviour {
    public int Index=0;
    public int ClickTime = 0;

    /// <summary>
    /// Logs the name of the given object, then recurses through each parent up to the root. A
    /// three-level hierarchy gives three log lines, child first.
    /// </summary>
    public void GetPrant(Transform tran)
    {   WFSDKMgr.Instance.Log("GetClickObJect---88888888----"+tran.gameObject.name);

        if(tran.transform.parent!=null)
        GetPrant(tran.transform.parent);
    }
    void Update222() {

        if (Input.GetMouseButtonUp(0))
        {
            ClickTime++;
        }
        if(ClickTime>8)
        { 


            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = new Vector2(Input.touchCount > 0 ? Input.GetTouch(0).position.x : 0, Input.touchCount > 0 ? Input.GetTouch(0).position.y : 0);
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, results);
            if (results.Count > 0)
            {
                for (int i = 0; i < results.Count; i++)
                {
                    WFSDKMgr.Instance.Log("---AppInitAppInitAppInit--------------------" + results[i].gameObject.name );
                Text txtCompont= results[i].gameObject.GetComponent<Text>();
                    if (txtCompont)
                    {
                        WFSDKMgr.Instance.Log("text ------------------" + txtCompont.text );
                    }

                    Image img = results[i].gameObject.GetComponent<Image>();
                    if (img && img.sprite)
                    {
                        WFSDKMgr.Instance.Log("fImage ------------------" + img.sprite.name );
                    }

                    Button btn = results[i].gameObject.GetComponent<Button>();
                    if(btn)
                    {
                        WFSDKMgr.Instance.Log("button  name ------------have------" );
                    }            
                    GetPrant( results[i].gameObject.transform);
                    results[i].gameObject.SetActive(false);

                }

            }
        
        }

    }
    // Use this for initialization
    public void Start()
    {
        
        // InvokeRepeating finds the method by its name string, so renaming ShowBannerAction
        // silently stops the banner. The first call comes after 3 seconds, then one every 180.
        InvokeRepeating("ShowBannerAction", 3f, 180f);
        // The interstitial starts at 60 seconds and repeats every 180, so it falls between
        // banners: banners at 3, 183 and 363, interstitials at 60, 240 and 420.
        InvokeRepeating("ShowInterAction", 60, 180f);
        
    }

    public void ShowBannerAction()
    {
        WFSDKMgr.Instance.ShowBannerAD(1, "TOP");
    }

    public void ShowInterAction()
    {
        WFSDKMgr.Instance.ShowInteractionAD(2, "插屏_死亡");
    }

    public void ClickInterstitialAward_1(string type)
    {
        // A null type throws here. Any string other than exactly "success" is treated as a
        // failure.
        if (type.Equals("success"))
        {
            // Material is granted only for a success on ad point 1 with a pending reward; once
            // granted, the reward is no longer pending.
            if (WFSDKMgr.Instance.IshavePackReward && WFSDKMgr.Instance.LastAdPoint == 1)
            {
                GameStateManager.ManagerInstance.AddLineMoreMaterial();
                WFSDKMgr.Instance.IshavePackReward = false;
            }
        }
        else
        {
            // Any non-success result resets the ad point to 0 and drops the pending reward. A
            // later success for this point then grants nothing.
            WFSDKMgr.Instance.LastAdPoint = 0;
            WFSDKMgr.Instance.IshavePackReward = false;
        }

        // Runs for every result, whether or not anything was granted.
        Debug.Log("ClickInterstitialAward_1---------------" + type);
    }

    public void ClickInterstitialAward_2(string type)
    {
        if (type.Equals("success"))
        {
            // Follows the same rule as ad point 1, but for point 2, and grants AddLineMaterial.
            if (WFSDKMgr.Instance.IshavePackReward && WFSDKMgr.Instance.LastAdPoint == 2)
            {
                GameStateManager.ManagerInstance.AddLineMaterial();
                WFSDKMgr.Instance.IshavePackReward = false;
            }
        }
        else
        {
            // A failure clears both flags, so a stale reward cannot carry over to the next ad.
            WFSDKMgr.Instance.LastAdPoint = 0;
            WFSDKMgr.Instance.IshavePackReward = false;
        }

        Debug.Log("ClickInterstitialAward_2---------------" + type);
    }

    public void InterstitialAward_2(string type)
    {
    }

    public void InterstitialAward_1(string type)
    {
    }
   
}
