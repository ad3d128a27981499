/*
 * Checks the scene's scripts through the same objects the console host uses; xUnit makes a fresh
 * instance per test, so each test gets its own Scene and a first frame that runs Start. Actions go
 * through Play, which runs one frame after each, so updates and queued destroys land before the
 * asserts; TapChest and OpenHeart chain those steps. Objects, input and Application.quitting are
 * static and shared, so Dispose clears the scene away and tests that touch shared state restore
 * it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : IDisposable
{
    readonly Scene scene = new Scene();

    public JobTests()
    {
        MonoBehaviour.RunFrame();
    }

    public void Dispose()
    {
        foreach (GameObject root in scene.roots)
        {
            UnityEngine.Object.Destroy(root);
        }
        // Destroy only queues the roots; this frame removes them and their children from the
        // object list, so later tests' frames and FindObjectOfType do not see them.
        MonoBehaviour.RunFrame();
    }

    static string[] Labels(GameObject list)
    {
        // Each list entry holds exactly one child, its Text label; Single throws if an entry has
        // none or more.
        return list.transform.Cast<Transform>().Select(entry => entry.Cast<Transform>().Single().GetComponent<Text>().text).ToArray();
    }

    void Play(Action action)
    {
        action();
        MonoBehaviour.RunFrame();
    }

    void TapChest()
    {
        Play(() => scene.areas[0].OnPointerClick(null));
    }

    void OpenHeart()
    {
        TapChest();
        Play(scene.partList.transform.Cast<Transform>().First().GetComponent<PartHandler>().OnButtonPress);
    }

    [Fact]
    public void LoadData_reads_the_body_data_resource()
    {
        BodyData data = scene.loadData.data;
        Assert.Equal(new[] { "01", "02" }, data.Areas.Select(a => a.Id));
        Assert.Equal("0102", data.Areas[0].BodyParts[1].Id);
        // IDs add two digits per level: area 01, its second part 0102, and the second disorder of
        // its first part 010102.
        Assert.Equal("010102", data.Areas[0].BodyParts[0].Disorders[1].Id);

        GameObject other = new GameObject("Data");
        // Made inactive so JsonFile is set before activation wakes LoadData, which is where the
        // missing file throws.
        other.SetActive(false);
        other.AddComponent<LoadData>().JsonFile = "NoSuchFile";
        Exception missing = Assert.Throws<Exception>(() => other.SetActive(true));
        // Queued before the message check so Dispose's frame removes the object even if that check
        // fails.
        UnityEngine.Object.Destroy(other);
        Assert.Equal("couldnot load json file.", missing.Message);
    }

    [Fact]
    public void Tapping_an_area_lists_its_parts()
    {
        TapChest();
        Assert.Equal("Chest", scene.title.text);
        Assert.Equal(new[] { "Heart", "Lungs" }, Labels(scene.partList));
        Assert.True(scene.areaCanvas.activeSelf);
        Assert.False(scene.humanBody.activeSelf);
    }

    [Fact]
    public void Pressing_a_part_lists_its_disorders_by_symptoms()
    {
        OpenHeart();
        Assert.Equal("Heart", scene.title.text);
        Assert.Equal(new[] { "Pressing chest pain that spreads to the arm or jaw", "Racing or fluttering heartbeat" }, Labels(scene.disorderList));
        Assert.False(scene.partList.activeSelf);
        Assert.True(scene.symptomScroll.activeSelf);
    }

    [Fact]
    public void Pressing_a_disorder_shows_its_solutions_and_solutionback_returns()
    {
        OpenHeart();
        Play(scene.disorderList.transform.Cast<Transform>().Last().GetComponent<DisorderHandler>().OnButtonPress);
        Assert.True(scene.solutionScroll.activeSelf);
        Assert.False(scene.symptomScroll.activeSelf);
        Assert.Equal("Racing or fluttering heartbeat", scene.title.text);
        Assert.Equal("Sit down and breathe slowly. See a doctor if it lasts or comes with pain.", scene.solutionText.text);

        Play(scene.solutionback.BackButton);
        Assert.True(scene.symptomScroll.activeSelf);
        Assert.False(scene.solutionScroll.activeSelf);
        Assert.Equal("Heart", scene.title.text);
    }

    [Fact]
    public void Back_returns_to_the_part_list_and_clears_the_disorders()
    {
        OpenHeart();
        Play(scene.back.BackButton);
        Assert.True(scene.partList.activeSelf);
        Assert.False(scene.symptomScroll.activeSelf);
        Assert.Equal("Chest", scene.title.text);
        Assert.Empty(scene.disorderList.transform);
    }

    [Fact]
    public void Home_shows_the_model_and_clears_the_parts()
    {
        TapChest();
        Play(scene.home.BackButton);
        Assert.True(scene.humanBody.activeSelf);
        Assert.False(scene.areaCanvas.activeSelf);
        Assert.Empty(scene.partList.transform);
    }

    [Fact]
    public void About_opens_and_each_close_button_and_main_close_it()
    {
        foreach (Action close in new Action[] { scene.homecan.BackButton, scene.homeglo.BackButton, scene.main.homeback })
        {
            scene.about.about();
            Assert.True(scene.aboutScreen.activeSelf);
            Assert.False(scene.mainPanel.activeSelf);
            Assert.False(scene.close.activeSelf);
            Assert.False(scene.humanBody.activeSelf);

            close();
            Assert.False(scene.aboutScreen.activeSelf);
            Assert.True(scene.mainPanel.activeSelf);
            Assert.True(scene.humanBody.activeSelf);
            // Only main's delegate has scene.main as Target, so close must show again after
            // homecan and homeglo but stay hidden after main.
            Assert.Equal(close.Target != scene.main, scene.close.activeSelf);
        }
    }

    [Fact]
    public void Exit_raises_quitting()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        scene.exit.appexit();
        // Unsubscribed because the event is static and would fire in later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void Dragging_and_a_one_finger_swipe_turn_the_model_and_two_fingers_do_not()
    {
        // Each RunFrame clears the input, so each frame reads one value: mouse 1 turns Y by
        // -100*Deg2Rad, about -1.745, wrapped to 358.255; the one-finger touch of 10 gives
        // 368.255, wrapped to 8.255; the two-finger frame leaves it there.
        Input.mouseX = 1;
        MonoBehaviour.RunFrame();
        Assert.Equal(360 - 100 * Mathf.Deg2Rad, scene.humanBody.transform.eulerAngles.y, 3);

        Touch touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, 0) };
        Input.touches = new[] { touch };
        MonoBehaviour.RunFrame();
        Assert.Equal(10 - 100 * Mathf.Deg2Rad, scene.humanBody.transform.eulerAngles.y, 3);

        Input.touches = new[] { touch, touch };
        MonoBehaviour.RunFrame();
        Assert.Equal(10 - 100 * Mathf.Deg2Rad, scene.humanBody.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void BodyDataExtensions_find_by_id_prefix_and_give_null_for_an_unknown_area()
    {
        BodyData data = scene.loadData.data;
        Assert.Equal("Lungs", data.GetPartByID("0102").Name);
        Assert.Equal("Racing or fluttering heartbeat", data.GetDisorderByID("010102").Symptoms);
        Assert.Null(data.GetAreaByID("09"));
    }

    [Fact]
    public void Handlers_throw_for_an_unknown_area_and_a_prefab_without_DisorderHandler()
    {
        // No area has Id 09, so the tap must throw.
        scene.areas[1].Id = "09";
        Assert.StartsWith("Something is wrong with data", Assert.Throws<Exception>(() => scene.areas[1].OnPointerClick(null)).Message);

        TapChest();
        PartHandler heart = scene.partList.transform.Cast<Transform>().First().GetComponent<PartHandler>();
        // The title object has a Text but no DisorderHandler, which makes the press throw.
        heart.DisorderPrefab = scene.title.gameObject;
        Assert.Equal("Could not get script.", Assert.Throws<Exception>(heart.OnButtonPress).Message);
    }

    [Fact]
    public void Back_with_no_saved_title_leaves_the_title()
    {
        // Back is pressed with no part opened before it, so the title must stay as set here.
        scene.title.text = "Chest";
        scene.back.BackButton();
        Assert.Equal("Chest", scene.title.text);
    }
}
