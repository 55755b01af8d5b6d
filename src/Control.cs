using UnityEngine;
using UnityEngine.SceneManagement;

public class Control : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void EscenaJuego()
    {
        // Loads by scene name, so the scene must be in the build settings under exactly this name.
        SceneManager.LoadScene("Runner");
    }

    public void Niveles(string nombreNivel)
    {
        // The button supplies the scene name; an empty or unknown name fails to load.
        SceneManager.LoadScene(nombreNivel);
    }

    public void Salir()
    {
        // Quit has no effect inside the editor, only in a built player.
        Application.Quit();
    }
}
