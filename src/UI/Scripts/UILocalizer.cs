/*
 * Base for localizing components: each subscribes its UpdateUI to the shared update event on
 * Awake, renders once immediately, and unsubscribes on OnDestroy.
 */
using UnityEngine;

namespace AutoLocalization
{
    public class UILocalizer : MonoBehaviour, LocalizerInterface
    {
        //MonoBehaviour
    	protected virtual void Awake ()
    	{
    		LocalizationData.GetEntity.OnUpdateLocalizer += UpdateUI;
    		UpdateUI();
        }

        /// <summary>
        /// The event lives on the shared asset, so without this it would keep invoking UpdateUI on
        /// this destroyed component.
        /// </summary>
        protected virtual void OnDestroy()
        {
            LocalizationData.GetEntity.OnUpdateLocalizer -= UpdateUI;
        }

        //LocalizerInterface
        public virtual void UpdateUI ()
    	{
    		if (!Application.isPlaying)
    		{
    			//Toggle twice to force a refresh in edit mode
    			gameObject.SetActive (!gameObject.activeSelf);
    			gameObject.SetActive (!gameObject.activeSelf);
    		}
    	}
    }
}
