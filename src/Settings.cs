using UnityEngine;

[System.Serializable]
public class Settings : MonoBehaviour
{
    public float smooth;
    public float tiltAngle;

    public Settings ()
    {
        smooth = 2;
        tiltAngle = 15;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // Tilt input around X should be tilt around Z axis.

        var tiltAroundZ = Input.GetAxis ("Horizontal") * tiltAngle;

        // Tilt input around Z should be tilt around X axis.

        var tiltAroundX = Input.GetAxis ("Vertical") * tiltAngle;

        // Rotate the weapon by converting the angles into a quaternion.

        var target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);

        // Axes run from -1 to 1, so target tilt stays within 15 degrees; at 60 fps each frame
        // moves about 3% of the way.
        this.transform.localRotation = Quaternion.Slerp (this.transform.localRotation, target, Time.deltaTime * smooth);
        // Dampen towards the target rotation
    }
}
