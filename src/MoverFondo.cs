/*
 * Runs the level in three states: a click in StandBy starts the run animation, both spawners and a
 * repeating speed-up; Playing scrolls the two textures and checks the score; a click once Ended
 * reloads "Runner". The player script adds points by message, and 20 points load the next scene in
 * build order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoverFondo : MonoBehaviour
{
    public RawImage background;
    public RawImage ground;
    public GameObject uiStandby;
    public GameObject uiMarcador;
    public GameObject player;
    public GameObject obstacleGenerator;
    public GameObject vidaGenerator;

    private int points;
    public Text pointsText;
    public GameObject uiSlader;

    public GameState gameState;
    public float parallaxSpeed = 0.04f;

    public float scaleTime = 35;
    public float scaleInc = 0.05f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (gameState == GameState.StandBy &&
            Input.GetMouseButtonDown(0))
        {
            gameState = GameState.Playing;
            uiStandby.SetActive(false);
            uiMarcador.SetActive(true);
            uiSlader.SetActive(true);
            player.SendMessage("UpdateState", "playerrun");
            obstacleGenerator.SendMessage("StartGenerator");
            vidaGenerator.SendMessage("StartGenerator");
            // Every scaleTime seconds, the first after one full interval, GameTimeScale adds
            // scaleInc: with 35 and 0.05, timeScale is 1.15 after three steps.
            InvokeRepeating("GameTimeScale", scaleTime, scaleTime);

        }
        else if (gameState == GameState.Playing)
        {
            // deltaTime is scaled, so the speed-up also quickens scrolling; at 60 fps the
            // background moves about 0.00067 UV per frame.
            var velocity = parallaxSpeed * Time.deltaTime;
            background.uvRect = new Rect(
                background.uvRect.x + velocity,
                0f,
                1f, 1f);

            ground.uvRect = new Rect(
                ground.uvRect.x + velocity * 1.5f,
                0f,
                1f, 1f);

            cambiarNivel();


        }
        else if (gameState == GameState.Ended &&
            Input.GetMouseButtonDown(0))
        {
            restartGame();
        }
    }

    public void restartGame()
    {
         SceneManager.LoadScene("Runner");
    }

    public void increasePoints()
    {
        points++;
        pointsText.text = "Score: " + points.ToString();
    }

    int escenaActual()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    public void cambiarNivel()
    {
        // An exact match works because points only rise one at a time; the speed reset matters
        // because Time.timeScale carries over into the loaded scene.
        if (points==20)
        {
            SceneManager.LoadScene(escenaActual() + 1);
            ResetTimeScale();
        }
    }

    private void GameTimeScale()
    {
        Time.timeScale += scaleInc;
    }

    public void ResetTimeScale()
    {
        CancelInvoke("GameTimeScale");
        Time.timeScale = 1.0f;
    }
}
