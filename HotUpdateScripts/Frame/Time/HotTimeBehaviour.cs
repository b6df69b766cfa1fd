namespace HotUpdateScripts.Frame.Time
{
    /// <summary>
    /// 热更项目的生命周期，由主项目的 TimeBehaviour 调用
    /// </summary>
    public static class HotTimeBehaviour
    {
        public static void Awake()
        {
            UnityEngine.Debug.Log("HotTimeBehaviour.Awake");
        }

        public static void OnEnable()
        {
            UnityEngine.Debug.Log("HotTimeBehaviour.OnEnable");
        }

        public static void Update()
        {
        }

        public static void LateUpdate()
        {
        }

        public static void FixedUpdate()
        {
        }

        public static void OnApplicationFocus(bool focus)
        {
            UnityEngine.Debug.Log("HotTimeBehaviour.OnApplicationFocus " + focus);
        }

        public static void OnApplicationPause(bool pause)
        {
            UnityEngine.Debug.Log("HotTimeBehaviour.OnApplicationPause " + pause);
        }

        public static void OnApplicationQuit()
        {
            UnityEngine.Debug.Log("HotTimeBehaviour.OnApplicationQuit");
        }
    }
}
