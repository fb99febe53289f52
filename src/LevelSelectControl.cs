/*
 * Drives the level selection screen. Next and Previous step Index through the level list with
 * wrap-around, and PanelReset redraws the panel for that level. PanelReset also copies Index into
 * LevelManager.ActiveIndex before it asks the manager about missions and price. Buying goes
 * through a confirmation panel: the Buy button opens it, AreYouYes calls LevelManager.Buy and
 * redraws on success, and AreYouNo closes it. Play stores the chosen index and shows the in-level
 * object, while Back shows Loading and loads the CarSelect scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class LevelSelectControl : MonoBehaviour
{
    public Image PanelImage;
    public Image LockImage;
    public Image IconPerTime;
    public Button Buy;
    public Button Use;

    public Button IamSure;
    public Button No;

    public GameObject PanelAreYouSure;

    #region Variables

    public Text MissionsNumber;
    public Text LevelMoney;
    public Text HighScoreScore;
    public Text Missions;
    public Text LevelName;

    public int Index;//Index 0 dan başlar
    #endregion
    public GameObject InsideLevel;
    public GameObject Loading;

    /// <summary>
    /// Read from the LevelManager on each access, so it follows changes to Index without caching.
    /// </summary>
    public Level CurrentLevel
    {
        get
        {
            return ManagerBase<LevelManager>.Instance.Get(Index);
        }
    }

    void Start()
    {
        // GameObject.Find returns null when no active object has this name.
        GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>().showBanner();

        // Draws the panel for the starting Index and hides the confirmation before any click can
        // open it.
        PanelReset();
        PanelAreYouSure.SetActive(false);

        Buy.onClick.AddListener(() =>
        {
		PanelAreYouSure.SetActive(true);
        });

    }
    public void Play()
    {
        
        ManagerBase<LevelManager>.Instance.ActiveIndex = Index;
        InsideLevel.SetActive(true);


    }

    public void Next()
    {

        // With 3 levels, Index 2 wraps to 0, and any lower index goes up by one.
        if (Index < ManagerBase<LevelManager>.Instance.LevelPack.Levels.Count - 1)
        {
            Index++;

        }
        else
        {
            Index = 0;
        }
        PanelReset();

    }

    public void Previous()
    {
        if (Index > 0)
        {
            Index--;
        }
        else
        {
            // At 0 it wraps to the last level, which is 2 when there are 3 levels.
            Index = ManagerBase<LevelManager>.Instance.LevelPack.Levels.Count - 1;
        }
        PanelReset();
    }
    public void AreYouYes()
    {
        PanelAreYouSure.SetActive(false);
        // The confirmation closes before the purchase, so a failed purchase leaves the panel
        // unchanged.
        if (LevelManager.Buy(CurrentLevel))
        {
            PanelReset();

        }
    }
    public void AreYouNo()
    {
        PanelAreYouSure.SetActive(false);
    }

    public void Back()
    {
        Loading.SetActive(true);
        ManagerBase<GameManager>.Instance.LoadLevel("CarSelect");
    }

    void PanelReset()
    {
        // Syncs the manager's active index with the shown level before querying missions and price
        // through the manager.
        ManagerBase<LevelManager>.Instance.ActiveIndex = Index;
        int number = 0;
        for (int i = 0; i < CurrentLevel.MissionCount; i++)
        {
            if (ManagerBase<LevelManager>.Instance.IsAvaibleInside(i))
            {
                number++;
            }
        }

        LevelMoney.text = ManagerBase<LevelManager>.Instance.ActiveLevel.Price.ToString();
       
        ManagerBase<LevelManager>.Instance.ActiveIndex = Index;
        HighScoreScore.text = UserInterface.GetHighScore(CurrentLevel);
        // When not every mission is available, the shown count is one lower: 3 of 5 available
        // shows "2/5", and all 5 available shows "5/5".
        if (number != CurrentLevel.MissionCount)
        {
            MissionsNumber.text = (number - 1) + "/" + CurrentLevel.MissionCount;
        }
        else
        {
            MissionsNumber.text = number + "/" + CurrentLevel.MissionCount;
        }


        
        PanelImage.sprite = CurrentLevel.Image;
        LevelName.text = CurrentLevel.Name;

        // The first level is always unlocked. Other levels unlock once bought, which hides the
        // lock, the buy button, the price and its icon.
        if (Index == 0 || LevelManager.IsBuyed(CurrentLevel))
        {
            LockImage.enabled = false;
            Buy.gameObject.SetActive(false);
            IconPerTime.gameObject.SetActive(false);
            LevelMoney.gameObject.SetActive(false);
        }
        else
        {
            LevelMoney.gameObject.SetActive(true);
            IconPerTime.gameObject.SetActive(true);
            LockImage.enabled = true;
            Buy.gameObject.SetActive(true);

        }

    }

}
