using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with the hot-update domain up, as the program starts, and
/// reads what the project logged.
/// </summary>
public abstract class Scene : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected Scene()
    {
        Engine.Unload();
        Engine.Start();
        new GameObject("InitJEngine").AddComponent<InitJEngine>();
        Console.SetOut(log);
    }

    protected string Log => log.ToString();

    public virtual void Dispose()
    {
        Console.SetOut(console);
        Engine.Unload();
    }
}
