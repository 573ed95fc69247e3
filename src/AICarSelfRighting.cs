/*
 * Every few seconds, checks whether the car is nearly stopped and, if so, lifts it slightly and
 * resets its roll so it can drive on.
 */
using UnityEngine;

public class AICarSelfRighting : MonoBehaviour
{
    public bool debug;

    [SerializeField] private float velocityThreshold = 1f;

    void Start()
    {
        // The first check runs after 10 seconds and then every 5; the method is looked up by its
        // name string.
        InvokeRepeating("IsCarOk", 10, 5);
    }


    void IsCarOk()
    {
        // An up.y of exactly 0.9 matches neither branch.
        if (transform.up.y < 0.9f)
        {
            if (GetComponent<Rigidbody>().velocity.magnitude < velocityThreshold)
            {
                RightCar1();
            }
        }
        else if (transform.up.y > 0.9f)
        {
            if (GetComponent<Rigidbody>().velocity.magnitude < velocityThreshold)
            {
                RightCar2();
            }
        }

        if (debug) Debug.Log(transform.up.y + "    " + GetComponent<Rigidbody>().velocity.magnitude);
    }


    void RightCar1()
    {
        transform.position = transform.position + new Vector3(0, 0.5f, 0);
        // This keeps the facing direction but rolls the car so its up points as close to world up
        // as possible.
        transform.rotation = Quaternion.LookRotation(transform.forward);
    }


    void RightCar2()
    {
        // The 3-unit shift is along world Z, not along the car's forward direction.
        transform.position = transform.position + new Vector3(0, 0.1f, 3);
        transform.rotation = Quaternion.LookRotation(transform.forward);
    }
}
