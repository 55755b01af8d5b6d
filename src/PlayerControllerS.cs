/*
 * Handles the player in scenes with a MoverFondoS component: a click while Playing plays
 * "PlayerJump3", trigger contacts change health and score or request a scene change, and empty
 * health sets Ended and stops the obstacle and life spawners and the speed-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControllerS : MonoBehaviour
{
    public Slider VidaSlider;
    public float DaDebola;
    public GameObject game;
    public GameObject obstacleGenerator;
    public GameObject vidaGenerator;
    Animator animator;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (game.GetComponent<MoverFondoS>().gameState == GameStateS.Playing &&
            Input.GetMouseButtonDown(0))
        {
            UpdateState("PlayerJump3");
        }
        // This runs every frame while health stays at or below zero, repeating these messages each
        // time.
        if (VidaSlider.value <= 0)
        {
            UpdateState("playerdie");
            game.GetComponent<MoverFondoS>().gameState = GameStateS.Ended;
            obstacleGenerator.SendMessage("CancellGenerator");
            vidaGenerator.SendMessage("CancellGenerator");
            game.SendMessage("ResetTimeScale");
        }
    }
    public void UpdateState(string state = null)
    {
        if (state != null)
        {
            animator.Play(state);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Obstaculo")
        {
            VidaSlider.value -= DaDebola;
            Destroy(other.gameObject);
            // A hit costs both health and score, through the decreasePoints message.
            game.SendMessage("decreasePoints");

        }
        else if (other.gameObject.tag == "VidaE")
        {
            VidaSlider.value += 10;
            Destroy(other.gameObject);

        }
        else if (other.gameObject.tag == "Point")
        {
            game.SendMessage("increasePoints");

        }
        else if (other.gameObject.CompareTag("Fin"))
        {
            // Fin and Inicio contacts pass scene changes to the game object by message.
            game.SendMessage("regresar");
        }
        else if (other.gameObject.CompareTag("Inicio"))
        {
            game.SendMessage("inicio");
        }
    }
}
