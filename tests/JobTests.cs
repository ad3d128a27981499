using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    static LoadData Load(string file)
    {
        GameObject go = new GameObject("Data");
        go.SetActive(false);
        LoadData load = go.AddComponent<LoadData>();
        load.JsonFile = file;
        try
        {
            go.SetActive(true);
        }
        finally
        {
            UnityEngine.Object.Destroy(go);
        }
        return load;
    }

    [Fact]
    public void LoadData_reads_the_body_data_resource()
    {
        BodyData data = Load("BodyData").data;
        Assert.Equal(new[] { "01", "02" }, data.Areas.Select(a => a.Id));
        Assert.Equal("0102", data.Areas[0].BodyParts[1].Id);
        Assert.Equal("010102", data.Areas[0].BodyParts[0].Disorders[1].Id);

        Exception missing = Assert.Throws<Exception>(() => Load("NoSuchFile"));
        Assert.Equal("couldnot load json file.", missing.Message);
    }
}
