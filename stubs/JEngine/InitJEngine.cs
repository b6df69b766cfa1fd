// Stand-in for JEngine's InitJEngine (not JEngine): the scene object that starts the hot-update
// domain, loads HotUpdateScripts.dll from the program's folder and hands the domain to the project.
using System;
using System.IO;
using UnityEngine;

public class InitJEngine : MonoBehaviour
{
    public static ILRuntime.Runtime.Enviorment.AppDomain Appdomain;

    void Awake()
    {
        Appdomain = new ILRuntime.Runtime.Enviorment.AppDomain();
        using (var dll = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "HotUpdateScripts.dll")))
        {
            Appdomain.LoadAssembly(dll);
        }
        Debug.Log("JEngine: domain up, " + Appdomain.LoadedTypes.Count + " hot types loaded");
        LoadILRuntime.InitializeILRuntime(Appdomain);
    }
}
