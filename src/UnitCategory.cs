using UnityEngine;

/// <summary>
/// The kind of shots a unit fires: arrows, spears or the monster's acid.
/// </summary>
public enum UnitCategory  {
	Archer,
	Spearman,
	Monster
}
