using UnityEngine;

public class carScript : MonoBehaviour {

	// Speed gained per physics step with gas, and the share of the maneuver spec that becomes
	// sideways speed. The car keeps between the outer lanes of trafficScript's xS.
	float accelerationStep = 0.5f, steeringScale = 0.1f, leftLane = -3.7f, rightLane = 3.74f;
	float topSpeed, maneuver, brake;
	public float currentSpeed;
	public bool isGameOver;
	int overTakenCars;
	public UILabel scoreLabel;
	public GameObject scoreboardScreen, pedalScreen, gameOverScreen;
	// Use this for initialization
	void Start () {
		// The selected car's row: speed, maneuver, brake, price.
		float[,] specs = carSpec.getCarSpecifications();
		int carId = PlayerPrefs.GetInt("selectedCar", 0);
		topSpeed = specs[carId, 0];
		maneuver = specs[carId, 1];
		brake = specs[carId, 2];
		startGame();
	}

	/// <summary>
	/// Also resumes after pauseButton, which stopped time and hid the scoreboard and pedals.
	/// </summary>
	public void startGame()
	{
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		scoreboardScreen.SetActive(true);
		pedalScreen.SetActive(true);
	}

	void FixedUpdate () {
		if (isGameOver)
			return;
		float gas = Input.GetAxis("Vertical");
		if (gas > 0)
			currentSpeed = Mathf.Min(currentSpeed + accelerationStep, topSpeed);
		if (gas < 0)
			currentSpeed = Mathf.Max(currentSpeed - brake, 0f);
		float sideways = Input.GetAxis("Horizontal") * maneuver * steeringScale;
		if ((transform.position.x <= leftLane && sideways < 0) || (transform.position.x >= rightLane && sideways > 0))
			sideways = 0f;
		rigidbody2D.velocity = new Vector2(sideways, currentSpeed);
	}

	public void addOverTakenCar()
	{
		overTakenCars++;
		scoreLabel.text = overTakenCars.ToString();
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "traffic" && !isGameOver)
		{
			isGameOver = true;
			currentSpeed = 0f;
			rigidbody2D.velocity = Vector2.zero;
			pedalScreen.SetActive(false);
			gameOverScreen.SetActive(true);
			Social.ReportScore(overTakenCars, "YOUR_LEADERBOARD_ID", (bool success) => {});
		}
	}
}
