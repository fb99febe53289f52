/*
 * Keeps one music player across scene loads. It sets its AudioSource volume from the saved
 * MusicVolume, and a second copy destroys itself.
 */
using UnityEngine;

public class MusicObject : MonoBehaviour {
    // Use this for initialization
    void Start() {
        MusicObject_OnMusicValueChanged();
        // Destroy is deferred to the end of the frame, so DontDestroyOnLoad still runs on a copy
        // that is about to go.
        if (FindObjectsOfType<MusicObject>().Length > 1) {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
    public void MusicObject_OnMusicValueChanged() {
        this.GetComponent<AudioSource>().volume = UserInterface.MusicVolume;
    }
}
