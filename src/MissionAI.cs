using UnityEngine;

/// <summary>
/// Counts the parts dropped on their spots and completes the level once every drop spot of the
/// level (the active BridgeAI objects) has had its part.
/// </summary>
public class MissionAI : MonoBehaviour
{
    public void missionDone()
    {
        Preferences.Instance.BriCount++;
        if (Preferences.Instance.BriCount >= FindObjectsOfType<BridgeAI>().Length)
        {
            FindObjectOfType<GameManager>().LevelComplete();
        }
    }
}
