/*
 * Handles a click on a body area. It shows the head canvas, the other scroll view and the Home and
 * Back buttons, hides the human body, then looks up the area by Id. The area's name becomes the
 * title and is pushed onto the Back stack. One PartHandler button is then spawned under BpHolder
 * for each body part. Each one gets the prefabs, holders and views it later passes on to its
 * disorder buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwitchCamera : MonoBehaviour, IPointerClickHandler
{
    public string Id;


    public Text Title;

    public Transform BpHolder;

    public GameObject BpPrefab;

    public GameObject Bodypart;

    public GameObject disorderPrefab;

    public GameObject disorder;

    public GameObject SolutionScroll;

    public GameObject otherscroll;

    public GameObject  Home, Back;

    public Canvas headCanvas;

    public GameObject HumanBody;

    public Text SolutionText;

    

    bool flag;

    private Area data;

    public GameObject ScrollView;

    public void OnPointerClick(PointerEventData eventData)
    {
        headCanvas.gameObject.SetActive(true);
        otherscroll.gameObject.SetActive(true);
        this.Back.gameObject.SetActive(true);
        this.Home.gameObject.SetActive(true);
        HumanBody.gameObject.SetActive(false);
        ShowBodyParts();


    }

    void ShowBodyParts()
    {
        
        data = FindObjectOfType<LoadData>().data.GetAreaByID(Id);

        // The UI is updated only when the area was found and Title is assigned. Otherwise the
        // method throws, checking Title first, so spawning never runs on null data.
        if (Title != null && data != null)
        {
            Title.text = data.Name;
            Stack<string> previousTitles = Back.GetComponent<Back>().previousTitles;
            previousTitles.Push(data.Name);
            Debug.Log(previousTitles.Count.ToString());

            Debug.Log(this + " " + data.Name);
        }
        else
        {
            if (Title == null)
            {
                throw new System.Exception("Something is wrong with " + Title);
            }
            else if (data == null)
            {
                throw new System.Exception("Something is wrong with data:" + data);
            }
        }

        // Nothing here removes earlier buttons, so each click adds one button per body part unless
        // the holder has been cleared.
        foreach (BodyPart item in data.BodyParts)
        {

            GameObject newbp = Instantiate(BpPrefab);
            newbp.transform.SetParent(BpHolder, false);

            PartHandler bp = newbp.GetComponent<PartHandler>();

            bp.Id = item.Id;
            bp.Title = Title;
            bp.Name.text = item.Name;
            // All parts of this area put their disorder buttons under the same disorder object.
            bp.DisorderHolder = disorder.transform;
            bp.DisorderPrefab = disorderPrefab;
            bp.SymptomScrollView = ScrollView;
            bp.otherscroll = otherscroll;
            // The part's bodypart is the holder itself, so pressing any part button hides the
            // whole list of parts.
            bp.bodypart = BpHolder.gameObject;
            bp.Home = Home;
            bp.Back = Back;
            bp.SolutionsText = SolutionText;
            bp.SolutionScroll = SolutionScroll;
        }
    }


}
