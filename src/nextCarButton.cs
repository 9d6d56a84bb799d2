/*
 * Arrow button on the car-selection panel that steps the saved "selectedCar" index forward or
 * back, depending on is_next. changeCar first slides the current car out (cur to next) and stores
 * the new index. It then slides the new car in (prev to cur) and refreshes the spec bars and lock
 * screen. sendCar must run before getCar, because getCar reads the index that sendCar writes.
 */
using UnityEngine;

public class nextCarButton : MonoBehaviour {
    public bool is_next;
    public GameObject[] cars;
    private bool is_first_car_ready;
    private int selectedCarId;
    private Vector3 prev, cur, next;
    public GameObject nextButton, prevButton, lockScreen, nextScreenButton;

    public float[][] carSpecifications;

    void OnClick () {
        changeCar();
	}

    void Start()
    {
        selectedCarId = PlayerPrefs.GetInt("selectedCar", 0);
        prev = new Vector3(-1.15f, -2.1f, 0.0f);
        cur = new Vector3(-0.3f, -0.2f, 0.0f);
        next = new Vector3(0.75f, 1.9f, 0.0f);
    }

    void OnEnabled () {
    
    }

    public void changeCar(){
        sendCar();
        getCar();
        changeSpecs(lockScreen);
    }

    void getCar()
    {
        selectedCarId = PlayerPrefs.GetInt("selectedCar", 0);
        GameObject car = cars[selectedCarId];
        car.SetActive(true);
        car.GetComponent<TweenPosition>().enabled = true;
        // Reset the timer:
        car.GetComponent<TweenPosition>().ResetToBeginning();
        // Restart Moving:
        car.GetComponent<TweenPosition>().enabled = true;
        TweenPosition target = car.GetComponent<TweenPosition>();
        target.from = prev;
        target.to = cur;
        target.Play();

        // Car 0, or any car whose "car" + id flag is 1, enables the button to the next screen;
        // locked cars disable it.
        if(PlayerPrefs.GetInt("car"+selectedCarId.ToString(), 0) == 1 || selectedCarId == 0){
            nextScreenButton.SetActive(true);
        }else{
            nextScreenButton.SetActive(false);
        }
    }

    void sendCar()
    {
        selectedCarId = PlayerPrefs.GetInt("selectedCar", 0);
        GameObject car = cars[selectedCarId];
        car.SetActive(true);
        car.GetComponent<TweenPosition>().enabled = true;
        // Reset the timer:
        car.GetComponent<TweenPosition>().ResetToBeginning();
        // Restart Moving:
        car.GetComponent<TweenPosition>().enabled = true;
        TweenPosition target = car.GetComponent<TweenPosition>();
        target.from = cur;
        target.to = next;
        target.Play();
        // Example with six cars: stepping forward from index 4 gives 5, which equals
        // cars.Length-1, so the next arrow hides. Stepping back from index 1 gives 0, which hides
        // the previous arrow. newCarId is computed without a range check, so staying in bounds
        // relies on these arrows being hidden at the ends.
        int newCarId = 0;
        if (is_next)
        {
            newCarId = selectedCarId + 1;
            prevButton.SetActive(true);
            if (newCarId == cars.Length-1) { nextButton.SetActive(false); prevButton.SetActive(true); }
        }
        else
        {
            newCarId = selectedCarId - 1;
            nextButton.SetActive(true);
            if(newCarId == 0){nextButton.SetActive(true);prevButton.SetActive(false);}
        }
        PlayerPrefs.SetInt("selectedCar", newCarId);
    }

    /// <summary>
    /// Also called from carChangeScript. Each bar is scaled against a fixed maximum: speed/200,
    /// maneuver/100 and brake/5. Example: car 3 gives 150/200 = 0.75, 70/100 = 0.7 and 2.2/5 =
    /// 0.44. It ends by updating the lock screen through carSpec.setCarStatus.
    /// </summary>
    public static void changeSpecs(GameObject lockScreen)
    {
        int selectedCarId = PlayerPrefs.GetInt("selectedCar", 0);
        float[,] specs = carSpec.getCarSpecifications();
        // speedBar
        GameObject speedPanel=GameObject.Find("speedBar");
        UISlider speedSlider = speedPanel.GetComponent<UISlider>();
        speedSlider.enabled = true;
        speedSlider.value = specs[selectedCarId, 0]/200;

        GameObject manPanel = GameObject.Find("maneuverBar");
        UISlider manSlider = manPanel.GetComponent<UISlider>();
        manSlider.enabled = true;
        manSlider.value = specs[selectedCarId, 1] / 100;

        GameObject brakePanel = GameObject.Find("brakeBar");
        UISlider brakeSlider = brakePanel.GetComponent<UISlider>();
        brakeSlider.enabled = true;
        brakeSlider.value = specs[selectedCarId, 2] / 5;
        carSpec.setCarStatus(lockScreen, selectedCarId);

    }

	
	void Update () {
	
	}
}
