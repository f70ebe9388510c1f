using UnityEngine;

/// <summary>
/// One machine of the smart parking: it moves from its start position to its target while it is
/// not stopped. animationBool is true from the start of a move until it arrives.
/// </summary>
public class SmartParkingHandler : MonoBehaviour
{
    public Transform target;
    public float speed = 2f;
    public bool stop;
    public bool animationBool;
    Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        if (!animationBool || stop)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        if (transform.position == target.position)
        {
            animationBool = false;
        }
    }

    public void startMachine()
    {
        transform.position = startPosition;
        animationBool = true;
    }

    /// <summary>Carries on from where the machine stopped.</summary>
    public void restartMachine()
    {
        animationBool = true;
    }
}
