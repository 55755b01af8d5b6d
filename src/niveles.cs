/*
 * Public scene-loading actions: one loads any scene by name, and the others each load a fixed
 * scene, Runner or Nivel2 through Nivel5.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class niveles : MonoBehaviour {

// Use this for initialization
void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Niveles(string nombreNivel)
    {
        // The name must match a scene included in the build settings, or the load fails.
        SceneManager.LoadScene(nombreNivel);
    }
    public void EscenaJuego()
    {
        SceneManager.LoadScene("Runner"); 
    }
    public void EscenaJuego2()
    {
        SceneManager.LoadScene("Nivel2"); 
    }
    public void EscenaJuego3()
    {
        SceneManager.LoadScene("Nivel3"); 
    }
    public void EscenaJuego4()
    {
        SceneManager.LoadScene("Nivel4");
    }
    public void EscenaJuego5()
    {
        SceneManager.LoadScene("Nivel5");
    }
}
