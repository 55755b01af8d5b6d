/*
 * Runs the level in three states: a click in StandBy starts the "playerrun2" animation, the
 * obstacle, life, fin and inicio spawners and a repeating speed-up; Playing scrolls the textures
 * and checks the score; a click once Ended reloads "Nivel2". The player script sends
 * increasePoints, regresar and inicio by message, and 20 points load the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoverFondoR : MonoBehaviour
{
    public RawImage background;
    public RawImage ground;
    public GameObject uiStandby;
    public GameObject uiMarcador;
    public GameObject player;
    public GameObject obstacleGenerator;
    public GameObject vidaGenerator;
    public GameObject finGenerator;
    public GameObject incioGenerator;
    
    private int points;
    public Text pointsText;
    public GameObject uiSlader;
    public GameStateR gameState;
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
        if (gameState == GameStateR.StandBy &&
            Input.GetMouseButtonDown(0))
        {
            gameState = GameStateR.Playing;
            uiStandby.SetActive(false);
            uiMarcador.SetActive(true);
            uiSlader.SetActive(true);
            player.SendMessage("UpdateState", "playerrun2");
            obstacleGenerator.SendMessage("StartGenerator");
            vidaGenerator.SendMessage("StartGenerator");
            finGenerator.SendMessage("StartGenerator");
            incioGenerator.SendMessage("StartGenerator");
            // Every scaleTime seconds, first after one interval, the scale grows by scaleInc: 35
            // and 0.03 give 1.06 after two steps.
            InvokeRepeating("GameTimeScale", scaleTime, scaleTime);
        }
        else if (gameState == GameStateR.Playing)
        {
            // At 60 fps this is about 0.00067 UV per frame for the background and 0.001 for the
            // ground.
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
        else if (gameState == GameStateR.Ended &&
            Input.GetMouseButtonDown(0))
        {
            restartGame();
        }
    }

    public void restartGame()
    {
        SceneManager.LoadScene("Nivel2");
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
        // At exactly 20 points this loads the next build index, puts the player back on
        // "playerrun" and resets the time scale, which otherwise persists across scenes.
        if (points == 20)
        {
            SceneManager.LoadScene(escenaActual() + 1);
            player.SendMessage("UpdateState", "playerrun");
            ResetTimeScale();
            
        }
    }

    public void regresar()
    {
        // Three build slots back; inicio below always goes to index 0.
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
