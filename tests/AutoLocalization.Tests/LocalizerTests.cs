/*
 * Tests the three localizer components on GameObjects, against the shared LocalizationData from
 * GetEntity. Each Text or Image is added before its localizer, because AddComponent runs Awake
 * immediately. After that, ChangeLanguage is expected to update the shown text, font or sprite.
 * Object.Destroy, which removes the component and calls its OnDestroy, should stop those updates.
 * In edit mode, inactive objects are updated too. Each test sets the language first, since the
 * instance and its language persist across tests.
 */
using AutoLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AutoLocalization.Tests
{
    public class LocalizerTests
    {
        static LocalizationData Data
        {
            get { return LocalizationData.GetEntity; }
        }

        [Fact]
        public void TextLocalizerShowsItsKeysTextAndFontAndFollowsTheLanguage()
        {
            Data.ChangeLanguage(AvailableLanguage.English);
            var go = new GameObject("Play");
            Text text = go.AddComponent<Text>();
            go.AddComponent<TextLocalizer>().Key = LocalizedTextKey.Menu_Play;
            var russian = new Font { name = "PT Sans" };
            Data.SetFont(AvailableLanguage.Russian, russian);
            // Assigning Key already shows the English text, before any language change.
            Assert.Equal("Play", text.text);

            Data.ChangeLanguage(AvailableLanguage.Russian);
            Assert.Equal("Играть", text.text);
            // The Russian font was set after the localizer was added and is still applied on the
            // change.
            Assert.Same(russian, text.font);
        }

        [Fact]
        public void TextIdLocalizerShowsTheKeyItIsGivenAndLogsAMissingText()
        {
            Data.ChangeLanguage(AvailableLanguage.English);
            var go = new GameObject("Title");
            Text text = go.AddComponent<Text>();
            go.AddComponent<TextIdLocalizer>().SetText("Settings");
            Assert.Equal("Settings", text.text);

            // With no Text on the GameObject, the log names that GameObject.
            var bare = new GameObject("NoText");
            string errors = LocalizationDataTests.ErrorsOf(() => bare.AddComponent<TextIdLocalizer>().SetText("Settings"));
            Assert.Contains("Missing text: NoText", errors);
        }

        [Fact]
        public void ImageLocalizerShowsTheLanguagesSpriteElseTheDefaultOne()
        {
            Data.ChangeLanguage(AvailableLanguage.Russian);
            var go = new GameObject("Flag");
            Image image = go.AddComponent<Image>();
            var localizer = go.AddComponent<ImageLocalizer>();
            var english = new Sprite { name = "flag_en" };
            localizer.SetSprite(AvailableLanguage.English, english);
            // The language is set to Russian again, though it is already Russian, so the localizer
            // refreshes. With no Russian sprite set, the English one is shown.
            Data.ChangeLanguage(AvailableLanguage.Russian);
            Assert.Same(english, image.sprite);

            var russian = new Sprite { name = "flag_ru" };
            localizer.SetSprite(AvailableLanguage.Russian, new Sprite { name = "old" });
            // The second SetSprite for Russian replaces the first.
            localizer.SetSprite(AvailableLanguage.Russian, russian);
            Data.ChangeLanguage(AvailableLanguage.Russian);
            Assert.Same(russian, image.sprite);
        }

        [Fact]
        public void ADestroyedLocalizerNoLongerFollowsTheLanguage()
        {
            Data.ChangeLanguage(AvailableLanguage.English);
            var go = new GameObject("Gone");
            Text text = go.AddComponent<Text>();
            var localizer = go.AddComponent<TextLocalizer>();
            localizer.Key = LocalizedTextKey.Back;
            Data.ChangeLanguage(AvailableLanguage.English);

            Object.Destroy(localizer);
            Data.ChangeLanguage(AvailableLanguage.Russian);
            // The text keeps its English value because the destroyed localizer no longer reacts to
            // ChangeLanguage.
            Assert.Equal("Back", text.text);
        }

        [Fact]
        public void InEditModeEveryLocalizerIsUpdatedAndStaysAsActiveAsItWas()
        {
            Data.ChangeLanguage(AvailableLanguage.English);
            var shown = new GameObject("Shown");
            Text shownText = shown.AddComponent<Text>();
            shown.AddComponent<TextIdLocalizer>().SetText("Back");
            var hidden = new GameObject("Hidden");
            Text hiddenText = hidden.AddComponent<Text>();
            hidden.AddComponent<TextIdLocalizer>().SetText("ok");
            hidden.SetActive(false);

            // isPlaying is static and shared, so it is set back to true in finally.
            Application.isPlaying = false;
            try
            {
                Data.ChangeLanguage(AvailableLanguage.Russian);
            }
            finally
            {
                Application.isPlaying = true;
            }
            Assert.Equal("Назад", shownText.text);
            // The inactive object is updated too ("ok" becomes "ОК"), and the activeSelf checks
            // show each object keeps the active state it had.
            Assert.Equal("ОК", hiddenText.text);
            Assert.True(shown.activeSelf);
            Assert.False(hidden.activeSelf);
        }
    }
}
