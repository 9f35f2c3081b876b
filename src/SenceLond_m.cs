using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Both scene names must be in the build settings for LoadScene to find them.
/// </summary>
public class SenceLond_m : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void button_m()
    {
        SceneManager.LoadScene("Voice");
    }

    public void button_j()
    {
        SceneManager.LoadScene("Sence3");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
