/*
 * Fills the required Text with the current language's string for an enum key and applies the
 * localized font; a missing entry yields an empty string.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace AutoLocalization
{
    [RequireComponent(typeof(Text))]
    public class TextLocalizer : UILocalizer
    {
    	Text _text;
    	public LocalizedTextKey Key;

    	public override void UpdateUI ()
    	{
    		if (_text == null)
    		{
    			_text = GetComponent<Text>();
    		}
            _text.text = LocalizationData.GetEntity.GetLocalizedText(Key);
            _text.font = LocalizationData.GetEntity.GetLocalizedFont();
            base.UpdateUI ();
    	}
    }
}
