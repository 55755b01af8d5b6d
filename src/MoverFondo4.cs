/*
 * Runs the level in three states: a click in StandBy starts the run animation, four spawners and a
 * repeating speed-up; Playing scrolls the textures and checks the score; a click once Ended
 * reloads "Runner". The player script raises or lowers the score by message and sends regresar or
 * inicio to move two build slots back or to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoverFondo4 : MonoBehaviour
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
    public GameObject finGenerator;
    public GameObject incioGenerator;

    public GameStateT gameState;
    public float parallaxSpeed = 0.04f;

    public float scaleTime = 35;
    public float scaleInc = 0.03f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (gameState == GameStateT.StandBy &&
            Input.GetMouseButtonDown(0))
        {
            gameState = GameStateT.Playing;
            uiStandby.SetActive(false);
            uiMarcador.SetActive(true);
            uiSlader.SetActive(true);
            player.SendMessage("UpdateState", "playerrun4");
            obstacleGenerator.SendMessage("StartGenerator");
            vidaGenerator.SendMessage("StartGenerator");
            finGenerator.SendMessage("StartGenerator");
            incioGenerator.SendMessage("StartGenerator");
            // Time.timeScale is global and outlives scene loads, so ResetTimeScale must cancel
            // this repeat and restore 1 before leaving.
            InvokeRepeating("GameTimeScale", scaleTime, scaleTime);

        }
        else if (gameState == GameStateT.Playing)
        {
            var velocity = parallaxSpeed * Time.deltaTime;
            background.uvRect = new Rect(
                background.uvRect.x + velocity,
                0f,
                1f, 1f);

            // The ground moves 1.2 times as far per frame as the background.
            ground.uvRect = new Rect(
                ground.uvRect.x + velocity * 1.2f,
                0f,
                1f, 1f);
            cambiarNivel();

        }
        else if (gameState == GameStateT.Ended &&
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
        // Ten points advance to the next build index, after which the player is put back on
        // "playerrun" and the speed is reset to 1.
        if (points == 10)
        {
            SceneManager.LoadScene(escenaActual() + 1);
            player.SendMessage("UpdateState", "playerrun");
            ResetTimeScale();
        }
    }

    public void regresar()
    {
        // Two build slots back: from build index 4 this loads index 2.
        SceneManager.LoadScene(escenaActual() - 2);
    }

    public void inicio()
    {
        SceneManager.LoadScene(0);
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
    public void decreasePoints()
    {
        // Takes 5 only above 5: 7 becomes 2, while 5 or less stays unchanged, so a cut never
        // leaves less than 1.
        if (points > 5) {
            points -= 5;
            pointsText.text = "Score: " + points.ToString();
        }
        
    }
}
