// Stand-in for the game: Character.Message hands each message to the HUD, which prints it on one line.
// Built with --property:Valheim=1.0 it is the newer game, where that Character.Message is gone.
using System;
using UnityEngine;

public class Character
{
#if !VALHEIM_1_0
    public void Message(MessageHud.MessageType type, string text, int pulse, Sprite icon)
    {
        MessageHud.instance.ShowMessage(type, text, pulse, icon, false, true);
    }
#endif
}

public class MessageHud
{
    public enum MessageType
    {
        Center
    }

    // Null until the game makes the HUD.
    public static MessageHud instance;

    public void ShowMessage(MessageType type, string text, int pulse, Sprite icon, bool first, bool second)
    {
        Console.WriteLine("[HUD " + type + "] " + text);
    }
}
