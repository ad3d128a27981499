/*
 * Loads the named text asset from Resources in Awake and deserializes it into the BodyData tree
 * that the handler scripts find through FindObjectOfType.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

public class LoadData : MonoBehaviour
{
    public string JsonFile;

    public BodyData data;

    private void Awake()
    {
        // JsonFile is a Resources path given without its extension; a null result means there is
        // no such text asset, and Awake throws.
        TextAsset textAsset = Resources.Load(JsonFile, typeof(TextAsset)) as TextAsset;

        if(textAsset == null)
        {
            throw new Exception("couldnot load json file.");
        }

        data = JsonConvert.DeserializeObject<BodyData>(textAsset.text);

        if(data != null)
        {
            Debug.Log(data);
            Debug.Log(JsonConvert.SerializeObject(data));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
