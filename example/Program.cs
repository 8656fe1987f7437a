// The start: does the engine's part, building the localizer components on GameObjects, then switches the language.
using System;
using AutoLocalization;
using UnityEngine;
using UnityEngine.UI;

namespace AutoLocalization.Example
{
    public static class Program
    {
        /// <summary>
        /// Each Text or Image is added before its localizer because AddComponent calls the new
        /// component's Awake at once, and a TextIdLocalizer with no Text beside it logs "Missing
        /// text" instead of showing anything.
        /// </summary>
        public static void Main()
        {
            var playButton = new GameObject("PlayButton");
            Text playText = playButton.AddComponent<Text>();
            playButton.AddComponent<TextLocalizer>().Key = LocalizedTextKey.Menu_Play;

            var settingsTitle = new GameObject("SettingsTitle");
            Text settingsText = settingsTitle.AddComponent<Text>();
            settingsTitle.AddComponent<TextIdLocalizer>().SetText("Settings");

            var flag = new GameObject("Flag");
            Image flagImage = flag.AddComponent<Image>();
            var flagLocalizer = flag.AddComponent<ImageLocalizer>();
            // One sprite per language. Which sprite the Image shows follows the current language
            // and changes with each ChangeLanguage call.
            flagLocalizer.SetSprite(AvailableLanguage.English, new Sprite { name = "flag_en" });
            flagLocalizer.SetSprite(AvailableLanguage.Russian, new Sprite { name = "flag_ru" });

            // GetEntity gives the same instance on each call, so the font set here and the
            // language changed below apply to every localizer above.
            LocalizationData data = LocalizationData.GetEntity;
            data.SetFont(AvailableLanguage.Russian, new Font { name = "PT Sans" });
            Print(data, playText, settingsText, flagImage);

            // Toggles the language: English becomes Russian, and any other language becomes
            // English.
            data.ChangeLanguage(data.CurrentLanguage == AvailableLanguage.English ? AvailableLanguage.Russian : AvailableLanguage.English);
            Print(data, playText, settingsText, flagImage);
        }

        /// <summary>
        /// Uses ?. with ?? so a Text or Image that was never given a font or sprite prints "(none)"
        /// rather than throwing.
        /// </summary>
        static void Print(LocalizationData data, Text playText, Text settingsText, Image flagImage)
        {
            Console.WriteLine($"Language: {data.CurrentLanguage}");
            Console.WriteLine($"  PlayButton (TextLocalizer, Menu_Play): \"{playText.text}\", font {playText.font?.name ?? "(none)"}");
            Console.WriteLine($"  SettingsTitle (TextIdLocalizer, \"Settings\"): \"{settingsText.text}\", font {settingsText.font?.name ?? "(none)"}");
            Console.WriteLine($"  Flag (ImageLocalizer): sprite {flagImage.sprite?.name ?? "(none)"}");
        }
    }
}
