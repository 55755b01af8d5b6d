/*
 * Spawns copies of obstaclePrebaf at this object's position on a repeating timer, started and
 * stopped by the StartGenerator and CancellGenerator messages.
 */
using UnityEngine;

public class Generador : MonoBehaviour
{
    public GameObject obstaclePrebaf;
    public float generatorTimer = 2.0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void CreateObstacle()
    {
        Instantiate(obstaclePrebaf, transform.position, Quaternion.identity);
    }

    public void StartGenerator()
    {
        // Zero delay means the first spawn happens at once, then one every generatorTimer scaled
        // seconds.
        InvokeRepeating("CreateObstacle", 0.0f, generatorTimer);
    }

    public void CancellGenerator()
    {
        CancelInvoke("CreateObstacle");
    }
}
