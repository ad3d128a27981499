/*
 * Drives one body-part button that SwitchCamera creates and wires. Pressing it hides the list of
 * parts, then shows the symptom view and the Home and Back buttons. It then looks up the part by
 * its id and spawns one DisorderHandler button for each disorder. Every spawned button shares the
 * same title, solution text and scroll views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PartHandler : MonoBehaviour
{
    public string Id;

    public Text Title;

    public Text Name;

    public Transform DisorderHolder;

    public GameObject DisorderPrefab;

    public GameObject bodypart;

    public GameObject  Home, SymptomScrollView, otherscroll, Back;

    public GameObject SolutionScroll;

    public Text SolutionsText;

    private BodyPart data;

    public void OnButtonPress()
    {

        bodypart.gameObject.SetActive(false);
        SymptomScrollView.gameObject.SetActive(true);

        DisorderHolder.gameObject.SetActive(true);
        this.Home.gameObject.SetActive(true);
        this.Back.gameObject.SetActive(true);

        ShowDisorders();



    }


    private void ShowDisorders()
    {
        data = FindObjectOfType<LoadData>().data.GetPartByID(Id);
        
        // The current title is pushed onto the Back component's stack before the part name
        // replaces it, so the back button can restore it.
        Stack<string>previousTitles = Back.GetComponent<Back>().previousTitles;
        previousTitles.Push(Title.text);
        Debug.Log(previousTitles.Count.ToString());
        Title.text = Name.text;

        foreach (Disorder item in data.Disorders)
        {
            GameObject disorder = Instantiate(DisorderPrefab);
            // With worldPositionStays set to false, the prefab keeps its local position, rotation
            // and scale relative to the holder.
            disorder.transform.SetParent(DisorderHolder, false);

            DisorderHandler disorderHandler = disorder.GetComponent<DisorderHandler>();

            // A prefab without a DisorderHandler stops the loop with an exception, and any buttons
            // already spawned stay in the holder.
            if (disorderHandler == null)
            {
                throw new System.Exception("Could not get script.");
            }

            // Each button gets the id it will look up later, plus references to the shared UI
            // objects. The prefab's Name must already be assigned, because its text is set here.
            disorderHandler.Id = item.Id;
            disorderHandler.Title = Title;
            disorderHandler.Name.text = item.Symptoms;
            disorderHandler.SolutionText = SolutionsText;
            disorderHandler.SymptomScroll = SymptomScrollView;
            disorderHandler.SolutionScroll = SolutionScroll;
            disorderHandler.otherscroll = otherscroll;
           
        }
    }
}
