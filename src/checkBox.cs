/*
 * Binds a UIToggle to the PlayerPrefs int named by settingsName, storing 1 for on and 0 for off.
 * Start loads the saved value, using isChecked as the default, and every change writes it back.
 * The "music" setting also starts or stops the audio on mainGameObject.
 */
using UnityEngine;

public class checkBox : MonoBehaviour {
    public string settingsName;
    public int isChecked;   // 0 -> false // 1 -> true
    int status;         
    UIToggle checkbox;

    void Start () {
        // "leftHand" defaults to on whatever isChecked is set to in the Inspector.
        if (settingsName == "leftHand")
        {
            isChecked = 1;
        }
        status = PlayerPrefs.GetInt(settingsName, isChecked);
        checkbox = gameObject.GetComponent<UIToggle>();
        if (status == 1)
        {
            checkbox.value = true;
        }
        else
        {
            checkbox.value = false;
        }
        EventDelegate.Add(checkbox.onChange, onCheckboxClicked);
    }

    void onCheckboxClicked(){
        if (checkbox.value)
        {
            PlayerPrefs.SetInt(settingsName, 1);
        }
        else
        {
            PlayerPrefs.SetInt(settingsName, 0);
        }

        if (settingsName == "music") {
            
            if (checkbox.value)
            {
                GameObject.Find ("mainGameObject").audio.Play ();
            }
            else
            {
                GameObject.Find ("mainGameObject").audio.Stop ();
            }
        }
    }
}
