/*
 * Closes the solution view by showing the first panel, hiding the second, and restoring the title
 * that DisorderHandler stored in PreviousTitle.
 */
using UnityEngine;
using UnityEngine.UI;

public class solutionback : MonoBehaviour
{
    public Text Title;

    public string PreviousTitle;

    public GameObject panel1,panel2;

    public void BackButton()
    {
        panel1.gameObject.SetActive(true);
        panel2.gameObject.SetActive(false);

        Title.text = PreviousTitle;
    }
}
