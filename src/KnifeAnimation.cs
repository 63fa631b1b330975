using UnityEngine;

[System.Serializable]
public class KnifeAnimation : MonoBehaviour
{
    public GameObject FPSArms;

    // Use this for initialization
    public virtual void Start()
    {
    
    }
    
    // Update is called once per frame    
    public virtual void Update()
    {
        // Each left-click press blends the arms into the "Knive Slash" clip by name.
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            FPSArms.animation.CrossFade("Knive Slash");
        }
    }
}
