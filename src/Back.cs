/*
 * Returns from a deeper screen: the back button shows the first panel, hides the second, restores
 * the title popped from a stack that other scripts push onto, and destroys every child of the
 * content object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Back : MonoBehaviour
{
    public RawImage back;
    public Text Title;
    public Stack<string>previousTitles;
    public GameObject panel1, panel2;
    public GameObject content;
    private void Awake()
    {
         previousTitles = new Stack<string>();
    }
    void Start()
    {
        back = GetComponent<RawImage>();
    }

    public void BackButton()
    {
        panel1.gameObject.SetActive(true);
        panel2.gameObject.SetActive(false);

        try
        {
            // Pop throws on an empty stack; the catch only logs it and the title stays as it is.
            string previousTitle = previousTitles.Pop();
            Debug.Log(previousTitles.Count.ToString());
            Title.text = previousTitle;
        }
        catch(Exception e)
        {
            Debug.LogError(e.Message);
        }

        foreach(Transform item in content.transform)
        {
            Destroy(item.gameObject);
        }
    }
}
