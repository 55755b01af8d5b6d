/*
 * Spawns copies of obstaclePrebaf every generatorTimer seconds after a 5 second delay, started and
 * stopped by the StartGenerator and CancellGenerator messages.
 */
using UnityEngine;

public class GeneradorVida : MonoBehaviour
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

    void CreateVidaEx()
    {
        Instantiate(obstaclePrebaf, transform.position, Quaternion.identity);
    }

    public void StartGenerator()
    {
        InvokeRepeating("CreateVidaEx", 5.0f, generatorTimer);
    }

    public void CancellGenerator()
    {
        // The name must match the one given to InvokeRepeating, or this call stops nothing.
        CancelInvoke("CreateVidaEx");
    }
}
