/*
 * Waits 2.5 seconds after start, then loads the scene named Startup.
 */
using UnityEngine;

public class LoaderControler : MonoBehaviour
{
    void Start()
    {
        Invoke("LoadScene", 2.5f);

    }

    void Update()
    {

    }

    public void LoadScene()
    {
        Application.LoadLevel("Startup");



    }
}
