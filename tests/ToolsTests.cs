/*
 * Tests run one at a time, and the constructor resets the engine before each one because xUnit
 * creates a new instance per test. The first test checks that saved snapshots read back from
 * data.xml through XmlSerializer. The second checks the distance helpers, the out-of-bounds
 * position and an engine-stepped stopwatch.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// J32 Play data, J35 Helpers.
public class ToolsTests
{
    public ToolsTests() { Engine.Reset(); }

    [Fact]
    public void J32_Save_writes_every_snapshot_to_data_xml_and_it_reads_back()
    {
        string path = Path.Combine(Application.dataPath, "data.xml");
        // The older, longer text checks that Save replaces the whole file, since leftover
        // characters would break deserialization.
        File.WriteAllText(path, "an earlier file that is much longer than the new one will be, so leftovers would show");
        DataCollector collector = new DataCollector();
        Data data = new Data();
        data.Attempts[2] = 3;
        data.TimeTaken[2] = 41.5f;
        collector.Add(data);
        // The first snapshot must not pick up the later Attempts[0] = 1, so Add has to keep the
        // values as they were when it was called.
        data.Reset();
        data.Attempts[0] = 1;
        collector.Add(data);

        collector.Save();

        DataCollector read;
        using (FileStream stream = File.OpenRead(path))
            read = (DataCollector)new XmlSerializer(typeof(DataCollector)).Deserialize(stream);
        Assert.Equal(2, read.Datas.Count);
        Assert.Equal(3, read.Datas[0].Attempts[2]);
        Assert.Equal(41.5f, read.Datas[0].TimeTaken[2]);
        Assert.Equal(0, read.Datas[0].Attempts[0]);
        Assert.Equal(1, read.Datas[1].Attempts[0]);
    }

    [Fact]
    public void J35_Helpers_measure_park_and_time()
    {
        // A 3-4-5 triangle gives distance 5 and squared distance 25, compared to 4 decimal places.
        Assert.Equal(5f, Helper.GetMag(Vector3.zero, new Vector3(3, 4, 0)), 4);
        Assert.Equal(25f, Helper.GetSQRMag(Vector3.zero, new Vector3(3, 4, 0)), 4);
        Assert.Equal(new Vector3(9999, 9999, 9999), Out.outOfBounce());

        MyStopWatch watch = new GameObject("Timer").AddComponent<MyStopWatch>();
        watch.SetTimer(0.1f);
        watch.autoUpdate = true;
        // With a 0.1 limit, four steps must stay under it and six must reach it, so the timer
        // expires on the fifth or sixth step.
        for (int i = 0; i < 4; i++) Engine.Step();
        Assert.False(watch.IsUp());
        Engine.Step();
        Engine.Step();
        Assert.True(watch.IsUp());

        // Reset clears the elapsed time but keeps the 0.1 limit set by SetTimer.
        watch.Reset();
        Assert.False(watch.IsUp());
        Assert.Equal(0.1f, watch.GetMax());
    }
}
