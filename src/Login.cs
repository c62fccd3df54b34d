/*
 * Handles Google Play sign-in for the menu. Start requests a connection, and Update re-registers
 * the connection callback every frame, shows or hides the logout button and enables the shop
 * button to match the connection state. Leaderboard actions take a number from 1 to 4 that selects
 * one of four ID constants. ShowLeaderboards opens that board and requests player-centred scores,
 * whose result arrives in OnLeaderBoardsLoaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class Login : MonoBehaviour {

	/// <summary>
	/// The numbers 1 to 4 in OpenUI and LoadScore map to these four IDs in order.
	/// OnLeaderBoardsLoaded reads only the first.
	/// </summary>
	const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID_1";
	const string LEADERBOARD2_ID = "YOUR_LEADERBOARD_ID_2";
	const string LEADERBOARD3_ID = "YOUR_LEADERBOARD_ID_3";
	const string LEADERBOARD4_ID = "YOUR_LEADERBOARD_ID_4";
	
	/// <summary>
	/// Never assigned here, so it holds the enum's default value when passed to
	/// LoadPlayerCenteredScores.
	/// </summary>
	GPCollectionType displayCollection;

	GPBoardTimeSpan displayTime = GPBoardTimeSpan.ALL_TIME;
	private GameObject textLogOut;

	void Start () {
		textLogOut = GameObject.Find ("Text_Logout");
		LogIn ();
	}

	void Update()
	{
		// Removing before adding keeps exactly one subscription even though this runs every frame.
		// Removing a handler that is not attached does nothing.
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			// These objects are found by name each frame; a missing one makes GetComponent throw.
			GameObject logoutButton = GameObject.Find("btn_logout");
			logoutButton.GetComponent<Image>().enabled = true;
			logoutButton.GetComponent<Button>().enabled = true;
			GameObject logoutButtonText = GameObject.Find("Text_logout");
			logoutButtonText.GetComponent<Text>().enabled = true;
			GameObject shopButton = GameObject.Find("btn_shop");
			shopButton.GetComponent<Button>().interactable = true;

		}
		else
		{
			GameObject logoutButton = GameObject.Find("btn_logout");
			logoutButton.GetComponent<Image>().enabled = false;
			logoutButton.GetComponent<Button>().enabled = false;
			GameObject logoutButtonText = GameObject.Find("Text_logout");
			logoutButtonText.GetComponent<Text>().enabled = false;
			GameObject shopButton = GameObject.Find("btn_shop");
			shopButton.GetComponent<Button>().interactable = false;
		}
		

	}
	
	public void LogIn()
	{
		// When already connected, this shows a two-second confirmation and enables the shop.
		// Otherwise Connect starts sign-in, and Update reflects the new state once it changes.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			textLogOut.GetComponent<Text>().text = "Logged Into Google Play Services";
			Invoke("TextNull", 2);
			GameObject shop = GameObject.Find("btn_shop");
			shop.GetComponent<Button>().interactable = true;
		}
		else
			SA_Singleton<GooglePlayConnection>.Instance.Connect();
	}
	





	void ActionConnectionResultReceived(GooglePlayConnectionResult result)
	{
		if (result.IsSuccess)
		{

		}

	}

	public void ShowAchievements()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		loadAchievements();
	}
	
	private void loadAchievements()
	{
		SA_Singleton<GooglePlayManager>.Instance.LoadAchievements();

	}
	
	
	
	
	public void SetScoreToLeaderboards()
	{
		
	}
	
	public void ShowLeaderboards(int number)
	{
		
		// When not connected, nothing opens and no scores are requested.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			OpenUI(number);
			LoadScore(number);
		}
	}
	
	void OnLeaderBoardsLoaded(GooglePlayResult result) {
		

		
		// Unsubscribes first so each LoadScore call produces one callback; LoadScore subscribes
		// again on the next request.
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		
		if(result.IsSucceeded) {
			
			
			// Returns early if the manager does not know the first board after loading, which
			// avoids a null dereference below.
			if(SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEADERBOARD_ID) == null) {
				return;
			}
			
			
			GPLeaderBoard leaderboard =  SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEADERBOARD_ID);
			
			
			
			long resultScore = leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
			
			
		} else {
			
			AndroidMessage.Create("Leader-Boards Loaded error: ", result.Message);
		}
		
	}

	/// <summary>
	/// Disconnects, then clears the stored default Google account.
	/// </summary>
	public void LogOut()
	{
		SA_Singleton<GooglePlayConnection>.Instance.Disconnect();
		SA_Singleton<GooglePlusAPI>.Instance.ClearDefaultAccount();
	}

	private void TextNull()
	{
		textLogOut.GetComponent<Text>().text = string.Empty;
	}

	public void LoadScore(int number)
	{
		// Subscribes before requesting so the result is not missed. Each request passes 100 as the
		// result count.
		GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
		if (number == 1)
		{
			SA_Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores(LEADERBOARD_ID, displayTime, displayCollection, 100);
		}
		if (number == 2)
		{
			SA_Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores(LEADERBOARD2_ID, displayTime, displayCollection, 100);
		}
		if (number == 3)
		{
			SA_Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores(LEADERBOARD3_ID, displayTime, displayCollection, 100);
		}
		if (number == 4)
		{
			SA_Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores(LEADERBOARD4_ID, displayTime, displayCollection, 100);
		}


	}

	public void OpenUI(int number)
	{
		if (number == 1)
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD_ID);
		}
		if (number == 2)
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD2_ID);
		}
		if (number == 3)
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD3_ID);
		}
		if (number == 4)
		{
			SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD4_ID);
		}
	}
}
