using UnityEngine;
using UnityEngine.UI;

public class aboutus : MonoBehaviour
{
    public GameObject main;

    public GameObject display;

    public RawImage close;

    public GameObject human;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows the about screen and hides the main view, the close button and the body model.
    /// </summary>
    public void about()
    {
        main.SetActive(false);
        display.SetActive(true);
        close.gameObject.SetActive(false);
        human.SetActive(false);
    }

}
