/*
 * A level-select button that unlocks itself when its LevelNumber is at or below the saved level
 * number. It also parks the marker object on the current level and restores the saved vertical
 * scroll of its grandparent. A click records the level and scroll, plays a sound, and loads scene
 * 3 only when unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelections : MonoBehaviour {
	
	public AudioClip buttonsound;

	public static int LevelnumberValue;
	public int LevelNumber;

	public static int selectlevelNumer;
	public bool IsEqual;

	public GameObject DemyPlyaer;
	[SerializeField]
	int Mynumber;

	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder=1;
		// A saved position of 0 counts as nothing saved, so the grandparent keeps its scene
		// position.
		if(PlayerPreManager.GetLevelPos()==0)
		{
		}
		else
		{	transform.parent.parent.position = new Vector3(transform.parent.parent.transform.position.x,PlayerPreManager.GetLevelPos(),0);
			
		}
		
		LevelnumberValue = PlayerPreManager.GetLevelNumber();
		
		
		// For example, with a saved value of 4, buttons 1 to 4 show child 0, hide child 1 and
		// become selectable.
		if(LevelNumber<=LevelnumberValue)
		{transform.GetChild(0).gameObject.SetActive(true);
			transform.GetChild(1).gameObject.SetActive(false);
			IsEqual = true;
		}
	
	if(LevelNumber==LevelnumberValue )
		{
		Vector2 DemyPlayerPos = new Vector2(0.5f,0.8f);
			// The marker sits 0.5 right and 0.8 up from the button and is parented to it so it
			// scrolls along.
			DemyPlyaer.transform.position = new Vector2(transform.position.x+DemyPlayerPos.x,transform.position.y + DemyPlayerPos.y);
			DemyPlyaer.transform.SetParent(transform);
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene(1);
		}
		
	}
	
	public void LevelSelectionFun()
	{selectlevelNumer=LevelNumber;
		PlayerPreManager.SetLevelPosition(transform.parent.parent.position.y);
		AudioSource.PlayClipAtPoint(buttonsound ,transform.position);
		if(IsEqual)
		{
			SceneManager.LoadScene(3);
			IsEqual=false;
		}
	}
}
