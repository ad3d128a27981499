/*
 * Home button handler: shows the human body, hides the head canvas and destroys every child of the
 * bodyParts object, so the next area selection starts from an empty list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour
{
    public RawImage back;

    public GameObject headcanvas;

    public GameObject humanBody;

    public Canvas homecanvas;

    public GameObject bodyParts;

    // Use this for initialization
    void Start()
    {
        back = GetComponent<RawImage>();
    }

    public void BackButton()
    {

        humanBody.SetActive(true);
        headcanvas.SetActive(false);

        foreach(Transform item in bodyParts.transform)
        {
            Destroy(item.gameObject);
        }
    }
}
