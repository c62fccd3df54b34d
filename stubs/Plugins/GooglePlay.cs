// Stand-in for Google Play Games sign-in, achievements and leaderboards (not the plugin's code):
// the service is not rebuilt; these keep what the game sends and answer from that.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Signs in at once and reports success; the state lives on the kept singleton object.
/// </summary>
public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {

	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	private GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState State {
		get {
			return Instance.state;
		}
	}

	public void Connect() {
		state = GPConnectionState.STATE_CONNECTED;
		if(ActionConnectionResultReceived != null) {
			ActionConnectionResultReceived(new GooglePlayConnectionResult(true));
		}
	}

	public void Disconnect() {
		state = GPConnectionState.STATE_DISCONNECTED;
	}
}

public class GooglePlayConnectionResult {

	public GooglePlayConnectionResult(bool isSuccess) {
		IsSuccess = isSuccess;
	}

	public bool IsSuccess { get; private set; }
}

public class GooglePlusAPI : SA_Singleton<GooglePlusAPI> {

	public void ClearDefaultAccount() {
		Debug.Log("Google Play: default account cleared");
	}
}

/// <summary>
/// Keeps the unlocked achievement ids and the best score of each leaderboard; the UI calls only
/// log what they would show.
/// </summary>
public class GooglePlayManager : SA_Singleton<GooglePlayManager> {

	public static Action<GooglePlayResult> ActionLeaderboardsLoaded;

	internal readonly HashSet<string> unlockedAchievements = new HashSet<string>();
	private readonly Dictionary<string, GPLeaderBoard> leaderBoards = new Dictionary<string, GPLeaderBoard>();

	public void UnlockAchievementById(string achievementId) {
		unlockedAchievements.Add(achievementId);
	}

	public void SubmitScoreById(string leaderboardId, long score) {
		GPLeaderBoard board = GetLeaderBoard(leaderboardId);
		if(board == null) {
			leaderBoards[leaderboardId] = new GPLeaderBoard(score);
		} else if(score > board.score) {
			board.score = score;
		}
	}

	/// <summary>
	/// A board with no submitted score is unknown, so it gives null.
	/// </summary>
	public GPLeaderBoard GetLeaderBoard(string leaderboardId) {
		GPLeaderBoard board;
		leaderBoards.TryGetValue(leaderboardId, out board);
		return board;
	}

	public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection, int maxResults) {
		GooglePlayResult result;
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			result = new GooglePlayResult(true, string.Empty);
		} else {
			result = new GooglePlayResult(false, "Not signed in to Google Play");
		}
		if(ActionLeaderboardsLoaded != null) {
			ActionLeaderboardsLoaded(result);
		}
	}

	public void ShowAchievementsUI() {
		Debug.Log("Google Play: achievements");
	}

	public void ShowLeaderBoardById(string leaderboardId) {
		Debug.Log("Google Play: leaderboard " + leaderboardId);
	}

	public void LoadAchievements() {
		Debug.Log("Google Play: " + unlockedAchievements.Count + " achievements unlocked");
	}
}

public class GooglePlayResult {

	public GooglePlayResult(bool isSucceeded, string message) {
		IsSucceeded = isSucceeded;
		Message = message;
	}

	public bool IsSucceeded { get; private set; }
	public string Message { get; private set; }
}

public class GPLeaderBoard {

	internal long score;

	public GPLeaderBoard(long score) {
		this.score = score;
	}

	/// <summary>
	/// The stand-in keeps one score per board, whatever the span and collection.
	/// </summary>
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection) {
		return new GPScore(score);
	}
}

public class GPScore {

	public GPScore(long score) {
		LongScore = score;
	}

	public long LongScore { get; private set; }
}
