using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh in a scene, as the host program does, and plays it with the
// host's commands.
public abstract class GameTest
{
    /// <summary>
    /// Each Start replaces the host, and tests run one at a time because game state is shared, such
    /// as the loaded scene, Time.timeScale and Console output.
    /// </summary>
    protected Host host;
    protected GameAssets A => host.Assets;

    protected void Start(string scene) => host = new Host(scene);

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
    }

    protected string Text(string name) => host.Find<TMP_Text>(name)?.text;
    protected bool Shown(string name) => host.Find(name) != null;
    protected T Get<T>(string name) where T : Component => host.Find<T>(name);
    protected static T Any<T>() where T : Object => Object.FindAnyObjectByType<T>();

    // Runs frames while the condition holds, for at most that many frames.
    protected void WaitWhile(System.Func<bool> condition, int frames)
    {
        // The loop stops at the frame limit even if the condition still holds, so callers must
        // check the outcome themselves.
        for (int i = 0; i < frames && condition(); i++) host.Wait(Host.FrameStep);
    }

    protected Customer WaitForCustomer()
    {
        WaitWhile(() => Any<Customer>() == null, 300);
        return Any<Customer>();
    }

    // Owns every tape, so that each request can be met from the shelf.
    protected void OwnAll() => A.allVideo.allVideo.ForEach(v => v.hasVideo = true);

    // Hands the customer the tape they asked for, then waits until they have gone.
    protected void Serve()
    {
        Customer customer = WaitForCustomer();
        Do("click " + customer.targetVideoData.videoName, "click Masterbutton");
        // Unity makes a destroyed object compare equal to null, so this waits until the customer
        // is destroyed.
        WaitWhile(() => customer != null, 400);
    }

    protected void PlayDay()
    {
        // Each day has three customers; the point-of-sale text reads "CUSTOMER 1 / 3".
        for (int i = 0; i < 3; i++) Serve();
        WaitWhile(() => host.Scene == "OpenTime", 400);
    }

    protected static string[] Lines(CustomerLine line) => line.lines.ToArray();

    // A follow-up node of the talk, reached from a genre's start node.
    protected DialogueNodeSO Node(string name) =>
        A.startNodes.SelectMany(n => n.replyOptions).SelectMany(o => o.conditionalBranches).Select(b => b.nextNode).First(n => n.name == name);
}
