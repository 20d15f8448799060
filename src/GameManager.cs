/*
 * Keeps one GameManager alive across scene loads and picks music by scene name through
 * SoundManager. The main menu scene gets MenuMusic and the game scene gets InGameMusic.
 * LoadMainMenu and StartGame stop the other track before loading their scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    [Header("Scene Names")]
    [Tooltip("Name of your main menu scene in the project.")]
    public string mainMenuSceneName = "MainMenu";

    [Tooltip("Name of your in-game scene in the project.")]
    public string inGameSceneName = "GameScene";

    private void Awake()
    {
        // The first instance becomes the singleton and survives scene loads, and any later copy
        // destroys its own object.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        if (SceneManager.GetActiveScene().name == mainMenuSceneName)
            SoundManager.Instance.Play("MenuMusic");

        if (SceneManager.GetActiveScene().name == inGameSceneName)
            SoundManager.Instance.Play("InGameMusic");
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a disabled or destroyed copy
        // leaves no handler registered.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    /// <summary>
    /// Scenes whose names match neither field leave the current music unchanged.
    /// </summary>
    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == mainMenuSceneName)
        {
            SoundManager.Instance.Play("MenuMusic");
        }
        else if (scene.name == inGameSceneName)
        {
            SoundManager.Instance.Play("InGameMusic");
        }
    }

    public void LoadMainMenu()
    {
        SoundManager.Instance.Stop("InGameMusic");
        SceneManager.LoadScene(mainMenuSceneName);
    }

    public void StartGame()
    {
        SoundManager.Instance.Stop("MenuMusic");
        SceneManager.LoadScene(inGameSceneName);
    }
}
