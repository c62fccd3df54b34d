/*
 * Shows the current enemy count from PlayerData in the text object named EnemiesNumber, with a
 * label, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestInformationLeve : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("EnemiesNumber").GetComponent<Text>().text = " " + PlayerData.EnemysNumber;
    }
    void Update()
    {
        GameObject.Find("EnemiesNumber").GetComponent<Text>().text = "Enemies Number: " + PlayerData.EnemysNumber;
    }
}
