// Each test starts from an empty scene, cleared saved values and the scripts' static state reset.
// The scripts share static state, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("test");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        AudioListener.pause = false;
        AudioListener.volume = 1f;
        GamePlay.next = false;
        FinalStop.FinalBusStop = false;
        BikeSelection.BIKEIndex = 0;
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>What the scripts asked the host to do, such as quit or open a page.</summary>
    protected static string HostOutput(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
        Assert.Equal(expected.z, actual.z, 2);
    }
}
