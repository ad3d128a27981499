/*
 * Drives one disorder button whose fields PartHandler fills in. Pressing it swaps the symptom view
 * for the solution view, then shows the disorder's symptoms as the title and its solutions as the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisorderHandler : MonoBehaviour
{
    public string Id;

    public Text Title;

    public Text Name;

    public GameObject SolutionPrefab;

    public Transform symholder;
    
    public GameObject  SymptomScroll, otherscroll, SolutionScroll;

    public Text SolutionText;

    private Disorder data;

    public void OnButtonPress()
    {
        SymptomScroll.gameObject.SetActive(false);
        SolutionScroll.gameObject.SetActive(true);
        ShowSolutions();

    }

    void ShowSolutions()
    {
        data = FindObjectOfType<LoadData>().data.GetDisorderByID(Id);

        solutionback back = FindObjectOfType<solutionback>();
        // The current title is saved first so that solutionback can put it back when the solution
        // view closes.
        back.PreviousTitle = Title.text;

        Title.text = data.Symptoms;
        SolutionText.text = data.Solutions;


    }
}
