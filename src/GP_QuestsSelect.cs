/*
 * Quest filters 1 to 6 are numbered like GP_QuestState, plus two extras at 101 and 102.
 */
using UnityEngine;

public enum GP_QuestsSelect : int {
	SELECT_UPCOMING = 1,
	SELECT_OPEN = 2,
	SELECT_ACCEPTED = 3,
	SELECT_COMPLETED = 4,
	SELECT_EXPIRED = 5,
	SELECT_FAILED = 6,
	SELECT_COMPLETED_UNCLAIMED = 101,
	SELECT_ENDING_SOON = 102
	
}
