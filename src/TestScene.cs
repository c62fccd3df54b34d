/*
 * Clicking this object's collider loads the TestGame scene.
 */
using UnityEngine;

public class TestScene : MonoBehaviour
{
    void OnMouseDown()
    {
        Application.LoadLevel("TestGame");
    }
    void Start()
    {

    }

    void Update()
    {

    }
}
