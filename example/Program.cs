// Does the host's part: Unity wakes the plug-in, then a mod built for the old Character.Message
// looks it up and calls it, before the HUD exists and after.
using HarmonyLib;
using System.Reflection;
using UnityEngine;
using ValheimGaldrFix;

typeof(GaldrFixPlugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new GaldrFixPlugin(), null);
var message = AccessTools.Method(typeof(Character), "Message", new[] { typeof(MessageHud.MessageType), typeof(string), typeof(int), typeof(Sprite) });
foreach (var hud in new[] { null, new MessageHud() })
{
    MessageHud.instance = hud;
    foreach (var text in args)
    {
        message.Invoke(new Character(), new object[] { MessageHud.MessageType.Center, text, 0, null });
    }
}
