using UnityEngine;

/// <summary>
/// One on each level root: that level's parts as the scripts index them. picks are the drop spots,
/// placingWalls the parts to carry, PickAnimation the markers over the drop spots and
/// placingAnimation the markers over the parts.
/// </summary>
public class SwitchVehicle : MonoBehaviour
{
    public GameObject[] VehiclesParts;
    public GameObject[] picks;
    public GameObject[] placingWalls;
    public GameObject[] PickAnimation;
    public GameObject[] placingAnimation;
}
