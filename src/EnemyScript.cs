/*
 * Holds a shared static position and a PlayerPrefs field; Start and Update do nothing.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public static Vector3 pos;

    public PlayerPrefs enemy;

    private void Start()
    {
    }

    private void Update()
    {

    }
}
