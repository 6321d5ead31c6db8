using UnityEngine;

// Does the host's part, as a scene and its buttons would.
public static class Program
{
    public static void Main()
    {
        var car = new GameObject();
        car.AddComponent<Rigidbody>();
        var test = car.AddComponent<TestGhost>();
        test.StartRecord();
        while (test.enabled)
            Engine.Tick();
        test.StartPlay();
        while (test.enabled)
            Engine.Tick();
    }
}
