/*
 * Handles the player in scenes run by MoverFondo5: a click while Playing plays "PlayerJump5",
 * trigger contacts change health and score or ask for a scene change, and empty health sets Ended
 * and cancels every spawner it holds plus the speed-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController5 : MonoBehaviour
{
    public Slider VidaSlider;
    public float DaDebola;
    public GameObject game;
    public GameObject obstacleGenerator,obstacleGenerator1,obstacleGenerator2,obstacleGenerator3;
    public GameObject vidaGenerator;
    public GameObject finGenerator;
    public GameObject incioGenerator;
    Animator animator;

    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (game.GetComponent<MoverFondo5>().gameState == GameStateU.Playing &&
            Input.GetMouseButtonDown(0))
        {
            UpdateState("PlayerJump5");
        }
        // This runs every frame while health stays at or below zero, so the cancel messages are
        // sent again each frame.
        if (VidaSlider.value <= 0)
        {
            UpdateState("playerdie");
            game.GetComponent<MoverFondo5>().gameState = GameStateU.Ended;
            obstacleGenerator.SendMessage("CancellGenerator");
            obstacleGenerator1.SendMessage("CancellGenerator");
            obstacleGenerator2.SendMessage("CancellGenerator");
            obstacleGenerator3.SendMessage("CancellGenerator");
            vidaGenerator.SendMessage("CancellGenerator");
            game.SendMessage("ResetTimeScale");
            incioGenerator.SendMessage("CancellGenerator");
            finGenerator.SendMessage("CancellGenerator");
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
            // Each hit subtracts DaDebola: with 25 on a slider at 100, health drops to 75.
            VidaSlider.value -= DaDebola;
            Destroy(other.gameObject);

        }
        else if (other.gameObject.tag == "VidaE")
        {
            // Slider.value clamps to the slider's range, so a pickup at full health changes
            // nothing.
            VidaSlider.value += 10;
            Destroy(other.gameObject);

        }
        else if (other.gameObject.tag == "Point")
        {
            game.SendMessage("increasePoints");

        }
        else if (other.gameObject.CompareTag("Fin"))
        {
            // Fin and Inicio triggers ask the game object to go three build slots back or to scene
            // 0.
            game.SendMessage("regresar");
        }
        else if (other.gameObject.CompareTag("Inicio"))
        {
            game.SendMessage("inicio");
        }
    }
}
