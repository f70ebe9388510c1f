using UnityEngine;

/// <summary>
/// Brings in the level's vehicles one after another: vehicle 0 on the first call, then 1, 2 ...
/// </summary>
public class SwitchControl : MonoBehaviour
{
    LevelManager lm;
    int currentVehicle;

    void Start()
    {
        lm = FindObjectOfType<LevelManager>();
        currentVehicle = 0;
    }

    public void SwitchVehicle()
    {
        lm.SetVehicleSpawn(currentVehicle);
        currentVehicle++;
    }
}
