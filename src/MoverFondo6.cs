/*
 * Sets the state to Playing on start, so a left click in that state loads the Runner scene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public enum GameStateUS
{
    StandBy,
    Playing,
    Ended
}

public class MoverFondo6 : MonoBehaviour
{
   
    public GameObject uiStandby;
   
    public GameStateUS gameState;
    void Start()
    {
        gameState = GameStateUS.Playing;
    }

    // Update is called once per frame
    void Update()
    {
        // The StandBy branch does nothing, so clicks in that state are ignored.
        if (gameState == GameStateUS.StandBy && Input.GetMouseButtonDown(0))
        {
  
        }
        else if (gameState == GameStateUS.Playing && Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("Runner");
        }
    }
}
