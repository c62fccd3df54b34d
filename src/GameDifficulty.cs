/*
 * Serializable difficulty levels in implicit order, from None 0 through Endless 4.
 */
using UnityEngine;

[System.Serializable]
public enum GameDifficulty
{
	None,			
	Easy,			
	Normal,			
	Hard,			
	Endless,		
}
