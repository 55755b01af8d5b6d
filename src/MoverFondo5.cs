/*
 * Runs the level in three states: a click in StandBy starts the run animation, four obstacle
 * spawners, the life, fin and inicio spawners and a repeating speed-up; Playing scrolls the
 * textures and checks for 25 points; a click once Ended reloads "Nivel5". The player script sends
 * increasePoints, regresar and inicio by message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoverFondo5 : MonoBehaviour
{
    public RawImage background;
    public RawImage ground;
    public GameObject uiStandby;
    public GameObject uiMarcador;
    public GameObject player;
    /// <summary>
    /// Each of the four is started here and cancelled by the player script on death.
    /// </summary>
    public GameObject obstacleGenerator,obstacleGenerator1,obstacleGenerator2,obstacleGenerator3;
    public GameObject vidaGenerator;

    private int points;
    public Text pointsText;
    public GameObject uiSlader;
    public GameObject finGenerator;
    public GameObject incioGenerator;

    public GameStateU gameState;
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
        if (gameState == GameStateU.StandBy &&
            Input.GetMouseButtonDown(0))
        {
            gameState = GameStateU.Playing;
            uiStandby.SetActive(false);
            uiMarcador.SetActive(true);
            uiSlader.SetActive(true);
            player.SendMessage("UpdateState", "playerrun5");
            obstacleGenerator.SendMessage("StartGenerator");
            obstacleGenerator1.SendMessage("StartGenerator");
            obstacleGenerator2.SendMessage("StartGenerator");
            obstacleGenerator3.SendMessage("StartGenerator");
            vidaGenerator.SendMessage("StartGenerator");
            finGenerator.SendMessage("StartGenerator");
            incioGenerator.SendMessage("StartGenerator");
            // Runs GameTimeScale every scaleTime seconds, the first after one interval: with 35
            // and 0.03, the scale reaches 1.09 after three steps.
            InvokeRepeating("GameTimeScale", scaleTime, scaleTime);

        }
        else if (gameState == GameStateU.Playing)
        {
            var velocity = parallaxSpeed * Time.deltaTime;
            background.uvRect = new Rect(
                background.uvRect.x + velocity,
                0f,
                1f, 1f);

            // The ground takes 1.5 times the background's per-frame offset; both use deltaTime,
            // which the speed-up scales.
            ground.uvRect = new Rect(
                ground.uvRect.x + velocity * 1.5f,
                0f,
                1f, 1f);
            cambiarNivel();

        }
        else if (gameState == GameStateU.Ended &&
            Input.GetMouseButtonDown(0))
        {
            restartGame();
        }
    }

    public void restartGame()
    {
        SceneManager.LoadScene("Nivel5");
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
        // Points rise by one per Point trigger, so 25 is hit exactly; the speed is reset because
        // Time.timeScale carries into the next scene.
        if (points == 25)
        {
            SceneManager.LoadScene(escenaActual() + 1);
            ResetTimeScale();
        }
    }

    public void regresar()
    {
        // Three build slots back: from index 5 this loads index 2.
        SceneManager.LoadScene(escenaActual() - 3);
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
}
