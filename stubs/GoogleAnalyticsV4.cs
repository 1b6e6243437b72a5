// Stand-in for Google Analytics v4: a plain logger with no network.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() { Console.WriteLine("[analytics] session started"); }
    public void LogScreen(string title) { Console.WriteLine("[analytics] screen " + title); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Console.WriteLine("[analytics] event " + eventCategory + "/" + eventAction); }
}
