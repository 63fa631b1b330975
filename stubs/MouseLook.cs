// Stand-in for the MouseLook standard asset script: turns its object with the mouse axes.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15;
    public float sensitivityY = 10;

    public virtual void Update ()
    {
        this.transform.localRotation = this.transform.localRotation * Quaternion.Euler (Input.GetAxis ("Mouse Y") * this.sensitivityY, Input.GetAxis ("Mouse X") * this.sensitivityX, 0);
    }
}
