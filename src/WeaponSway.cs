/*
 * Makes the object sway and tilt with mouse movement. Each frame, mouse deltas give a clamped
 * offset from the resting local position saved in Start, plus a tilt rotation, and the transform
 * eases toward both.
 */
using UnityEngine;

[System.Serializable]
public class WeaponSway : MonoBehaviour
{
    public float amount;
    public float maxAmount;
    public float Smooth;
    public int SmoothRotation ;
    public int tiltAngle ;
    private Vector3 def;

    public WeaponSway ()
    {
        amount = 0.02f;
        maxAmount = 0.03f;
        Smooth = 3;
        SmoothRotation = 2;
        tiltAngle = 25;
    }

    // Use this for initialization
    public virtual void Start ()
    {
        // Captured once; all later offsets are measured from this resting position.
        def = this.transform.localPosition;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // Swaying.
        var moveX = -Input.GetAxis ("Mouse X") * amount;
        var moveY = -Input.GetAxis ("Mouse Y") * amount;
        // Clamps each offset to plus or minus maxAmount; e.g. Mouse X 5 gives -0.1, clamped to
        // -0.03.
        if (!(moveX <= maxAmount))
            moveX = maxAmount;
        if (!(moveX >= -maxAmount))
            moveX = -maxAmount;
        if (!(moveY <= maxAmount))
            moveY = maxAmount;
        if (!(moveY >= -maxAmount))
            moveY = -maxAmount;

        var modification = new Vector3 (def.x + moveX, def.y + moveY, def.z);
        // Each frame moves a deltaTime times Smooth share of the remaining distance, so the object
        // eases back to def when the mouse stops.
        this.transform.localPosition = Vector3.Lerp (this.transform.localPosition, modification, Time.deltaTime * Smooth);

        // Tilting.
        var tiltAroundZ = Input.GetAxis ("Mouse X") * tiltAngle;
        // Tilt is neither clamped nor negated, unlike the positional offset.
        var tiltAroundX = Input.GetAxis ("Mouse Y") * tiltAngle;

        var target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);
        this.transform.localRotation = Quaternion.Slerp (this.transform.localRotation, target, Time.deltaTime * SmoothRotation);

    }
}
