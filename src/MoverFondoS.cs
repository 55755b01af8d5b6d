/*
 * Drives a side-scrolling run through three phases. In StandBy a left click hides the standby UI
 * and shows the score and slider. The same click tells the player and four generators to start
 * through SendMessage, then begins speeding up Time.timeScale at a fixed interval. While Playing,
 * each frame scrolls the background and ground textures and checks whether the score calls for the
 * next level. In Ended a click reloads Runner. The score changes only through the public
 * increasePoints and decreasePoints methods.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public enum GameStateS
{
    StandBy,
    Playing,
    Ended
}

public class MoverFondoS : MonoBehaviour
{
    public float parallaxSpeed = 0.04f;
    public RawImage background;
    public RawImage ground;
    public float scaleTime = 35f;
    public float scaleInc = 0.04f;
    public GameObject uiStandby;
    public GameObject uiMarcador;
    public GameObject player;
    public GameObject obstacleGenerator;
    public GameObject vidaGenerator;
    /// <summary>
    /// Starts at 0 and also drives the level check in cambiarNivel.
    /// </summary>
    int points;
    public Text pointsText;
    public GameObject uiSlader;
    public GameObject finGenerator;
    public GameObject incioGenerator;
    public GameStateS gameState;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (gameState==GameStateS.StandBy && Input.GetMouseButtonDown(0))
        {
            gameState = GameStateS.Playing;
            uiStandby.SetActive(false);
            uiMarcador.SetActive(true);
            uiSlader.SetActive(true);
            player.SendMessage("UpdateState", "playerrun3");
            obstacleGenerator.SendMessage("StartGenerator");
            vidaGenerator.SendMessage("StartGenerator");
            finGenerator.SendMessage("StartGenerator");
            incioGenerator.SendMessage("StartGenerator");
            // The first call comes after scaleTime seconds and then repeats every scaleTime
            // seconds; with the defaults of 35 and 0.04, a timeScale of 1 becomes 1.04 at 35 s and
            // 1.08 at 70 s.
            InvokeRepeating("GameTimeScale", scaleTime, scaleTime);
        }
        else if (gameState == GameStateS.Playing)
        {
            // This is the UV offset per frame; at 0.04 the background moves 0.04 UV per scaled
            // second and repeats every 25 s, and the ground moves 0.06 per second.
            float finalSpeed = parallaxSpeed * Time.deltaTime;
            background.uvRect = new Rect(background.uvRect.x + finalSpeed, 0f, 1, 1);
            ground.uvRect = new Rect(ground.uvRect.x + finalSpeed * 1.5f, 0f, 1, 1);
            cambiarNivel();
        }
        else if (gameState == GameStateS.Ended && Input.GetMouseButtonDown(0))
        {
            restartGame();
        }
    }

    public void restartGame()
    {
       SceneManager.LoadScene("Runner"); //EN EL NOMBRE DE SOLO PONER EL NOMBRE DE LA ESCENA 
    }
  
    public void increasePoints()
    {
        points++;
        pointsText.text = "Score: " + points.ToString();
    
    }
    public void decreasePoints()
    {
        // The penalty applies only above 10, so 15 becomes 5 while 10 stays 10 and the score never
        // goes below 1 here.
        if (points > 10)
        {
            points-=10;
            pointsText.text = "Score: " + points.ToString();
        }
    }

   
    int escenaActual()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }
    public void cambiarNivel()
    {
        // Exact equality means the level changes only when the score is exactly 20, for example
        // after a step up from 19 or a penalty from 30.
        if (points==20)
        {
            // This loads the next scene in build order; the scene switches after this frame, so
            // the lines below still run.
            SceneManager.LoadScene(escenaActual()+1);
            player.SendMessage("UpdateState", "playerrun");
            ResetTimeScale();
        }
    }
    public void regresar()
    {
        // Goes back two positions in build order.
        SceneManager.LoadScene(escenaActual() - 2);
    }
    public void inicio()
    {
        SceneManager.LoadScene(0);
    }
    void GameTimeScale()
    {
        Time.timeScale += scaleInc;
    }

    public void ResetTimeScale()
    {
        CancelInvoke("GameTimeScale");
        // Time.timeScale is global and survives scene loads, so it must be reset or the next scene
        // keeps the speed-up.
        Time.timeScale = 1;
    }

}
