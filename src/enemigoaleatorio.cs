/*
 * On start, spawns one prefab picked at random from the array at pos, keeping that prefab's own
 * rotation.
 */
using System;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;
public class enemigoaleatorio : MonoBehaviour {
    public Transform pos;
    public GameObject[] objetosaleatorios;

    private void Start()
    {
        // The integer Range excludes its maximum, so the index runs from 0 to Length-1.
        int index = UnityEngine.Random.Range(0, objetosaleatorios.Length);
        Instantiate(objetosaleatorios[index], pos.position, objetosaleatorios[index].transform.rotation);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
