/*
 * Shows a plane's shop buttons: no button for the selected plane, a select button for plane 0 or a
 * bought plane, and a buy button otherwise. It checks every frame but only redraws when
 * GameManager's planeType changes.
 */
using UnityEngine;

public class PlaneButtonSwitch : MonoBehaviour {

	public GameObject select;
	public GameObject buy;
	
	public int planeNumber;
	/// <summary>
	/// Starting at -1 makes the first CheckPlane call run for any planeType other than -1.
	/// </summary>
	private int planeSelect = -1;
	
	// Use this for initialization
	void Start () 
	{
		CheckPlane();
	}
	
	// Update is called once per frame
	void Update () 
	{
		CheckPlane();
	}
	
	void CheckPlane()
	{		
		// Only a change of planeType triggers a redraw, so buying plane 1 while plane 0 stays
		// selected leaves the buy button shown until the selection changes. A planeNumber above 2
		// matches no branch and leaves both buttons as they were.
		if(planeSelect != GameManager.Instance().planeType )
		{
			planeSelect = GameManager.Instance().planeType;
		
			if(GameManager.Instance().planeType == planeNumber)	
			{
				select.SetActive(false);
				buy.SetActive(false);
			}
			else if( planeNumber == 0)
			{
				select.SetActive(true);
				buy.SetActive(false);
			}
			else if( planeNumber == 1 && GameManager.Instance().plane2bought )
			{
				buy.SetActive(false);
				select.SetActive(true);
			}
			else if( planeNumber == 2 && GameManager.Instance().plane3bought )
			{
				buy.SetActive(false);
				select.SetActive(true);
			}
			else if( planeNumber == 1 && !GameManager.Instance().plane2bought )
			{
				buy.SetActive(true);
				select.SetActive(false);
			}
			else if( planeNumber == 2 && !GameManager.Instance().plane3bought )
			{
				buy.SetActive(true);
				select.SetActive(false);
			}
		}		
	}
}
