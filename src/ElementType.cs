/*
 * Kinds of game element (skill, tower or unit), with None as 0.
 */
using UnityEngine;

public enum ElementType  {
	None				= 0,
	Skill				= 1,
	Tower				= 2,
	Unit				= 3,

}
