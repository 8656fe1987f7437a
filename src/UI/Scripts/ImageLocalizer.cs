/*
 * Swaps an Image's sprite to match the current language, using a per-language sprite list that
 * SetSprite edits and UpdateUI reads; UpdateUI runs from UILocalizer's Awake and on each
 * localization update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace AutoLocalization
{
    [RequireComponent(typeof(Image))]
    public class ImageLocalizer : UILocalizer
    {
    	
    	Image _image;

        [SerializeField]
    	List<SpriteData> _spriteDataList = new List<SpriteData>();
    	
    	[System.Serializable]
    	public class SpriteData
    	{
    		public AvailableLanguage Language;
    		public Sprite Sprite;
    		
    		public SpriteData( AvailableLanguage language, Sprite sprite )
    		{
    			Language = language;
    			Sprite = sprite;
    		}
    	}


    	/// <summary>
    	/// A linear search that returns the sprite of the first entry for the language, or null
    	/// when there is none.
    	/// </summary>
    	public Sprite GetSprite(AvailableLanguage language)
    	{
    		for (int i = 0; i < _spriteDataList.Count; i++)
    		{
    			if (_spriteDataList[i].Language == language)
    			{
    				return _spriteDataList[i].Sprite;
    			}
    		}
    		
    		return null;
    	}

    	/// <summary>
    	/// Removes only the last entry matching the language, then appends a new one, so the
    	/// replaced language moves to the end of the list.
    	/// </summary>
    	public void SetSprite(AvailableLanguage language, Sprite sprite)
    	{
    		SpriteData data = null;
    		for (int i = 0; i < _spriteDataList.Count; i++)
    		{
    			if (_spriteDataList[i].Language == language)
    			{
    				data = _spriteDataList[i];
    			}
    		}
    		if (data != null)
    		{
    			_spriteDataList.Remove( data );
    		}
    		
    		_spriteDataList.Add(new SpriteData(language, sprite));
    	}

    	public override void UpdateUI()
    	{
    		// The Image is cached on the first call, and RequireComponent keeps it present on this
    		// object.
    		if (_image == null)
    		{
    			_image = GetComponent<Image>();
    		}
    		
    		_image.sprite = GetSprite(LocalizationData.GetEntity.CurrentLanguage);

    		// With no sprite for the current language, the default language's sprite is used, and
    		// if that is missing too the sprite stays null.
    		if (_image.sprite == null)
    		{
    			_image.sprite = GetSprite(LocalizationData.GetEntity.DefaultLanguage);
    		}
    		base.UpdateUI();
    	}
    }
}
