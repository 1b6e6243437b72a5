// Stand-in for the Facebook SDK (Facebook.Unity): plain; Init initialises at once.
using System;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            Console.WriteLine("[facebook] initialised");
            // onInitComplete runs inside Init here, unlike the real SDK, which calls it once
            // initialisation finishes.
            onInitComplete();
        }

        public static void ActivateApp() { Console.WriteLine("[facebook] app activated"); }
    }
}
