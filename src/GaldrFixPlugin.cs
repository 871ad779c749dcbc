/*
 * Patches Valheim's Character.Message through Harmony so that its messages go straight to the
 * message HUD. Awake looks up the four-argument overload by reflection. If the overload is found,
 * BeforeMessage becomes a prefix that shows the message and skips the game's own body. If it is
 * not found, PatchAll applies HarmonyFallbackPatch, which makes AccessTools.Method return
 * FakeMessage for that lookup instead of null.
 */
using BepInEx;
using HarmonyLib;
using System;
using System.Reflection;
using UnityEngine;

namespace ValheimGaldrFix
{
    [BepInPlugin("com.talbevia.galdrfix", "Valheim Galdr Table Fix", "1.0.5")]
    public class GaldrFixPlugin : BaseUnityPlugin
    {
        private void Awake()
        {
            try
            {
                var harmony = new Harmony("com.talbevia.galdrfix");
                
                var methodInfo = typeof(Character).GetMethod("Message", 
                    new Type[] { typeof(MessageHud.MessageType), typeof(string), typeof(int), typeof(Sprite) });

                if (methodInfo == null)
                {
                    Logger.LogWarning("[GaldrFix] Старый метод Message удален в Valheim 1.0! Создаем динамическую заглушку...");
                    // PatchAll applies the attribute-based patches in this assembly, including
                    // HarmonyFallbackPatch.
                    harmony.PatchAll(); 
                    Logger.LogInfo("[GaldrFix] Железная защита от спама ошибок активирована!");
                }
                else
                {
                    var method = typeof(GaldrFixPlugin).GetMethod("BeforeMessage", BindingFlags.NonPublic | BindingFlags.Static);
                    harmony.Patch(methodInfo, prefix: new HarmonyMethod(method));
                }
            }
            catch (Exception ex)
            {
                // A failure during lookup or patching is logged and not rethrown, so the game
                // keeps loading.
                Logger.LogError("[GaldrFix] Ошибка применения фикса: " + ex.Message);
            }
        }

        private static bool BeforeMessage(MessageHud.MessageType type, string text, int pulse, Sprite icon)
        {
            try
            {
                if (MessageHud.instance != null)
                {
                    MessageHud.instance.ShowMessage(type, text, pulse, icon, false, true);
                }
            }
            catch {}
            // Returning false makes Harmony skip the original method, so the message is shown
            // once, by this prefix; errors from the HUD are swallowed.
            return false; 
        }
    }

    [HarmonyPatch(typeof(AccessTools), nameof(AccessTools.Method), new Type[] { typeof(Type), typeof(string), typeof(Type[]), typeof(Type[]) })]
    internal class HarmonyFallbackPatch
    {
        private static void Postfix(ref MethodInfo __result, Type type, string name, Type[] parameters)
        {
            // The substitution applies only to the Character "Message" lookup with exactly four
            // parameter types.
            if (type == typeof(Character) && name == "Message" && parameters != null && parameters.Length == 4)
            {
                // A method that was actually found is left unchanged.
                if (__result == null)
                {
                    __result = typeof(HarmonyFallbackPatch).GetMethod("FakeMessage", BindingFlags.NonPublic | BindingFlags.Static);
                }
            }
        }

        // This has the same body as BeforeMessage but no catch, so HUD exceptions reach the
        // caller.
        private static void FakeMessage(MessageHud.MessageType type, string text, int pulse, Sprite icon)
        {
            if (MessageHud.instance != null)
            {
                MessageHud.instance.ShowMessage(type, text, pulse, icon, false, true);
            }
        }
    }
}
