/*
 * Buttons for game flow that load scenes by name or quit the application. A static instance points
 * to the first one that wakes.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SceneChange : MonoBehaviour
{
    public static SceneChange instance;

    void Awake()
    {
        // A later duplicate removes only this component. Once a scene unload destroys the held
        // instance, Unity's null check makes !instance true again, so the next scene's copy takes
        // over.
        if (!instance)
            instance = this;
        else
            Destroy(this);

    }

    public void EnterGame()
    {
        SceneManager.LoadScene("Combate");
    }
    public void EnterTutorial()
    {
        SceneManager.LoadScene("Combate 2");
    }

    public void ExitGame()
    {
        // Application.Quit does nothing inside the editor.
        Application.Quit();
    }

    //pantalla a elegir
    public void BackToMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void VictoryScreen()
    {
        SceneManager.LoadScene("VictoryScreen");
    }

    public void DefeatScreen()
    {
        SceneManager.LoadScene("DefeatScreen");
    }
}
