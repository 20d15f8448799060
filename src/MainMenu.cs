/*
 * Menu button handlers: play loads the next scene in build order, quit exits the app, and the
 * credits pair toggles which of two panels is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MainMenu : MonoBehaviour
{
    public GameObject CreditsMenu;
    public GameObject Main;
    public void PlayGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void ShowCredits()
    {
        Main.SetActive(false);
        CreditsMenu.SetActive(true);
    }

    public void ShowMain()
    {
        Main.SetActive(true);
        CreditsMenu.SetActive(false);
    }
}
