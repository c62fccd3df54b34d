using UnityEngine;

/// <summary>
/// Moves a shot along its own axis, so it flies at the angle ArrowRotator gave it. The static
/// modifier comes from the lighter arrows and spears skills (WeaponScript).
/// </summary>
public class MovementScript : MonoBehaviour {

	public static float publicArrowSpeedModyficator = 1;

	public Vector2 speed;
	public Vector2 direction = new Vector2(1, 0);

	void Update () {
		Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
		transform.Translate(movement * (publicArrowSpeedModyficator * Time.deltaTime));
	}
}
