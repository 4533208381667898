// Stand-in for the car-camera asset's class, which can't be had here: its camera follows playerCar.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    float distance = 6f;
    float height = 2f;

    /// <summary>Keeps the camera distance behind playerCar and height above it, looking at it.</summary>
    void LateUpdate()
    {
        if (!playerCar)
            return;
        transform.position = playerCar.position - playerCar.forward * distance + Vector3.up * height;
        transform.LookAt(playerCar);
    }
}
