/*
 * Opens a store page URL through the platform when AdsClick is called from the UI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class adsclick : MonoBehaviour {
    public void AdsClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.classiccargame");
    }

}
