// Stand-in for BepInEx: the plug-in attribute, and a base class whose Logger writes each line to the console.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected PluginLog Logger { get; } = new PluginLog();
    }

    public class PluginLog
    {
        public void LogInfo(string text) => Console.WriteLine("[Info] " + text);
        public void LogWarning(string text) => Console.WriteLine("[Warning] " + text);
        public void LogError(string text) => Console.WriteLine("[Error] " + text);
    }
}
