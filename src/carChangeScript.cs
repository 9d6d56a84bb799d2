/*
 * Shows the saved car when the car-selection panel opens. getFirstCar waits half a second, then
 * slides the car at index "selectedCar" from the prev position to the cur position. It then sets
 * the arrow buttons for the ends of the list and refreshes the lock screen and spec bars through
 * carSpec and nextCarButton.
 */
using UnityEngine;
using System.Collections;

public class carChangeScript : MonoBehaviour {
    public GameObject[] cars;
    private bool is_first_car_ready;
    private int selectedCarId;
    private Vector3 prev, cur, next;
    public GameObject nextButton, prevButton, lockScreen, nextScreenButton;
    public int carCount = 6;
   
    void Start () {
        selectedCarId = PlayerPrefs.GetInt("selectedCar", 0);
        prev = new Vector3(-1.15f, -2.1f, 0.0f);
        cur = new Vector3(-0.3f, -0.2f, 0.0f);
        next = new Vector3(0.75f, 1.9f, 0.0f);
    }

    void OnEnabled () {
    
    }

    public void getFirstCar(){
        StartCoroutine(getDelayCar());       
    }

    IEnumerator getDelayCar(){
        yield return new WaitForSeconds(0.5f);
        getCar ();
        nextButton.SetActive(true);
        prevButton.SetActive(true);
        // With carCount 6, index 0 hides the previous arrow and index 5 hides the next arrow; cars
        // in the middle keep both arrows.
        if (selectedCarId == 0) {
            prevButton.SetActive(false);
        }
        if (selectedCarId == (carCount-1)) {
            nextButton.SetActive(false);
        }
        carSpec.setCarStatus(lockScreen, selectedCarId);
        nextCarButton.changeSpecs(lockScreen);
    }

    void getCar()
    {
		selectedCarId = PlayerPrefs.GetInt ("selectedCar", 0);
        GameObject car = cars[selectedCarId];
        car.SetActive(true);
        car.GetComponent<TweenPosition>().enabled = true;
        // Reset the timer:
        car.GetComponent<TweenPosition>().ResetToBeginning();
        // Restart Moving:
        car.GetComponent<TweenPosition>().enabled = true;
        TweenPosition target = car.GetComponent<TweenPosition>();
        target.from = prev;
        target.duration = 0.4f;
        target.to = cur;
        target.Play();

        // Car 0 counts as owned. Any other car whose "car" + id flag is 0 or unset hides the
        // button to the next screen.
        if(selectedCarId>0 && PlayerPrefs.GetInt("car"+selectedCarId, 0) == 0){
            nextScreenButton.SetActive(false);
        }
    }

    void sendCar()
    {
    }

    void Update () {
    
    }
}
