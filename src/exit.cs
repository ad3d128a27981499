using UnityEngine;

public class exit : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void appexit()
    {
        // Quit has no effect in the Editor or on some platforms, so the log confirms the call.
        Application.Quit();
        Debug.Log("quit");
    }
}
