using UnityEngine;

public class vidacontroller : MonoBehaviour {

    public float velocity = 2f;
    Rigidbody2D rigi2d;
    // Use this for initialization
    void Start()
    {
        this.rigi2d = this.GetComponent<Rigidbody2D>();
        // Velocity is set once at start; drag or gravity on the Rigidbody2D can change it later.
        rigi2d.velocity = Vector2.left * velocity;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Removed only when it touches a trigger tagged Destructor, which is placed off-screen.
        if (other.gameObject.tag == "Destructor")
        {
            Destroy(this.gameObject);
        }
    }
}
