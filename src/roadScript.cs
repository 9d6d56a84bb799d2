/*
 * Scrolls an endless background under the player's car. Two road segments leapfrog upward as the
 * car passes them, and each carries a tileset with one tile group per entry of the selected map's
 * tile list. Only one group per tileset is active at a time. A shared count of road moves decides
 * when both tilesets step to the next group. The shared activeTileNo, taken modulo the list
 * length, wraps round the map. Start builds every group, its trees and the road sprites once, so
 * it must set tileBacks, the tile lists, trees and treeRestricts before calling generateTileMap.
 */
using UnityEngine;

public class roadScript : MonoBehaviour {
	public Transform road1, road2;
	public GameObject tileset, tileset2;
	int roadChanged;
	GameObject[] tilesList1, tilesList2;
	int[] tileBacks;
	int activeTileNo;
	/// <summary>
	/// Set when one tileset has switched groups, so that the next road move switches the tileset
	/// being moved and then advances activeTileNo.
	/// </summary>
	bool tempTileChanged;
	/// <summary>
	/// Indexed by tile id minus one; each entry lists the tree sprite indices allowed on that tile,
	/// and {-1} means no trees.
	/// </summary>
	int[][] treeRestricts;
	Sprite[] trees;
	public Transform mainCar;
	int seaId = -1;
	int roadChangedNo;
	// Use this for initialization
	void Start () {
		int[][] roadParts = new int[][]{
			new int[]{1,3,1,7,1,7},
			new int[]{6,8,3,8,6},
			new int[]{2,5,9},
			new int[]{4,4,4,3}
		};
		// selectedMap must be 0 to 3, because it indexes both roadParts and roadNames.
		int mapNo = PlayerPrefs.GetInt("selectedMap",0);
		tileBacks = roadParts[mapNo];
		tilesList1 = new GameObject[tileBacks.Length];
		tilesList2 = new GameObject[tileBacks.Length];
		activeTileNo = 0;
		trees = Resources.LoadAll<Sprite>("Images/sprite/trees");
		roadChangedNo = 10;
		treeRestricts = new int[][]{
			new int[]{2,4,5,11,13,17},
			new int[]{0,1,10,18},
			new int[]{-1},
			new int[]{0,3,6,7,15,16,18},
			new int[]{0,1,8,9,10,18},
			new int[]{1,8,9,10,14},
			new int[]{2,4,5,11,13,17},
			new int[]{1,8,9,10,14},
			new int[]{0,1,8,9},

		};
		generateTileMap();
		generateRoadSprite(mapNo);
	}
	void generateRoadSprite(int mapId)
	{
		string[] roadNames = new string[]{
			"road",
			"highway",
			"desert",
			"winter"
		};
		string roadName = roadNames[mapId];
		GameObject[] roadObjects = GameObject.FindGameObjectsWithTag("roadsprite");
		for (int i=0; i<roadObjects.Length; i++)
		{
			roadObjects[i].GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/roadsprite/"+roadName);
		}
	}
	// Update is called once per frame
	void Update () {
		// On the tile at seaId, the switch threshold drops from 10 to 3, so that tile lasts fewer
		// road moves.
		if (activeTileNo%tileBacks.Length == seaId)
		{
			roadChangedNo = 3;
		}
		else
		{
			roadChangedNo = 10;
		}
		// Once the car is 30 units past road1, road1 jumps ahead by 20*3.06 = 61.2 units and its
		// tileset follows.
		if (mainCar.position.y > road1.position.y+30)
		{
			road1.position = road1.transform.position+ new Vector3(0f,20*3.06f, 0.0f);

			tileset.transform.position = road1.transform.position;

			if (tempTileChanged)
			{

				tilesList1[activeTileNo%tileBacks.Length].SetActive(false);
				tilesList1[(activeTileNo+1)%tileBacks.Length].SetActive(true);
				activeTileNo++;
				tempTileChanged = false;
			}
			// The check runs before the increment, and after a switch the counter ends at 1, so at
			// the default threshold of 10 a switch comes every eleven moves. On map 2 ({2,5,9}),
			// activeTileNo 3 selects index 0 again.
			if (roadChanged > roadChangedNo)
			{
				tilesList1[activeTileNo%tileBacks.Length].SetActive(false);
				tilesList1[(activeTileNo+1)%tileBacks.Length].SetActive(true);
				roadChanged = 0;
				tempTileChanged = true;
			}
			roadChanged++;
		}
		// Repeats the road1 steps for road2, sharing roadChanged, tempTileChanged and
		// activeTileNo, so a switch begun by one tileset is completed by whichever road moves
		// next.
		if (mainCar.position.y > road2.position.y+30)
		{
			
			road2.position = road2.transform.position+ new Vector3(0f,20*3.06f, 0.0f);
			
			tileset2.transform.position = road2.transform.position;
			if (tempTileChanged)
			{

				tilesList2[activeTileNo%tileBacks.Length].SetActive(false);
				tilesList2[(activeTileNo+1)%tileBacks.Length].SetActive(true);
				activeTileNo++;
				tempTileChanged = false;
			}
			if (roadChanged > roadChangedNo)
			{
				tilesList2[activeTileNo%tileBacks.Length].SetActive(false);
				tilesList2[(activeTileNo+1)%tileBacks.Length].SetActive(true);
				roadChanged = 0;
				tempTileChanged = true;
			}
			roadChanged++;
		}
	}
	void generateTileMap()
	{
		int i, j;
		for (i=0; i<tileBacks.Length; i++)
		{
			GameObject temp = new GameObject("tile_"+i);
			temp.transform.parent = tileset.transform;
			temp.SetActive(false);
			tilesList1[i] = temp;
			GameObject temp1 = new GameObject("tile_"+i);
			temp1.transform.parent = tileset2.transform;
			temp1.SetActive(false);
			tilesList2[i] = temp1;
			// Three backgrounds per group, stacked 10.2 units apart at y 0, 10.2 and 20.4.
			for (j=0; j<3; j++)
			{
				if (tileBacks[i] == 3)
				{
					// Keeps the last index holding tile 3. With none, seaId stays -1: no tile is the sea.
					seaId = i;
				}
				GameObject t1 = addTile(tileBacks[i]);
				// Trees are placed while the new tile is still at the origin, so their world
				// positions become offsets that move with the tile.
				addTrees(t1.transform, tileBacks[i]);
				t1.transform.position = new Vector3 (0f,j*10.2f,0.0f);
				t1.transform.parent = temp.transform;
				GameObject t2 = addTile(tileBacks[i]);
				addTrees(t2.transform, tileBacks[i]);
				t2.transform.position = new Vector3 (0f,j*10.2f,0.0f);
				t2.transform.parent = temp1.transform;
			}
		}

		tilesList1[activeTileNo].SetActive(true);
		tilesList2[activeTileNo].SetActive(true);
		tileset2.transform.position = road2.position;
	}
	void addTrees(Transform parentTransform, int treeNo)
	{
		float[,] widths = new float[,]{
			{6.3f, 6.8f},
			{-5.6f,-7.5f}
		};
		float[] heights = new float[]{-5f,4f};

		int left = 0; int right = 0;

		// Six tries alternate sides: odd i goes to an x between -5.6 and -7.5, and even i to an x
		// between 6.3 and 6.8. Each side's counter raises its next tree by 3.2, so a side holds at
		// most three trees, at y -5, -1.8 and 1.4, each with a higher sorting order than the one
		// below it.
		for (int i=0; i<6; i++)
		{
			// treeNo is a tile id from 1 to 9, hence the -1. The integer Random.Range excludes its
			// upper bound, so every list entry can be drawn.
			int treeNumber = treeRestricts[treeNo-1][Random.Range(0, treeRestricts[treeNo-1].Length)];
			if (treeNumber > -1)
			{
				GameObject tree = new GameObject("tree_"+treeNumber.ToString());
				SpriteRenderer treeSprite = tree.AddComponent<SpriteRenderer>();
				treeSprite.sprite = trees[treeNumber];
				int side = i%2;
				float height;
				if (side == 1)
				{
					height = left*3.2f;
					left++;
					treeSprite.sortingOrder=left;
				}
				else
				{
					height = right*3.2f;
					right++;
					treeSprite.sortingOrder = right;
				}
				treeSprite.sortingLayerName = "trees";
				float x = Random.Range (widths[side,0], widths[side,1]);
				tree.transform.position = new Vector3(x, -5+height, 0f);
				tree.transform.parent = parentTransform;

			}
		}
	}
	GameObject addTile(int tileNo)
	{
		GameObject temp = new GameObject("tile"+tileNo.ToString());
		Sprite backSprite = Resources.Load<Sprite>("Images/back/back"+tileNo.ToString());
		SpriteRenderer backGround = temp.AddComponent<SpriteRenderer>();
		backGround.sprite = backSprite;
		backGround.sortingOrder=-2;

		return temp;
	}

}
