using UnityEngine;

public class ControlObstaculo : MonoBehaviour
{
    public float velocity = 2.0f;
    Rigidbody2D rigid2d;
    // Use this for initialization
    void Start()
    {
        rigid2d = GetComponent<Rigidbody2D>();
        // Velocity is set once here, so the obstacle drifts left at a constant speed unless
        // something else changes its body.
        rigid2d.velocity = Vector2.left * velocity;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Obstacles that reach a collider tagged Destructor are removed, which keeps spawned
        // copies from piling up off screen.
        if (other.gameObject.tag == "Destructor")
        {
            Destroy(gameObject);
        }
    }
}
