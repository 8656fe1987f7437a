/*
 * Gives scriptable assets a one-time Init hook; InitIfNeeded runs it once and returns early on
 * every later call.
 */
using UnityEngine;

namespace AutoLocalization
{
    public class ScriptableObjectWithInit : ScriptableObject
    {
        bool _isInitialized;

        public void InitIfNeeded()
        {
            if (_isInitialized)
                return;
            
    		Init();
    		_isInitialized  = true;
        }

        protected virtual void Init() { }
    }
}
