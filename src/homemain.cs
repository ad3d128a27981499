using UnityEngine;

public class homemain : MonoBehaviour
{
    public GameObject human;
    public GameObject panal;
    public GameObject panal1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows panal, hides panal1 and brings the body model back.
    /// </summary>
    public void homeback()
    {
        panal.SetActive(true);
        panal1.SetActive(false);
        human.SetActive(true);
    }
}
