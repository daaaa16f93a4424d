/*
 * Lets code that has no MonoBehaviour of its own run Unity coroutines. They run on one hidden host
 * object, which pInstance creates on first access and which persists across scene loads.
 */
using UnityEngine;
using System.Collections;


namespace I2
{
	public class CoroutineManager : MonoBehaviour
	{
        public static CoroutineManager pInstance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject("_Coroutiner");
                    // HideAndDontSave keeps the host out of the hierarchy view and out of saved
                    // scenes.
                    go.hideFlags = HideFlags.HideAndDontSave;
                    mInstance = go.AddComponent<CoroutineManager>();
                }
                return mInstance;
            }
        }
        static CoroutineManager mInstance;
        void Awake() { DontDestroyOnLoad(gameObject); }
        public static Coroutine Start(IEnumerator coroutine) { return pInstance.StartCoroutine(coroutine); }
    }
}
