/*
 * Shows the localized string for a free-form string Key on a sibling Text, together with the
 * language's font; SetText stores a new key and re-renders at once.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace AutoLocalization
{
    public class TextIdLocalizer : UILocalizer
    {
    	Text _text;
    	public string Key;

    	public override void UpdateUI ()
    	{
            if (_text == null)
            {
                _text = GetComponent<Text>();
            }
            // No RequireComponent here, so a missing Text is possible; it is logged, and the base
            // refresh still runs.
            if (_text)
            {
                var data = LocalizationData.GetEntity;
                _text.text = data.GetLocalizedText(Key);
                _text.font = data.GetLocalizedFont();
            }
            else
            {
                Debug.LogError($"Missing text: {gameObject.name}");
            }

            base.UpdateUI ();
        }

    	public void SetText(string textKey)
    	{
    		Key = textKey;
    		UpdateUI();
    	}
    }
}
