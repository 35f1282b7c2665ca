using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by build index.
/// </summary>
public class scenemanager : MonoBehaviour
{
    public bool start; //toque para start

    public void ToScene(int a)
    {
        SceneManager.LoadScene(a);
    }

    void Update()
    {
        //Si hay algun toque y el juego debe comenzar
        if (Input.touchCount > 0 && start)
        {
            //Se comienza el juego
            ToScene(1);
        }
    }
}
