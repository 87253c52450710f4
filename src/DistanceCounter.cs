/*
 * Shows the shared drive distance as six digits and batteries collected as three, one TextMesh
 * child per digit. Children 0 to 5 hold distance from the ones place up, and children 6 to 8 hold
 * batteries. It is refreshed every frame and placed at the top-left of the AdditionalCamera view
 * at Start.
 */
using UnityEngine;

public class DistanceCounter : MonoBehaviour {

	private int d1, d2, d3, d4, d5, d6, b1, b2, b3;

	public void Start(){
		Camera cam = GameObject.Find ("AdditionalCamera").GetComponent<Camera> ();
		transform.position = new Vector3(cam.ViewportToWorldPoint(new Vector3(-0.001f,1,0)).x, cam.ViewportToWorldPoint(new Vector3(0,1.001f,0)).y, transform.position.z);
	}

	void CounterTextParse(){						//wyswietlanie liczb na odpowiednich paskach

		// Each digit is taken by division and remainder: distance 1204 gives d1 4, d2 0, d3 2, d4
		// 1, d5 0, d6 0.
		d1 = GlobalVariables.driveDistance % 10;
		d2 = (GlobalVariables.driveDistance/10) % 10;
		d3 = (GlobalVariables.driveDistance/100) % 10;
		d4 = (GlobalVariables.driveDistance/1000) % 10; 
		d5= (GlobalVariables.driveDistance/10000) % 10;
		// d6 takes no remainder, so it holds everything above the fifth digit. Past 999999 the
		// check below replaces it.
		d6 = (GlobalVariables.driveDistance/100000); 

		// Batteries are split the same way: 1234 gives b1 4, b2 3, b3 2 before the cap below
		// replaces them.
		b1 = (GlobalVariables.batteriesCollected) % 10;
		b2 = (GlobalVariables.batteriesCollected/10) % 10;
		b3 = (GlobalVariables.batteriesCollected/100) % 10;



		// A digit turns white the first time it is nonzero and is never set back here. At distance
		// 10 the tens place turns white and stays white when it later returns to 0.
		if (d1 != 0 ) 
		    {
				transform.GetChild (0).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}

		if (d2 != 0) 
		    {
				transform.GetChild (1).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}
		
		if (d3 != 0) 
		    {
				transform.GetChild (2).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}
		
		if (d4 != 0) 
		    {
				transform.GetChild (3).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}

		
		if (d5 != 0) 
		    {
				transform.GetChild (4).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}

		if (d6 != 0) 
		    {
				transform.GetChild (5).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}
		
		
		if (b1 != 0) 
			{
				transform.GetChild (6).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}
		
		if (b2 != 0) 
			{
				transform.GetChild (7).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}

		if (b3 != 0) 
			{
				transform.GetChild (8).transform.gameObject.transform.GetComponent<TextMesh> ().color = Color.white;
			}

		
		transform.GetChild (0).transform.gameObject.transform.GetComponent<TextMesh> ().text = ((d1). ToString());
		transform.GetChild (1).transform.gameObject.transform.GetComponent<TextMesh> ().text = (d2). ToString();
		transform.GetChild (2).transform.gameObject.transform.GetComponent<TextMesh> ().text = (d3). ToString();
		transform.GetChild (3).transform.gameObject.transform.GetComponent<TextMesh> ().text = (d4). ToString();
		transform.GetChild (4).transform.gameObject.transform.GetComponent<TextMesh> ().text = (d5). ToString();
		transform.GetChild (5).transform.gameObject.transform.GetComponent<TextMesh> ().text = (d6). ToString();

		transform.GetChild (6).transform.gameObject.transform.GetComponent<TextMesh> ().text = (b1). ToString();
		transform.GetChild (7).transform.gameObject.transform.GetComponent<TextMesh> ().text = (b2). ToString();
		transform.GetChild (8).transform.gameObject.transform.GetComponent<TextMesh> ().text = (b3). ToString();

		// Values beyond three battery digits or six distance digits show as all nines: 1000
		// batteries reads 999.
		if (GlobalVariables.batteriesCollected > 999) 
		{
			transform.GetChild (6).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (7).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (8).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			
		}

		if (GlobalVariables.driveDistance > 999999) 
		{
			transform.GetChild (0).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (1).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (2).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (3).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (4).transform.GetComponent<TextMesh> ().text = ((9). ToString());
			transform.GetChild (5).transform.GetComponent<TextMesh> ().text = ((9). ToString());

		}
	}

	void Update()
	{
		CounterTextParse ();
	}
}
