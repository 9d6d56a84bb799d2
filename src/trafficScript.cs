/*
 * Pools traffic cars and spawns them ahead of the camera. Start loads three sprite sets and
 * creates two cars per sprite, all inactive, in the passive dictionary. Each time the camera has
 * moved more than 20 units from the last spawn point, Update restarts a few passive cars in random
 * lanes ahead of the camera and moves them to the active dictionary. Cars return themselves
 * through addToPassive.
 */
using UnityEngine;
using System.Collections.Generic;

public class trafficScript : MonoBehaviour {
	Sprite[][] trafficSprites;


	/// <summary>
	/// Lane x positions, indexed by a car's lane number from 0 to 3.
	/// </summary>
	float[] xS;
	GameObject[] allCars;
	private Vector3 lastPoint;
	bool trafficStarted;
	public Transform mainCar;
	public bool firstStart;
	public bool isMultiWay, isUK;
	Dictionary<string, GameObject> activeGameObjects;
	Dictionary<string, GameObject> passiveGameObjects;
	carScript cScript;
	// Use this for initialization
	void Start () {
		activeGameObjects = new Dictionary<string, GameObject>();
		passiveGameObjects = new Dictionary<string, GameObject>();

		trafficSprites = new Sprite[][]
		{
			Resources.LoadAll<Sprite> ("traffic/traffic1"),
			Resources.LoadAll<Sprite> ("traffic/traffic2"),
			Resources.LoadAll<Sprite> ("traffic/traffic3")

		};
		xS = new float[]{-3.7f, -1.18f, 1.22f, 3.74f};
		allCars = new GameObject[(trafficSprites[0].Length+trafficSprites[1].Length+trafficSprites[2].Length)*2];
		mainCar = transform;
		cScript = mainCar.GetComponent<carScript>();
		generateCars();
		// A spawn point 100 units below the car lets the first distance check pass while the
		// camera is near the car.
		lastPoint = mainCar.position-new Vector3(0f, 100f,0f);
		trafficStarted = true;
		firstStart = true;
		if (PlayerPrefs.GetInt("selectedRacing",0)==1)
		{
			isMultiWay = true;
		}
		if (PlayerPrefs.GetInt("leftHand",1)==1)
		{
			isUK = true;
		}
	}
	
	/// <summary>
	/// Keys are car names. Add throws if the name is already present, so each car must sit in
	/// exactly one dictionary.
	/// </summary>
	public void addToActive(string name, GameObject car)
	{
		passiveGameObjects.Remove(name);
		activeGameObjects.Add(name, car);
	}
	public void addToPassive(string name, GameObject car)
	{
		activeGameObjects.Remove(name);
		passiveGameObjects.Add(name, car);
	}
	public void generateTraffic()
	{
		trafficStarted = true;

	}
	public void generateCars()
	{
		int cnt=0;
		for (int j=0; j<trafficSprites.Length; j++)
		{
			// Two cars per sprite, since i modulo the set size visits each sprite twice. cnt is
			// incremented before naming, so the keys run traffic_1, traffic_2 and so on.
			for (int i=0; i<trafficSprites[j].Length*2; i++)
			{
				GameObject car = Instantiate(Resources.Load ("Prefabs/traffic/traffic")) as GameObject;
				SpriteRenderer sp= car.GetComponent<SpriteRenderer>();
				sp.sprite = trafficSprites[j][i%trafficSprites[j].Length];
				sp.sortingOrder = 3;
				sp.sortingLayerName = "cars";
				car.AddComponent<BoxCollider2D>();
				car.SetActive(false);
				allCars[cnt++] = car;
				car.transform.position = new Vector2(Random.Range (0,-1000), Random.Range (0,-1000));
				car.name = "traffic_"+cnt.ToString();
				passiveGameObjects.Add(car.name, car);
			}
		}
	}
	void putRandomCar()
	{
	}
	// Update is called once per frame
	void Update () {
		if (trafficStarted)
		{
			float distance = Vector3.Distance(Camera.main.transform.position, lastPoint);
			if (distance > 20)
			{
				lastPoint = Camera.main.transform.position;
				// Spawns only while fewer than 15 cars are active. The integer Random.Range
				// excludes 3, so a spawn adds one or two cars, one in two-way racing, and ten on
				// the first wave.
				if (activeGameObjects.Count < 15)
				{
					int carsToMake = Random.Range (1,3);
					if (isMultiWay)
						carsToMake = 1;
					if (firstStart)
						carsToMake = 10;

					for (int i=0; i<carsToMake; i++)
					{
						int pos = Random.Range (0,xS.Length);
						float y = Camera.main.transform.position.y+35f;
						if (firstStart)
						{
							// First-wave cars are spread 20, 30, 40 and more units above the
							// camera so they do not overlap.
							y = Camera.main.transform.position.y+(20f+i*10);
						}
						Vector2 v = new Vector2(xS[pos],y);

						string carKey = getRandomCarKey();
						if (passiveGameObjects[carKey])
						{
							GameObject car = passiveGameObjects[carKey];
							float carSpeed = mainCar.rigidbody2D.velocity.y-10;
							if (!cScript.isGameOver)
							{
								carSpeed = 20;
							}
							car.GetComponent<tCarScript>().pos = pos;
							// The speed passed is 10 + 3i, which restartCar raises to at least 40
							// outside the first wave.
							car.GetComponent<tCarScript>().restartCar(10+i*3, firstStart,isMultiWay, isUK,pos);
							car.transform.position = v;
							addToActive (car.name, car);
						}
					}
				}
				// Cleared after the first spawn point, so later spawns use the normal counts and
				// spacing.
				firstStart = false;
			}
		}
	}

	string getRandomCarKey()
	{
		var keyList = new List<string>(passiveGameObjects.Keys);
		// The integer Random.Range excludes its upper bound, so any passive key can be picked.
		return keyList[Random.Range( 0, passiveGameObjects.Count)];
	}
}
