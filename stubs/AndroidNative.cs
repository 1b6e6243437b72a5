// Stand-in for the Android native plugin: singletons kept across loads, the Google Play
// connection and leaderboards, popups, and in-app billing. All plain, with no network; billing
// answers unpaid unless a test's own call sets it to pay.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if ((UnityEngine.Object)_instance == null)
            {
                var go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance;
        }
    }

    public static T instance { get { return Instance; } }
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    public static GPConnectionState State { get; private set; }
    /// <summary>
    /// The state becomes connected at once, inside the call, unlike the real plugin, which connects
    /// asynchronously.
    /// </summary>
    public void Connect() { State = GPConnectionState.STATE_CONNECTED; Console.WriteLine("[google play] connected"); }
    public void Disconnect() { State = GPConnectionState.STATE_DISCONNECTED; Console.WriteLine("[google play] disconnected"); }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public void SubmitScoreById(string leaderboardId, long score) { Console.WriteLine("[google play] score " + score + " to " + leaderboardId); }
    public void ShowLeaderBoardById(string leaderboardId) { Console.WriteLine("[google play] leaderboard " + leaderboardId); }
}

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class BillingResult
{
    public bool isSuccess;
    public GooglePurchaseTemplate purchase;
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;
    /// <summary>Test only: purchases succeed.</summary>
    public bool pays;
    readonly HashSet<string> products = new HashSet<string>(), purchased = new HashSet<string>();

    public void AddProduct(string SKU) { products.Add(SKU); }
    public void LoadStore() { Console.WriteLine("[billing] store loaded, " + products.Count + " products"); }

    public void Purchase(string SKU)
    {
        if (pays) purchased.Add(SKU);
        Console.WriteLine("[billing] purchase " + SKU + (pays ? ": paid" : ": not paid"));
        // The purchase result is raised at once, inside Purchase, unlike the real plugin, which
        // reports after the store's flow.
        ActionProductPurchased?.Invoke(new BillingResult { isSuccess = pays, purchase = new GooglePurchaseTemplate { SKU = SKU } });
    }

    public void Consume(string SKU)
    {
        bool owned = purchased.Remove(SKU);
        ActionProductConsumed?.Invoke(new BillingResult { isSuccess = owned, purchase = new GooglePurchaseTemplate { SKU = SKU } });
    }
}

public static class AndroidMessage
{
    public static void Create(string title, string message) { Console.WriteLine("[popup] " + title + ": " + message); }
}

public static class IOSMessage
{
    public static void Create(string title, string message) { Console.WriteLine("[popup] " + title + ": " + message); }
}
