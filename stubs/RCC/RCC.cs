// Stand-in for Realistic Car Controller's camera and car controller: the camera follows the car it is given.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public float distance = 6f, height = 2f;
    GameObject playerCar;

    public void SetPlayerCar(GameObject player) { playerCar = player; }

    /// <summary>Stays behind and above the car at the follow distance and height.</summary>
    void Update()
    {
        if (playerCar != null) transform.position = playerCar.transform.position + new Vector3(0, height, -distance);
    }
}

/// <summary>A plain component: driving is not simulated.</summary>
public class RCC_CarControllerV3 : MonoBehaviour { }
