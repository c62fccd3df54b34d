/*
 * Empty component: Start and Update exist but do nothing.
 */
using UnityEngine;

public class PlayerPassiveSkills : MonoBehaviour {
    void Start() {
    }

    void Update() {
        
    }
}
