/*
 * Builds the object tree the scripts work on, sets every reference between the objects, then hides
 * the screens that start closed. The loaded body data drives part of the build: one SwitchCamera
 * under HumanBody for each area, all pointed at the same title, lists, scrolls and prefab entries.
 * Order matters because adding a component to an active object wakes it at once, so the data
 * object is filled in while inactive and the data is read before the area loop needs it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene the scripts expect, built and wired as the editor would have done it.
/// </summary>
public class Scene
{
    public LoadData loadData;
    public GameObject humanBody, mainPanel, close, aboutScreen, areaCanvas, partList, symptomScroll, disorderList, solutionScroll;
    public List<SwitchCamera> areas = new List<SwitchCamera>();
    public Text title, solutionText;
    public aboutus about;
    public exit exit;
    public homecan homecan;
    public homeglo homeglo;
    public homemain main;
    public solutionback solutionback;
    public Back back;
    public Home home;
    public GameObject[] roots;

    public Scene()
    {
        GameObject data = Make("LoadData", null);
        // Kept inactive until JsonFile is set, so LoadData does not wake before it knows which
        // resource to read; activating it wakes the component.
        data.SetActive(false);
        loadData = data.AddComponent<LoadData>();
        loadData.JsonFile = "BodyData";
        data.SetActive(true);

        humanBody = Make("HumanBody", null);
        humanBody.AddComponent<rotation>();
        humanBody.AddComponent<newrotation1>().cube = humanBody.transform;

        // The home canvas is the main panel.
        mainPanel = Make("HomeCanvas", null);
        Canvas homecanvas = mainPanel.AddComponent<Canvas>();
        about = Make<aboutus>("about", mainPanel);
        exit = Make<exit>("exit", mainPanel);
        RawImage closeImage = Make<RawImage>("close", mainPanel);
        close = closeImage.gameObject;
        aboutScreen = Make("About", null);
        homecan = Make<homecan>("homecan", aboutScreen);
        homeglo = Make<homeglo>("homeglo", aboutScreen);
        main = Make<homemain>("main", aboutScreen);

        areaCanvas = Make("AreaCanvas", null);
        Canvas headCanvas = areaCanvas.AddComponent<Canvas>();
        title = Make<Text>("Title", areaCanvas);
        GameObject otherscroll = Make("PartScroll", areaCanvas);
        partList = Make("PartList", otherscroll);
        symptomScroll = Make("SymptomScroll", areaCanvas);
        disorderList = Make("DisorderList", symptomScroll);
        solutionScroll = Make("SolutionScroll", areaCanvas);
        solutionText = Make<Text>("SolutionText", solutionScroll);
        solutionback = Make<solutionback>("solutionback", solutionScroll);
        home = Make<Home>("home", areaCanvas);
        home.gameObject.AddComponent<RawImage>();
        back = Make<Back>("back", areaCanvas);
        back.gameObject.AddComponent<RawImage>();

        // Prefabs are kept under an inactive object, out of every canvas.
        GameObject prefabs = Make("Prefabs", null);
        prefabs.SetActive(false);
        // Entries are made inside the inactive Prefabs object, so their components are not woken,
        // started or updated and their texts are not printed; each holds its label as a child Text
        // named Part or Disorder.
        PartHandler partEntry = Make<PartHandler>("PartEntry", prefabs);
        partEntry.Name = Make<Text>("Part", partEntry.gameObject);
        DisorderHandler disorderEntry = Make<DisorderHandler>("DisorderEntry", prefabs);
        disorderEntry.Name = Make<Text>("Disorder", disorderEntry.gameObject);

        // Relies on loadData.data having been filled when the data object was activated; each area
        // becomes a child of HumanBody named after the area, so the areas hide with the model.
        foreach (Area area in loadData.data.Areas)
        {
            SwitchCamera switchCamera = Make<SwitchCamera>(area.Name, humanBody);
            switchCamera.Id = area.Id;
            switchCamera.Title = title;
            switchCamera.BpHolder = partList.transform;
            switchCamera.BpPrefab = partEntry.gameObject;
            switchCamera.disorderPrefab = disorderEntry.gameObject;
            switchCamera.disorder = disorderList;
            switchCamera.SolutionScroll = solutionScroll;
            switchCamera.otherscroll = otherscroll;
            switchCamera.Home = home.gameObject;
            switchCamera.Back = back.gameObject;
            switchCamera.headCanvas = headCanvas;
            switchCamera.HumanBody = humanBody;
            switchCamera.SolutionText = solutionText;
            switchCamera.ScrollView = symptomScroll;
            areas.Add(switchCamera);
        }
        // An area with Id "01" must exist, since its object is used directly; homecan and homeglo
        // both get it as chest.
        GameObject chest = areas.Find(a => a.Id == "01").gameObject;

        about.main = mainPanel;
        about.display = aboutScreen;
        about.close = closeImage;
        about.human = humanBody;
        homecan.chest = homeglo.chest = chest;
        homecan.humanBody = homeglo.humanBody = humanBody;
        homecan.homecanvas = homeglo.homecanvas = homecanvas;
        homecan.aboutus = homeglo.aboutus = aboutScreen;
        homecan.close = homeglo.close = close;
        main.human = humanBody;
        main.panal = mainPanel;
        main.panal1 = aboutScreen;

        solutionback.Title = title;
        solutionback.panel1 = symptomScroll;
        solutionback.panel2 = solutionScroll;
        back.Title = title;
        back.panel1 = partList;
        back.panel2 = symptomScroll;
        back.content = disorderList;
        home.headcanvas = areaCanvas;
        home.humanBody = humanBody;
        home.homecanvas = homecanvas;
        home.bodyParts = partList;

        // Hidden only after every component is added, so all of them, including those below these
        // objects, were woken while active; their Start waits until they are first active during a
        // frame.
        aboutScreen.SetActive(false);
        symptomScroll.SetActive(false);
        solutionScroll.SetActive(false);
        home.gameObject.SetActive(false);
        back.gameObject.SetActive(false);
        areaCanvas.SetActive(false);
        // Print walks the screen in this order, and the tests destroy each of these roots in
        // Dispose.
        roots = new[] { data, humanBody, mainPanel, aboutScreen, areaCanvas, prefabs };
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        // Objects made without a parent are roots, which Print only reaches if they are listed in
        // roots.
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform, false);
        }
        return gameObject;
    }

    /// <summary>
    /// Returns the new component, so callers reach its object through gameObject.
    /// </summary>
    static T Make<T>(string name, GameObject parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }
}
