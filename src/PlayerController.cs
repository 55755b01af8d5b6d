/*
 * Handles the player in scenes run by MoverFondo: a click while Playing plays the jump animation,
 * trigger contacts change health or score, and empty health sets Ended and stops both spawners and
 * the speed-up. UpdateState also receives the animation names MoverFondo sends.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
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
        if (game.GetComponent<MoverFondo>().gameState == GameState.Playing &&
            Input.GetMouseButtonDown(0))
        {
            UpdateState("PlayerJump");
        }
        // This runs every frame while health stays at or below zero, so these messages repeat
        // until the scene reloads.
        if (VidaSlider.value <= 0)
        {
            UpdateState("playerdie");
            game.GetComponent<MoverFondo>().gameState = GameState.Ended;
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

        } else if (other.gameObject.tag == "VidaE")
        {
            // Slider.value clamps to the slider's range, so pickups cannot push health past its
            // maximum.
            VidaSlider.value += 10;
            Destroy(other.gameObject);

        } else if (other.gameObject.tag == "Point")
        {
            game.SendMessage("increasePoints");
        }
    }
}
