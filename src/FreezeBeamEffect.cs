/*
 * Aims and toggles a child Beam under BeamShooter toward the object named Unit. The beam starts
 * hidden; ActivateBeam rotates the shooter about z toward the unit and shows the beam, and
 * DeactivateBeam hides it again.
 */
using UnityEngine;

public class FreezeBeamEffect : MonoBehaviour
{
    private float x;
    private float y;
    private float angleAB;
    private float incidenceAngle;

    // Use this for initialization
    private void Start()
    {
        transform.FindChild("BeamShooter").FindChild("Beam").renderer.enabled = false;
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void ActivateBeam()
    {
        x = transform.FindChild("BeamShooter").transform.position.x - GameObject.Find("Unit").transform.position.x;
        y = GameObject.Find("Unit").transform.position.y - transform.FindChild("BeamShooter").transform.position.y;
        // Atan2 gives the angle in degrees; for example, a unit 3 to the left at the same height
        // gives x = 3, y = 0 and no rotation.
        incidenceAngle = Mathf.Atan2(y, x) * 180 / Mathf.PI;
        transform.FindChild("BeamShooter").transform.rotation = Quaternion.AngleAxis(-incidenceAngle, Vector3.forward);
        transform.FindChild("BeamShooter").FindChild("Beam").renderer.enabled = true;
    }

    public void DeactivateBeam()
    {
        transform.FindChild("BeamShooter").FindChild("Beam").renderer.enabled = false;
    }

    private void BeamAim()
    {
        Vector3 unitPosition = GameObject.Find("Unit").transform.position;
        unitPosition.z = 10;

        Vector3 objectPos = Camera.main.ScreenToWorldPoint(unitPosition);

        objectPos -= transform.FindChild("BeamShooter").transform.position;
    }
}
