/*
 * Tests wake the plug-in once, then call Character.Message by its old four-argument signature and
 * check console output: one HUD line with a HUD, none with MessageHud.instance null; another
 * signature must find nothing.
 */
using HarmonyLib;
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using ValheimGaldrFix;
using Xunit;

public class GaldrFixTests
{
    static readonly Type[] OldSignature = { typeof(MessageHud.MessageType), typeof(string), typeof(int), typeof(Sprite) };

    /// <summary>
    /// Runs before the first test, so Awake happens once for the whole class.
    /// </summary>
    static GaldrFixTests()
    {
        typeof(GaldrFixPlugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new GaldrFixPlugin(), null);
    }

    static string Send(MessageHud hud, string text)
    {
        var output = new StringWriter();
        // Captures everything written to the console until the next Send replaces the writer.
        Console.SetOut(output);
        MessageHud.instance = hud;
        AccessTools.Method(typeof(Character), "Message", OldSignature).Invoke(new Character(), new object[] { MessageHud.MessageType.Center, text, 0, null });
        return output.ToString();
    }

    [Fact]
    public void MessageGoesToTheHud()
    {
        Assert.Equal("[HUD Center] hello" + Environment.NewLine, Send(new MessageHud(), "hello"));
    }

    [Fact]
    public void MessageBeforeTheHudIsDropped()
    {
        Assert.Equal("", Send(null, "early"));
    }

    [Fact]
    public void OtherLookupsAreLeftAlone()
    {
        Assert.Null(AccessTools.Method(typeof(Character), "Message", new[] { typeof(string) }));
    }
}
