/*
 * Handles the player in scenes run by MoverFondoR: a click while Playing plays "PlayerJump2",
 * trigger contacts change health and score or ask for a scene change, and empty health sets Ended
 * and cancels all four spawners and the speed-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControllerR : MonoBehaviour
{
    public Slider VidaSlider;
    public float DaDebola;
    public GameObject game;
    public GameObject obstacleGenerator;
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
        if (game.GetComponent<MoverFondoR>().gameState == GameStateR.Playing &&
            Input.GetMouseButtonDown(0))
        {
            UpdateState("PlayerJump2");
        }
        // This runs every frame while health stays at or below zero, so these messages repeat
        // until a click reloads "Nivel2".
        if (VidaSlider.value <= 0)
        {
            UpdateState("playerdie");
            game.GetComponent<MoverFondoR>().gameState = GameStateR.Ended;
            obstacleGenerator.SendMessage("CancellGenerator");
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
            // Each hit subtracts DaDebola; later pickups add 10, clamped to the slider's maximum.
            VidaSlider.value -= DaDebola;
            Destroy(other.gameObject);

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
            // Fin sends regresar, three build slots back; Inicio sends inicio, scene 0.
            game.SendMessage("regresar");
        }
        else if (other.gameObject.CompareTag("Inicio"))
        {
            game.SendMessage("inicio");
        }
    }
}
