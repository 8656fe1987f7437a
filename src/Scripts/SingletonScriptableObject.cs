/*
 * Lazily loads a single asset of type T from Resources and initializes it once, caching it in a
 * static field for later access.
 */
using UnityEngine;

namespace AutoLocalization
{
    public class SingletonScriptableObject<T> : ScriptableObjectWithInit where T : ScriptableObjectWithInit
    {
        private static T _entity;

        public static T Entity
        {
            get
            {
                if (_entity == null)
                {
                    // The load path is the same for every T, so each closed singleton type reads
                    // this one asset path.
                    var resourcesObj = Resources.Load<T>("LocalizationData/LocalizationData");
                    // When loading fails, _entity stays null, so the error is logged and the load
                    // is retried on each later access.
                    if (resourcesObj == null)
                    {
                        Debug.LogError($"{typeof(T)} is null!");
                    }
                    else
                    {
                        _entity = resourcesObj;
                        _entity.InitIfNeeded();
                    }
                }
                return _entity;

            }
        }
    }
}
