using UnityEngine;
using System.IO;
using System.Xml.Serialization;

public class Parser_Quiz_Usual
{
    /// <summary>
    /// Reads the ScenerySet held in the text asset of that name under Resources.
    /// </summary>
    public ScenerySet Start(string name)
    {
        TextAsset data = Resources.Load<TextAsset>(name);
        XmlSerializer serializer = new XmlSerializer(typeof(ScenerySet));
        using (StringReader reader = new StringReader(data.text))
        {
            return (ScenerySet)serializer.Deserialize(reader);
        }
    }
}
