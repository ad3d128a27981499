/*
 * Back handler for the home screen: re-activates the human body, the home canvas, the chest object
 * and the close object, and hides the about-us object.
 */
using UnityEngine;

public class homecan : MonoBehaviour
{
    public GameObject chest;
    public GameObject humanBody;

    public Canvas homecanvas;

    public GameObject aboutus;
    public GameObject close;


    void Start()
    {

    }


    
    public void BackButton()
    {

     
        humanBody.SetActive(true);
        homecanvas.gameObject.SetActive(true);
        chest.SetActive(true);
        close.SetActive(true);
        aboutus.SetActive(false);

    }

}
