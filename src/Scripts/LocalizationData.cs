using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
    public enum AvailableLanguage
    {
        English = 1,
        Russian,
        German,
        French,                
        Italian,
        Spanish,            
        Korean,                
        Chinese,            
        Ukrainian,            
        Polish,            
        Japanese
    }

    [Serializable]
    public class ExcelData
    {
        public List<string> DataList = new List<string>();
    }

    [Serializable]
    public class FontData
    {
    	public AvailableLanguage Language;
    	public Font Font;

    	public FontData( AvailableLanguage language, Font font )
    	{
    		Language = language;
    		Font = font;
    	}
    }


    public static class LocalizationExtensions
    {
    	public static string ToLocalized(this string key)
    	{
    		return LocalizationData.GetEntity.GetLocalizedText(key);
    	}
    	
    }

    [CreateAssetMenu(fileName = "LocalizationData", menuName = "AutoLocalization/LocalizationData")]
    public class LocalizationData : SingletonScriptableObject<LocalizationData>
    {
    	public AvailableLanguage CurrentLanguage
    	{
    		get
    		{
    			return _currentLanguage;
    		}

    	}	
    	public AvailableLanguage DefaultLanguage
    	{
    		get
    		{
    			return AvailableLanguage.English;
    		}
    	}
    	private AvailableLanguage _currentLanguage; 

    	public List<FontData> FontDataList = new List<FontData>();

    	public List<ExcelData> ExcelDataList = new List<ExcelData>();
        private const string CURRENT_LANGUAGE_SAVE_KEY = "UNI_LOCALIZATION_CURRENT_LANGUAGE_SAVE_KEY";

        public event Action OnUpdateLocalizer = () => { };

    	public static LocalizationData GetEntity
    	{
    		get
    		{
    			return Entity;
    		}
    	}

        protected override void Init()
        {
            base.Init();

            string storedLanguage = PlayerPrefs.GetString(CURRENT_LANGUAGE_SAVE_KEY, Application.systemLanguage.ToString());
            if (Debug.isDebugBuild)
                Debug.Log("LOCALIZATION: stored lang = " + storedLanguage);

            //check if storedLanguageCode present in our lang list
            if (!IsAvailableLanguage(storedLanguage))
            {
                storedLanguage = DefaultLanguage.ToString();
            }

            //parse current localization
            AvailableLanguage selectedLanguage = (AvailableLanguage) Enum.Parse(typeof(AvailableLanguage), storedLanguage);

            if (selectedLanguage != AvailableLanguage.English && selectedLanguage != AvailableLanguage.Russian)
            {
                selectedLanguage = AvailableLanguage.English;
                if (Debug.isDebugBuild)
                    Debug.Log("LOCALIZATION: force ENG ");
            }

            _currentLanguage = selectedLanguage;

        }

        private bool IsAvailableLanguage(string languageName)
    	{
    		foreach (var lang in Enum.GetValues(typeof(AvailableLanguage)))
    		{
    			if (lang.ToString() == languageName)
    			{
    				return true;
    			}
    		}
    		return false;
    	}




    	ExcelData GetExcelData(string key)
    	{
    		foreach (ExcelData data in ExcelDataList)
    		{
    			if (data.DataList[0] == key)
    			{
    				return data;
    			}
    		}
    		Debug.LogError(string.Format("No data found.(Key : {0}, DataName : {1})", key, name));
    		return null;
    	}

    	public List<string> GetAllText(LocalizedTextKey key)
    	{
    		ExcelData data = GetExcelData(key.ToString());
    		return data != null ? data.DataList : null;
    	}

    	public List<string> GetAllText(string key)
    	{
    		ExcelData data = GetExcelData(key);
    		if (data != null)
    			return data.DataList;
    		else
    		{
    			Debug.LogError("Missing data with key " + key);
    			return null;
    		}
    		
    	}


    	
    	public string GetLocalizedText(LocalizedTextKey key)
    	{
            List<string> allDataList = GetAllText(key);

            if (allDataList != null && allDataList.Count > (int)_currentLanguage)
    			return allDataList[(int)_currentLanguage];
    		else
    		{
    			Debug.LogWarning("Missing key = " + key);
    			return string.Empty;
    		}
    	}

    	public string GetLocalizedText(string key)
    	{
            List<string> allDataList = GetAllText(key);

            if (allDataList != null && allDataList.Count > (int)_currentLanguage)
            {
                return allDataList[(int)_currentLanguage];
            }
            else
            {
                Debug.LogWarning("Missing key = " + key);
                return string.Empty;
            }
        }


    	/// <summary>
    	/// Gets the font used for the specified language. 
    	/// </summary>

    	public Font GetFont(AvailableLanguage language)
    	{
    		for (int i = 0; i < FontDataList.Count; i++)
    		{
    			if (FontDataList[i].Language == language)
    			{
    				return FontDataList[i].Font;
    			}
    		}

    		return null;
    	}

    	public Font GetLocalizedFont()
    	{
    		Font font = GetFont(CurrentLanguage);
    		if (font == null)
    			return GetFont(DefaultLanguage);
    		else
    			return font;
    	}

    	public void SetFont(AvailableLanguage language, Font font)
    	{
    		FontData fontData = null;
    		for (int i = 0; i < FontDataList.Count; i++)
    		{
    			if (FontDataList[i].Language == language)
    			{
    				fontData = FontDataList[i];
    				fontData.Font = font;
    			}
    		}
    		if (fontData == null)
    		{
    			FontDataList.Add(new FontData(language, font));
    		}

    		UpdateLocalizer();
    	}

    	public void ChangeLanguage(AvailableLanguage newLanguage)
    	{
    		_currentLanguage = newLanguage;

            if (Debug.isDebugBuild)
                Debug.Log("LOCALIZATION: set new lang = " + _currentLanguage.ToString());

            PlayerPrefs.SetString(CURRENT_LANGUAGE_SAVE_KEY, _currentLanguage.ToString());
    		
    		UpdateLocalizer();
    	}

    	// you can call this from the editor if you add and delete a lot of things
    	public void UpdateLocalizer()
    	{
#if UNITY_EDITOR
    		if (Application.isPlaying == false)
    		{
                foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
                {
                    ExecuteEvents.Execute<LocalizerInterface>(go, null, (reciever, eventData) => { reciever.UpdateUI(); });
                }
                return;
    		}
#endif
            OnUpdateLocalizer();
        }
    }
}
