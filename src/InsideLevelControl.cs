/*
 * Builds the mission grid for the active level each time it is enabled. It creates one button per
 * mission under FatherObject, numbered from 0, tinted blue while locked and showing up to three
 * earned stars. Back destroys those buttons and shows the level list again. Clicking an unlocked
 * mission stores its index in LevelManager.CurrentInsideIndex and loads the scene named after the
 * level and the mission.
 */
using UnityEngine;
using UnityEngine.UI;
public class InsideLevelControl : MonoBehaviour {
    private GameObject[] created;
    public GameObject LevelBase, InsideLevelObject, FatherObject;
    public Sprite EnabledStar, NonEnabledStar;

    public void Back() {
        LevelBase.SetActive(true);
        for(int i = 0;i < created.Length;i++)  {
            Destroy(created[i]);
        }
        gameObject.SetActive(false);
    }

    void OnEnable() {
        LevelBase.SetActive(false);
        // The array is sized from MissionCount so Back can destroy exactly the buttons made here.
        created = new GameObject[ManagerBase<LevelManager>.Instance.ActiveLevel.MissionCount];

        for(int i = 0;i < ManagerBase<LevelManager>.Instance.ActiveLevel.MissionCount;i++) {
            GameObject insideLevel = Instantiate(InsideLevelObject, Vector3.zero, Quaternion.identity) as GameObject;
            created[i] = insideLevel;
            insideLevel.transform.SetParent(FatherObject.transform);
            // The name holds the level name and mission index as Name_i. The click handler parses
            // the index back out of it and also uses it as the scene name, so mission 2 of level
            // Desert loads scene Desert_2.
            insideLevel.name = ManagerBase<LevelManager>.Instance.ActiveLevel.Name + "_" + i;
            insideLevel.transform.GetChild(0).GetComponent<Text>().text = i.ToString();
            // Missions whose index is above the saved unlocked index are tinted blue and ignore
            // clicks.
            if (!ManagerBase<LevelManager>.Instance.IsAvaibleInside(i))  {
                insideLevel.GetComponent<Image>().color = Color.blue;
            }

            // Children 1 to 3 are star images. A mission with 2 saved stars gets EnabledStar at a
            // = 0 and 1 and NonEnabledStar at a = 2.
            for (int a = 0; a < 3; a++) {
                insideLevel.transform.GetChild(a + 1).GetComponent<Image>().sprite =
                    LevelManager.Inside(i) > a  ? EnabledStar : NonEnabledStar;
            }
            // Moves child 2 to the end of the sibling list, so it draws on top of the others.
            insideLevel.transform.GetChild(2).SetAsLastSibling();
            insideLevel.GetComponent<Button>().onClick.AddListener(() => {
                if (ManagerBase<LevelManager>.Instance.IsAvaibleInside(int.Parse(insideLevel.name.Split('_')[1])))
                {
                    // An object named AdmobVNTISObject must be active in the scene for this lookup
                    // to succeed.
                    GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>().hideBanner();
                    LevelManager.CurrentInsideIndex = int.Parse(insideLevel.name.Split('_')[1]);
                    Application.LoadLevel(insideLevel.name);
                }
            });
        }
    }
}
