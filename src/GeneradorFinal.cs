/*
 * Spawns copies of obstaclePrebaf at this object's position on a timer, started and stopped by the
 * StartGenerator and CancellGenerator messages.
 */
using UnityEngine;

public class GeneradorFinal : MonoBehaviour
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
        // The first copy appears at once and the next ones every generatorTimer seconds;
        // CancelInvoke by the same name stops them.
        InvokeRepeating("CreateObstacle", 0.0f, generatorTimer);
    }

    public void CancellGenerator()
    {
        CancelInvoke("CreateObstacle");
    }

}
