/*
 * Manages limited hints: a hint highlights the current objective's objects by swapping in outlined
 * materials and enabling their particle objects. HintEnabler picks the task from saved objective
 * flags and toggles the highlight. The first call turns it on and schedules a second call 40
 * seconds later, which turns it off and spends one hint. With no hints left it opens the purchase
 * dialog instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintScript : MonoBehaviour {
	
    public int Hints
    {
        get
        {
            // With UnlimitedHints set, reads always report 3, so the count never appears to run
            // out.
            if (PlayerPrefs.GetInt("UnlimitedHints", 0) == 1)
            {
                return 3;
            }
            return PlayerPrefs.GetInt("Hints", 3);
        }
        set
        {
            PlayerPrefs.SetInt("Hints", value);
            HintsText.text = "" + Hints;
        }
    }

    public GameObject hintBtn;

    public GameObject InAppDialog;

    public Material[] allOrignalMaterial;
    public Material[] allOutlinedMaterial;

    public Text HintsText;

    #region Custom Editor
    [System.Serializable]
    public class Task
    {
        public string TaskName;

        public GameObject[] Objects;

        /// <summary>
        /// MaterialIndex[i] selects the entry of allOrignalMaterial and allOutlinedMaterial used
        /// for Objects[i].
        /// </summary>
        public int[] MaterialIndex;

        public GameObject[] ParticleObject;
    }
    public Task[] GameTasks;
    #endregion

    void Start()
    {
        // Self-assignment pushes the stored count into HintsText at startup.
        Hints = Hints;
        Debug.Log ("shhshshshshsssssssssssssss-----------");
        WFSDKMgr.Instance.GetAllchild (transform);
    }	bool gg = true;
	bool counter = true;
	int numberoftask;
    public void SetHint(bool status, int taskIndex)
    {
        Task _tasks = GameTasks[taskIndex];

        if (_tasks != null)
        {
			foreach(GameObject ally in _tasks.ParticleObject)
			{
				if(ally)
				{
					ally.SetActive(status);
				}
			}
			if (_tasks.Objects != null)
			{
                for (int i = 0; i < _tasks.Objects.Length; i++)
                { 
					if (_tasks.Objects [i] != null) {
						if (status == false) {
							_tasks.Objects [i].GetComponent<Renderer> ().material = allOrignalMaterial [_tasks.MaterialIndex [i]];
						} else {
							_tasks.Objects [i].GetComponent<Renderer> ().material = allOutlinedMaterial [_tasks.MaterialIndex [i]];

						}
					}
                }
            }
        }
    }

    #region User_Implementation
    public void HintEnabler()
    {
        if(Hints <= 0)
        {
            InAppDialog.SetActive(true);
            hintBtn.SetActive(true);
            return;
        }
		// Later checks override earlier ones, so with BoundryObjectives set the task is 3 whatever
		// the other flags hold.
		if (PlayerPrefs.GetInt ("HutObjectives") == 0) {
			numberoftask = 0;
		}
		if (PlayerPrefs.GetInt ("HutObjectives") == 1) {
			numberoftask = 1;
		}
		if (PlayerPrefs.GetInt ("FireObjectives") == 1) {
			numberoftask = 2;
		}
		if (PlayerPrefs.GetInt ("BoundryObjectives") == 1) {
			numberoftask = 3;
		}
		Debug.Log (gg);
		SetHint(gg, numberoftask);
		// A true counter means the hint is off: this call shows it and schedules the hide, and the
		// next call hides it and decrements Hints.
		if (counter) {
			counter = false;
			Invoke ("ResetEverything", 40);
			hintBtn.SetActive (false);
			gg = false;
		} 
		else {
			counter = true;
			hintBtn.SetActive (true);
			gg = true;
			Hints--;
		}
    }

	void ResetEverything()
	{
		HintEnabler ();
	}
    #endregion

    #region InApp Callbacks

    public void Resume()
    {
        InAppDialog.SetActive(false);
    }

    public void RewardedVideo(string _rewarded)
    {
    }

    public void Unlimited(string _unlimited)
    {
        InAppDialog.SetActive(false);
    }

    public void SpeacialPack(string _Sp)
    {
        InAppDialog.SetActive(false);
    }
    #endregion
}
