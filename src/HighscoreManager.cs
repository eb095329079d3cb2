/*
 * Builds the score list from data delivered by a static event: it clones a template entry into a
 * grid for each score and requests each user's profile picture. Init resets the scroll view,
 * destroys the existing rows, updates the logged-in and logged-out panels and shows the loading
 * object. It runs on enable, when the app resumes, and at the start of each data delivery. Update
 * compares a cached login flag with GameManager's and swaps the panels when they differ.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighscoreManager : MonoBehaviour {

	public GameObject loggedIn;
	public GameObject loggedOut;
	public bool isLoggedIn;
	
	public UILabel highscoreList;
	public UIScrollView scrollview;
	
	public HighscoreEntry entry;
	public UIGrid grid;
	
	public GameObject loading;
	
	private List<HighscoreEntry> entryList;
	
	public static HighscoreManager _instance = null;
	public static HighscoreManager Instance() { return _instance; }
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	/// <summary>
	/// pauseStatus is false when the app resumes, so the list is reset then.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) 
	{
		if(!pauseStatus){
			Init();
		}
	}
	
	public void Init()
	{
		scrollview.ResetPosition();
		
		if(entryList != null)
		{
			ClearEntry();
		}
		UpdateLogState();
		// A fresh list replaces the old one; destroyed rows are not reused.
		entryList	= new List<HighscoreEntry>();
		
		loading.SetActive(true);
	}
	
	void ClearEntry()
	{
		//Destroy childs, destroys inactive childs too
		for (int i = 0; i < entryList.Count; i++) {Destroy(entryList[i].gameObject);}
		scrollview.ResetPosition();
	}
	
	void OnEnable()
	{
		FacebookSNSAgent.OnScoresDataArrived += new FacebookSNSAgent.OnScoresDataArrived_Delegate(OnScoresDataArrived);
		Init();
	}
	
	void OnDisable()
	{
		FacebookSNSAgent.OnScoresDataArrived -= new FacebookSNSAgent.OnScoresDataArrived_Delegate(OnScoresDataArrived);
	}
	
	public void UpdateLogState()
	{
		if(GameManager.Instance().isLoggedIn)
		{
			loggedIn.SetActive(true);
			loggedOut.SetActive(false);
		}
		else
		{
			loggedIn.SetActive(false);
			loggedOut.SetActive(true);
		}
		
		// Caching the flag lets Update detect a change by comparison.
		isLoggedIn = GameManager.Instance().isLoggedIn;
	}
	
	void Awake()
	{
		_instance = this;	
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(isLoggedIn != GameManager.Instance().isLoggedIn)
		{UpdateLogState();}
	}

	void OnScoresDataArrived(List<FacebookScoreInfo> scores)
	{
		Init();

		if(entryList != null)
		{
			ClearEntry();
		}
		
		entryList	= new List<HighscoreEntry>();
		
		loading.SetActive(false);

		for (int i = 0; i < scores.Count; i++) 
		{
			
			// Each clone of the template is parented to the grid with unit scale and the
			// template's local position, and the grid later lays the clones out.
			HighscoreEntry e = Instantiate(entry) as HighscoreEntry;
			e.gameObject.transform.parent = grid.transform;
			e.gameObject.transform.localScale = Vector3.one;
			e.gameObject.transform.localPosition = entry.transform.localPosition;
			
			// Rows are numbered in the order of the scores list, so index 0 becomes "1.", and each
			// score gets an "m" suffix.
			e.number.text = (i+1).ToString()+".";
			e.name.text = scores[i].userName;
			e.score.text = scores[i].score.ToString()+"m";
			e.gameObject.name = (i+1).ToString();
			e.userID = scores[i].userId;
			
			// The picture arrives later through the event that each row listens to, and is matched
			// on userID.
			FacebookSNS.Instance().GetUserProfilePicture(scores[i].userId);
			
			e.gameObject.SetActive(true);
			
			entryList.Add(e);
		}
		
		// The template is hidden after cloning so it does not appear as an extra row; each clone
		// was activated on its own above.
		entry.gameObject.SetActive(false);

		// repositionNow asks the grid to lay out its new children.
		grid.repositionNow = true;
		scrollview.ResetPosition();
	}
}
