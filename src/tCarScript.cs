/*
 * Drives one pooled traffic car. On each physics step it looks ahead for a car in front, adapts
 * its speed, sets its upward velocity, and counts being overtaken by the player. It hands itself
 * back to trafficScript's passive pool once it is 50 units behind the player or 300 above the
 * camera. trafficScript reuses it through restartCar.
 */
using UnityEngine;

public class tCarScript : MonoBehaviour {

	float minSpeed = 40,  idleSpeed =10, maxSpeed = 60;
	public float currentSpeed;
	public bool spotted;
	float carDistance;
	public int pos;
	// Use this for initialization
	void Start () {
		spotted = false;
		 // Half the sprite height, used to start the look-ahead ray beyond the car's front and to
		 // size gaps to other cars.
		 carDistance = gameObject.GetComponent<SpriteRenderer>().bounds.extents.y;
		mainCar = GameObject.FindWithTag("mainCar");
		carSc = mainCar.GetComponent<carScript>();
		gameObject.SetActive(true);
	}

	GameObject mainCar;
	bool paused;

	public void restartCar(float speed, bool firstStart, bool isMultiWay, bool isUK, int carPosition)
	{
		gameObject.SetActive(true);
		pos = carPosition;
		spotted = false;
		float speedTemp = speed; 
		// Speeds below 40 are raised to 40, then a speed up to 60 is drawn, so 30 gives 40–60. On
		// the first wave the given speed is used unchanged.
		if (speed < minSpeed)
			speedTemp = minSpeed;
		startSpeed = Random.Range(speedTemp, maxSpeed);
		if (firstStart)
			startSpeed = speed;
		currentSpeed = startSpeed;
		transform.rotation = Quaternion.Euler(new Vector3(0f,0f,0f));
		isOtherWay = false;
		// The oncoming lanes are 2 and 3 when isUK is set, and 0 and 1 otherwise. Only when
		// isMultiWay is set does the car turn 180° and drive at minus a tenth of its speed, so 50
		// becomes -5.
		if ((pos > 1 && isUK)||(pos<2 && !isUK))
		{
			if (isMultiWay)
			{
				currentSpeed = -1f*currentSpeed/10f;
				transform.rotation = Quaternion.Euler(new Vector3(0f,0f,180f));
				isOtherWay = true;
			}
		}
		overTook = false;
		status = true;
	}
	float startSpeed;
	carScript carSc;
	bool overTook;
	bool isOtherWay;
	bool status;
	void FixedUpdate () {

		if (!paused)
		{
			rayCasting ();
			transform.rigidbody2D.velocity = new Vector2(0f,currentSpeed);

			checkPosition();
			
		}
		checkForDistance();
		

	}

	void checkForDistance()
	{
		if (gameObject.activeSelf)
		{
			float spaceLeft = transform.position.y - Camera.main.transform.position.y;
			if (spaceLeft > 300f)
			{
				gameObject.SetActive(false);
				mainCar.GetComponent<trafficScript>().addToPassive(gameObject.name, gameObject);
			}
		}
	}

	void rayCasting()
	{
		Debug.DrawLine(new Vector2(transform.position.x,transform.position.y+carDistance*2.5f),new Vector2(transform.position.x,transform.position.y+10), Color.red);
		// Starting 2.5 half-heights above the centre keeps the ray clear of this car's own
		// collider. Only the trafficCars layer is tested.
		RaycastHit2D hit = Physics2D.Linecast(new Vector2(transform.position.x,transform.position.y+carDistance*2.5f),new Vector2(transform.position.x,transform.position.y+10), 1<<LayerMask.NameToLayer("trafficCars"));
		if(hit)
		{
			spotted = true;
			if (hit.collider.gameObject.tag == "traffic")
			{
				currentSpeed = getNewSpeed (gameObject, hit.collider.gameObject);
			}
			if (hit.collider.gameObject.tag == "mainCar")
			{
				currentSpeed = hit.collider.gameObject.GetComponent<carScript >().currentSpeed - 5 ;
			}
			
		}
	
	}
	float getNewSpeed(GameObject car, GameObject frontCar)
	{
		float frontSpeed = frontCar.GetComponent<tCarScript>().currentSpeed;
		Vector3 frontCarPos = frontCar.transform.position;
		Vector3 carPos = transform.position;
		// The gap runs from this car's front to the front car's rear, using this car's half-height
		// for both. With half-height 1, this car at 0, the front car at 8 and a front speed of 40,
		// the gap is 4.5 and the new speed 48.75. A gap of 1 matches the front speed, and a faster
		// front car leaves the current speed unchanged.
		float distanceLeft = frontCarPos.y - carDistance*1.5f - (carPos.y + carDistance*2f)  ;
		float newSpeed = frontSpeed +2.5f*(distanceLeft-1);
	
		if (frontSpeed > currentSpeed)
			newSpeed = currentSpeed;
		return newSpeed;
	}
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "traffic")
		{
			coll.gameObject.GetComponent<tCarScript>().overTook = true;
			// The hit car drops 5000 units with overTook set, so it is never counted as overtaken,
			// and its own checkPosition then pools it.
			coll.gameObject.transform.position = new Vector2(0f, coll.gameObject.transform.position.y-5000);
		}
	}
	void checkPosition()
	{
		
		if (mainCar.transform.position.y  > this.transform.position.y && !overTook && !isOtherWay)
		{
			overTook = true;
			carSc.addOverTakenCar();
		}
		if(mainCar.transform.position.y - this.transform.position.y > 50)
		{
			this.gameObject.SetActive(false);
			mainCar.GetComponent<trafficScript>().addToPassive( gameObject.name,gameObject );

		}
	}

}
