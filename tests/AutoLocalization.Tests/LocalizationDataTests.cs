/*
 * Tests LocalizationData on the shared instance from GetEntity and on fresh instances made with
 * new and InitIfNeeded. They cover the start-up language choice, text lookup by enum key, by
 * string key and through ToLocalized, font fallback, and ChangeLanguage. PlayerPrefs keeps values
 * in a static dictionary and GetEntity keeps one instance, so both carry over between tests. Tests
 * therefore set the language first, and parallel runs are disabled. ErrorsOf captures
 * Console.Error, where LogWarning and LogError write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using AutoLocalization;
using UnityEngine;
using Xunit;

namespace AutoLocalization.Tests
{
    public class LocalizationDataTests
    {
        /// <summary>
        /// The key the stored language is saved under. The restarted instance in the last test
        /// reads it back, so it has to match the key LocalizationData uses.
        /// </summary>
        const string SaveKey = "UNI_LOCALIZATION_CURRENT_LANGUAGE_SAVE_KEY";

        // What the code logs as warnings and errors while the action runs.
        internal static string ErrorsOf(Action action)
        {
            // Console.Error is restored in finally, so an action that throws does not leave later
            // tests writing into this log.
            TextWriter error = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(error);
            }
            return log.ToString();
        }

        /// <summary>
        /// The instance is already initialised. Storing Russian and then calling InitIfNeeded again
        /// still leaves English, which shows that init runs only once.
        /// </summary>
        [Fact]
        public void GetEntityLoadsTheShippedAssetAndInitsItOnce()
        {
            LocalizationData data = LocalizationData.GetEntity;
            data.ChangeLanguage(AvailableLanguage.English);
            PlayerPrefs.SetString(SaveKey, AvailableLanguage.Russian.ToString());

            Assert.Same(data, LocalizationData.GetEntity);
            data.InitIfNeeded();
            Assert.Equal("LocalizationData", data.name);
            Assert.Equal(AvailableLanguage.English, LocalizationData.GetEntity.CurrentLanguage);
        }

        /// <summary>
        /// Cases: a stored "Russian" wins over an en-US system language. With nothing stored, ru-RU
        /// gives Russian. An unparsable "Klingon" and an unsupported "German" both give English,
        /// not the system's Russian.
        /// </summary>
        [Theory]
        [InlineData("Russian", "en-US", AvailableLanguage.Russian)]
        [InlineData(null, "ru-RU", AvailableLanguage.Russian)]
        [InlineData("Klingon", "ru-RU", AvailableLanguage.English)]
        [InlineData("German", "ru-RU", AvailableLanguage.English)]
        public void InitTakesTheStoredElseTheSystemLanguageAndKeepsToEnglishOrRussian(string stored, string culture, AvailableLanguage expected)
        {
            // PlayerPrefs has no delete, so reflection reaches its private dictionary. Removing
            // the key makes the null case see no stored language.
            var values = (Dictionary<string, string>)typeof(PlayerPrefs).GetField("Values", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            values.Remove(SaveKey);
            if (stored != null)
                PlayerPrefs.SetString(SaveKey, stored);
            CultureInfo uiCulture = CultureInfo.CurrentUICulture;
            // Application.systemLanguage walks ru-RU up to its neutral parent "ru", whose English
            // name "Russian" parses to SystemLanguage.Russian. The culture is put back in finally.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            try
            {
                var data = new LocalizationData();
                data.InitIfNeeded();
                Assert.Equal(expected, data.CurrentLanguage);
            }
            finally
            {
                CultureInfo.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void TextLookupGivesTheCurrentLanguagesText()
        {
            LocalizationData data = LocalizationData.GetEntity;
            data.ChangeLanguage(AvailableLanguage.Russian);

            Assert.Equal("Играть", data.GetLocalizedText(LocalizedTextKey.Menu_Play));
            Assert.Equal("Настройки", data.GetLocalizedText("Settings"));
            Assert.Equal("Назад", "Back".ToLocalized());
        }

        [Fact]
        public void AnUnknownKeyLogsAndGivesAnEmptyText()
        {
            LocalizationData data = LocalizationData.GetEntity;
            string text = null;

            // A missing string key yields an empty string and three separate log lines.
            string errors = ErrorsOf(() => text = data.GetLocalizedText("No_Such_Key"));
            Assert.Equal(string.Empty, text);
            Assert.Contains("No data found.(Key : No_Such_Key, DataName : LocalizationData)", errors);
            Assert.Contains("Missing data with key No_Such_Key", errors);
            Assert.Contains("Missing key = No_Such_Key", errors);

            // An enum key that has no row is reported by name in the same way.
            errors = ErrorsOf(() => text = data.GetLocalizedText(LocalizedTextKey.tip_quests));
            Assert.Equal(string.Empty, text);
            Assert.Contains("Missing key = tip_quests", errors);
        }

        [Fact]
        public void ARowWithoutTheCurrentLanguageGivesAnEmptyText()
        {
            var data = new LocalizationData();
            data.InitIfNeeded();
            // Appends a row holding only two cells, for which a Russian lookup of Menu is expected
            // to give an empty string rather than fail.
            data.ExcelDataList.Add(new ExcelData { DataList = { "Menu", "Menu" } });
            data.ChangeLanguage(AvailableLanguage.Russian);

            Assert.Equal(string.Empty, data.GetLocalizedText(LocalizedTextKey.Menu));
        }

        [Fact]
        public void SetFontAddsOrReplacesAndTheDefaultLanguagesFontStandsIn()
        {
            var data = new LocalizationData();
            data.InitIfNeeded();
            data.ChangeLanguage(AvailableLanguage.Russian);
            // A fresh instance has no fonts, so the lookup gives null.
            Assert.Null(data.GetLocalizedFont());

            data.SetFont(AvailableLanguage.English, new Font { name = "Old" });
            var english = new Font { name = "Arial" };
            data.SetFont(AvailableLanguage.English, english);
            // The second SetFont for English replaces the first instead of adding a second entry.
            Assert.Single(data.FontDataList);
            // The current language is Russian and no Russian font is set yet, so the English font
            // stands in.
            Assert.Same(english, data.GetLocalizedFont());

            var russian = new Font { name = "PT Sans" };
            data.SetFont(AvailableLanguage.Russian, russian);
            Assert.Same(russian, data.GetLocalizedFont());
        }

        [Fact]
        public void ChangeLanguageSwitchesTextsSavesTheChoiceAndRaisesOnUpdateLocalizer()
        {
            LocalizationData data = LocalizationData.GetEntity;
            data.ChangeLanguage(AvailableLanguage.English);
            int raised = 0;
            // The handler stays subscribed on the shared instance after this test. The count is
            // checked right after one change.
            data.OnUpdateLocalizer += () => raised++;

            data.ChangeLanguage(AvailableLanguage.Russian);
            Assert.Equal("Играть", data.GetLocalizedText(LocalizedTextKey.Menu_Play));
            Assert.Equal(1, raised);
            // A new instance reads PlayerPrefs at init, so getting Russian here shows the choice
            // was saved.
            var restarted = new LocalizationData();
            restarted.InitIfNeeded();
            Assert.Equal(AvailableLanguage.Russian, restarted.CurrentLanguage);
        }
    }
}
