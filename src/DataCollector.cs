/*
 * Collects Data snapshots and writes them all as XML to data.xml in the application data folder,
 * replacing any earlier file.
 */
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

[XmlRoot("DataCollector")]
public class DataCollector {
    [XmlArray("Datas")]
		[XmlArrayItem("Data")]
    public List<Data> Datas = new List<Data>();

    public void Save()
    {
        var serializer = new XmlSerializer(typeof(DataCollector));
        using(var stream = new FileStream(System.IO.Path.Combine(Application.dataPath, "data.xml"), FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
    }

    public void Add(Data obj)
    {
        // A copy is stored so the caller can keep changing or resetting its Data afterwards.
        Datas.Add(new Data(obj));
    }
}
