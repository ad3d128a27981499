/*
 * Defines the tree that the JSON file deserializes into, with areas holding body parts and body
 * parts holding disorders, plus lookups that find a node by its string id. The data-level lookups
 * take the parent id from a prefix of the child id, so part ids must begin with their area id and
 * disorder ids must begin with their part id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

public class Disorder
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("symptoms")]
    public string Symptoms { get; set; }
    [JsonProperty("solutions")]
    public string Solutions { get; set; }
}

public class BodyPart
{
    public BodyPart()
    {
        Disorders = new List<Disorder>();
    }

    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("disorders")]
    public List<Disorder> Disorders { get; set; }
}

public class Area
{
    public Area()
    {
        BodyParts = new List<BodyPart>();
    }

    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("name")]
    public string Name { get; set; }

    [JsonProperty("bodyparts")]
    public List<BodyPart> BodyParts { get; set; }
}

public class BodyData
{
    public BodyData()
    {
        // The lists start empty, so a JSON object without the matching key still gives an empty
        // list.
        Areas = new List<Area>();
    }

    [JsonProperty("areas")]
    public List<Area> Areas { get; set; }
}

public static class BodyDataExtensions
{
    public static Area GetAreaByID(this BodyData data, string id)
    {
        // Returns the first area whose id is equal, or null when none matches.
        return data.Areas.FirstOrDefault(i => i.Id == id);
    }

    public static BodyPart GetPartByID(this BodyData data, string id)
    {
        // The first two characters are taken as the area id, so part "ab12" is looked for in area
        // "ab". An id shorter than two characters throws, and the prefix must name an existing
        // area for the next lookup to succeed.
        string areaId = id.Substring(0, 2);
        Area area = GetAreaByID(data, areaId);
        return GetPartByID(area, id);
    }

    public static Disorder GetDisorderByID(this BodyData data, string id)
    {
        // The first four characters name the part, so disorder "ab12x" looks up part "ab12", which
        // is in turn looked for in area "ab".
        string partId = id.Substring(0, 4);
        BodyPart part = GetPartByID(data, partId);
        return GetDisorderByID(part, id);
    }

    public static BodyPart GetPartByID(this Area area, string id)
    {
        return area.BodyParts.FirstOrDefault(i => i.Id == id);
    }

    public static Disorder GetDisorderByID(this BodyPart part, string id)
    {
        return part.Disorders.FirstOrDefault(i => i.Id == id);
    }
}
