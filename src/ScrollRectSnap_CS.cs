/*
 * Turns a horizontal scroll panel into a snapping weapon carousel. Each category method hides
 * every tempBttn, copies a contiguous slice of them into bttn, sets the category number and the
 * wrap boundary, and then calls SetCurrentWeapon(0). Once a sliced category is active, Update
 * moves any button that passes the boundary to the other end of the row, picks the button nearest
 * the center and, when not dragging, glides the panel to it. It also enlarges that button, updates
 * the dots and sets currentWeapon to index plus category. StartDrag and EndDrag turn the snapping
 * off and on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap_CS : MonoBehaviour {
	
	public GameObject scrollPanel; // Pass in the ScrollPanel (RectTransform) that is a child of your scrollview (The object with the actual scrollrect component) here
	
	/// <summary>
	/// These are the slice bounds in tempBttn. When both are zero (pistol), Update returns at once.
	/// </summary>
	int start,End;
	public float boundry; //Where's the cover point (Change this to the equivalent of your Horizontal Width/2)
	public RectTransform panel; //Referenced to Content
	public Button[] bttn;
	public Button[] tempBttn;
	public RectTransform center; //Reference this to a panel serves as a reference point that matches the bounds of the center where you want your objects to stop at

	
	[Space(10)]
	public Image[] Dots;
	public Sprite[] dotSprites;
	
	public float[] distance;
	public float[] distReposition;
	
	private bool dragging = false;
	/// <summary>
	/// This is the pixel spacing between neighbouring buttons, measured in SetCurrentWeapon and
	/// used by the wrap in Update.
	/// </summary>
	private int bttnDistance; //Will hold the distance between the buttons
	private int minButtonNum;
	
	private int bttnLength;
	
	/// <summary>
	/// While this is true, Update returns early, so it never reads bttn or the distance arrays
	/// during a rebuild.
	/// </summary>
	bool firstTime = true; //Holds the first time flag to initialize the script
	

	void Start () 
	{
	}

	public void showPistol()
	{
		Debug.Log ("Show Pistol");
		transform.root.gameObject.GetComponent<AudioSource> ().Play ();
		// Pistol mode has a single button, so scrolling is turned off and start and End are left
		// at zero.
		scrollPanel.GetComponent<ScrollRect> ().horizontal = false;

		for (int i=0; i < tempBttn.Length; i++) {
			tempBttn[i].gameObject.SetActive(false);
		
		}
		firstTime = true;
		Constants.currentWeaponCategory = 0;
		Constants.currentWeapon = 0;
		start = 0;
		End = 0;
		boundry = 400f;
		bttn = new Button[1];
		tempBttn [0].gameObject.SetActive (true);
		bttn [0] = tempBttn [0];
		Debug.Log (Constants.currentWeapon.ToString ());
		SetCurrentWeapon (0);
		firstTime = false;

	}

	public void ShowSniper()
	{
		Debug.Log ("Show Sniper");
		transform.root.gameObject.GetComponent<AudioSource> ().Play ();
		scrollPanel.GetComponent<ScrollRect> ().horizontal = true;

		for (int i=0; i < tempBttn.Length; i++) {
			tempBttn[i].gameObject.SetActive(false);
			
		}
		boundry = 650f;
		firstTime = true;
		Constants.currentWeaponCategory = 1;
		Constants.currentWeapon = 0;
		minButtonNum =0;
		// tempBttn[1..4] are copied into bttn[0..3]. With category 1, currentWeapon becomes index
		// + 1, which gives 1 to 4.
		start = 1;
		End = 4;
		bttn = new Button[4];
		int j = 0;
		for (int i=start; i <= End; i++) {
			tempBttn [i].gameObject.SetActive (true);
			bttn [j] = tempBttn [i];
			j++;
		}
		
		Debug.Log (Constants.currentWeapon.ToString());
		SetCurrentWeapon (0);
		firstTime = false;

	}

	public void showRifle()
	{
		Debug.Log ("Show Rifle");
		transform.root.gameObject.GetComponent<AudioSource> ().Play ();
		scrollPanel.GetComponent<ScrollRect>().horizontal = true;

		for (int i=0; i < tempBttn.Length; i++) {
			tempBttn[i].gameObject.SetActive(false);
			
		}
		boundry = 650f;
		firstTime = true;
		Constants.currentWeaponCategory = 5;
		Constants.currentWeapon = 0;
		minButtonNum =0;
		// tempBttn[5..9] become five buttons. With category 5, currentWeapon runs from 5 to 9.
		start = 5;
		End = 9;
		bttn = new Button[5];
		int j = 0;
		for (int i=start; i <= End; i++) {
			tempBttn [i].gameObject.SetActive (true);
			bttn [j] = tempBttn [i];
			j++;
		}
		
		Debug.Log (Constants.currentWeapon.ToString());
		SetCurrentWeapon (0);
		firstTime = false;

	}

	/// <summary>
	/// The distance arrays are resized to match the new bttn. The loop steps j from 0 to 1 by
	/// Time.deltaTime, all within this single call. For example, a delta of 0.02 gives about 50
	/// passes, each nudging the panel toward the chosen button and scaling buttons toward 0.75 or 1
	/// by the factor j.
	/// </summary>
	public void SetCurrentWeapon(int tempIndex)
	{



		firstTime = true;
		bttnLength = bttn.Length;
		distance = new float[bttnLength];
		distReposition = new float[bttnLength];
		minButtonNum = tempIndex;
		
		
		for (float i = 1, j = 0; j < i; j += Time.deltaTime) {
			LerpToBttn (-bttn [minButtonNum].GetComponent<RectTransform> ().anchoredPosition.x);
			for (int k = 0; k < bttn.Length; k++) {
				
				if (k != minButtonNum) {
					bttn [k].GetComponent<RectTransform> ().localScale = Vector3.Lerp (bttn [k].GetComponent<RectTransform> ().localScale, new Vector3 (0.75f, 0.75f, 0.75f), j / i);
					bttn [k].GetComponent<Button> ().interactable = false;
					Dots [k].sprite = dotSprites [0];
					transform.root.gameObject.GetComponent <GunSelectionEconomy> ().DisplayCurrentWeapon ();
				} else {
					Constants.currentWeapon = minButtonNum + Constants.currentWeaponCategory;
					bttn [k].GetComponent<RectTransform> ().localScale = Vector3.Lerp (bttn [k].GetComponent<RectTransform> ().localScale, new Vector3 (1f, 1f, 1f), j / i);
					bttn [k].GetComponent<Button> ().interactable = true;
					Dots [k].sprite = dotSprites [1];
				
					transform.root.gameObject.GetComponent <GunSelectionEconomy> ().DisplayCurrentWeapon ();
					
				}

				
			}
			transform.root.gameObject.GetComponent <GunSelectionEconomy> ().DisplayCurrentWeapon ();

			// The spacing is measured only for sliced categories, because pistol mode has no
			// bttn[1].
			if (End !=0 && start!=0) {
				bttnDistance = (int)Mathf.Abs (bttn [1].GetComponent<RectTransform> ().anchoredPosition.x - bttn [0].GetComponent<RectTransform> ().anchoredPosition.x);

			}

			firstTime = false;
			
			
		}
		
	}

	void Update () 
	{


		if (End == 0 && start == 0) {
			return;
			} 
			



		if (firstTime) {
			return;}
		for (int i = 0; i < bttn.Length; i++) 
		{
			// A positive value means the button lies left of center. Past the boundary it jumps by
			// bttnLength*bttnDistance. For example, 4 buttons spaced 300 apart move 1200 to the
			// far end, so the row scrolls endlessly.
			distReposition[i] = center.GetComponent<RectTransform>().position.x - bttn[i].GetComponent<RectTransform>().position.x;
			distance[i] = Mathf.Abs(distReposition[i]);

			if(distReposition[i] > boundry)
			{
				float curX = bttn[i].GetComponent<RectTransform>().anchoredPosition.x;
				float curY = bttn[i].GetComponent<RectTransform>().anchoredPosition.y;
				

				Vector2 newAnchoredPos = new Vector2(curX+(bttnLength*bttnDistance), curY);
				bttn[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
				
			}
			if(distReposition[i] < -boundry)
			{
				float curX = bttn[i].GetComponent<RectTransform>().anchoredPosition.x;
				float curY = bttn[i].GetComponent<RectTransform>().anchoredPosition.y;
				
				Vector2 newAnchoredPos = new Vector2(curX-(bttnLength*bttnDistance), curY);
				bttn[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
			}
		}
		
		float minDistance = Mathf.Min (distance);

		for (int i = 0; i < bttn.Length; i++)
		{

			// On a tie, the later index wins, because the loop keeps overwriting minButtonNum.
			if(minDistance == distance[i])
			{
				minButtonNum = i;
				
			}
		}

		// Snapping and rescaling run only after release. The scale eases by a factor of
		// 7*deltaTime per frame.
		if (!dragging) {
			LerpToBttn(-bttn[minButtonNum].GetComponent<RectTransform>().anchoredPosition.x);
		
			for (int i = 0; i < bttn.Length; i++) 
			{
				if (i!=minButtonNum)
				{
					bttn[i].GetComponent<RectTransform>().localScale = Vector3.Lerp(bttn[i].GetComponent<RectTransform>().localScale, new Vector3(0.75f,0.75f,0.75f), Time.deltaTime * 7f);
					bttn[i].GetComponent<Button>().interactable = false;
					Dots[i].sprite = dotSprites[0];
					transform.root.gameObject.GetComponent <GunSelectionEconomy> ().DisplayCurrentWeapon ();
				} else 
				{
					Constants.currentWeapon = minButtonNum + Constants.currentWeaponCategory;
					bttn[i].GetComponent<RectTransform>().localScale = Vector3.Lerp(bttn[i].GetComponent<RectTransform>().localScale, new Vector3(1f,1f,1f), Time.deltaTime * 7f);
					bttn[i].GetComponent<Button>().interactable = true;
					Dots[i].sprite = dotSprites[1];
				
					transform.root.gameObject.GetComponent <GunSelectionEconomy> ().DisplayCurrentWeapon ();
					
				}
			}
		}
		
	}

	void LerpToBttn(float position)
	{
		// Each call closes a 5*deltaTime share of the remaining gap, which is 10% at a delta of
		// 0.02. The target is the button's negated anchored x, which brings that button to the
		// panel's origin.
		float newX = Mathf.Lerp (panel.anchoredPosition.x, position, Time.deltaTime * 5f);
		Vector2 newPosition = new Vector2 (newX, panel.anchoredPosition.y);
		
		panel.anchoredPosition = newPosition;   
	}
	
	
	
	//Only <<optional >> if you want it to look better after player releases drag, distance based speed is more accurate
	public void StartDrag()
	{
	
		dragging = true;
	}
	
	//You need to call this function when the player STOPS dragging
	public void EndDrag()
	{

		dragging = false;
	}
	
}
