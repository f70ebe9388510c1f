using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The script of the scene "LoadingScene", which the menu and the game load between levels.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene("GamePlay");
    }
}
