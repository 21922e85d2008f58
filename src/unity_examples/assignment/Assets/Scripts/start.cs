/*
 * Button handlers: StartGame loads the next scene in build order, and PlayAgain loads build index
 * 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class start : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void PlayAgain()
    {
        SceneManager.LoadScene(1);
    }
}
