/*
 * Spawns copies of obstaclePrebaf at this object's position on a timer, started and stopped by the
 * StartGenerator and CancellGenerator messages.
 */
using UnityEngine;

public class Generador2 : MonoBehaviour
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
        // The first spawn comes after 2 seconds, then one every generatorTimer seconds, both on
        // scaled time.
        InvokeRepeating("CreateObstacle", 2.0f, generatorTimer);
    }

    public void CancellGenerator()
    {
        CancelInvoke("CreateObstacle");
    }
}
