/*
 * Takes the same steps as homecan's back button, restoring the human body, home canvas, chest and
 * close objects and hiding the about-us object.
 */
using UnityEngine;
using UnityEngine.UI;

public class homeglo : MonoBehaviour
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
