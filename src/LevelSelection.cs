using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The numbers are build-settings scene indices, so scene order in the build must match the
    /// difficulty levels.
    /// </summary>
    public void OpenDifficulty1()
    {
        SceneManager.LoadScene(1);
    }
    public void OpenDifficulty2()
    {
        SceneManager.LoadScene(2);
    }
    public void OpenDifficulty3()
    {
        SceneManager.LoadScene(3);
    }
    public void OpenDifficulty4()
    {
        SceneManager.LoadScene(4);
    }
}
