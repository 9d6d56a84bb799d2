/*
 * Shows and hides two separate popups: a yes/no question panel (alertScene) and a message panel
 * (alertDialogScene). Callers set the text through the show calls and wire the button handlers
 * themselves.
 */
using UnityEngine;

public class alertDialog : MonoBehaviour {
    public GameObject alertScene;
    public GameObject alertDialogScene;
    public UIButton okButton;
    public UIButton yesButton;
    public UIButton noButton;
    public UILabel question;
    public UILabel message;

    void Start () {
    
    }

    void Update () {
    
    }

    public void showDialog(string questionText){
        question.text = questionText;
        alertScene.SetActive(true);
    }

    public void closeDialog(){
        alertScene.SetActive(false);
    }

    public void showMessage(string messageText)
    {
        message.text = messageText;
        alertDialogScene.SetActive(true);
    }

    public void closeMessage()
    {
        alertDialogScene.SetActive(false);
    }

}
