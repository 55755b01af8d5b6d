using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// An intermediate scene that starts directly in Playing, so the first click moves on to the next
/// build index.
/// </summary>
public class Parte1 : MonoBehaviour
{
    public GameObject uiStandby;
    public GameStateUS1 gameState;
    // Start is called before the first frame update
    void Start()
    {
        gameState = GameStateUS1.Playing;
    }

    // Update is called once per frame
    void Update()
    {
        // A local function that reads the build index on each call, so it always reflects the
        // scene that is active.
        int escenaActual()
        {
            return SceneManager.GetActiveScene().buildIndex;
        }
        // This branch is empty, so a Standby state would ignore clicks entirely.
        if (gameState==GameStateUS1.StandBy)
        {
        }
        else if (gameState == GameStateUS1.Playing && Input.GetMouseButtonDown(0))
        {
            // Loads the next build index; the last scene in the build has no next scene to load.
            SceneManager.LoadScene(escenaActual() + 1);
        }
        
    }
}
