using UnityEngine;

public class JPort : MonoBehaviour
{
    public JFinish finish;
    public int nr;
    public bool passed;

    // Checks for race passing.
    void OnTriggerEnter(Collider colInfo)
    {
        // Only the tracked rigidbody can pass ports.
        if (colInfo.attachedRigidbody == finish.who)    // if who is the triggering rigidbody.
        {
            // Overwritten on each entry with the result of PassPort.
            passed = finish.PassPort(nr);
        }
    }
}
