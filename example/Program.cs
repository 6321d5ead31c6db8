using UnityEngine;

// Does the host's part, as a scene and its buttons would.
public static class Program
{
    public static void Main(string[] args)
    {
        var car = new GameObject();
        car.AddComponent<Rigidbody>();
        var test = car.AddComponent<TestGhost>();
        test.StartRecord();
        // An argument presses Record again after a second.
        for (int i = 0; i < 50 * args.Length; i++)
            Engine.Tick();
        if (args.Length > 0)
            test.StartRecord();
        while (test.enabled)
            Engine.Tick();
        test.StartPlay();
        while (test.enabled)
            Engine.Tick();
    }
}
