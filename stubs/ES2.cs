// Stand-in for Easy Save 2 (ES2): ints and int arrays under keys, in one text file in
// Application.persistentDataPath, written on every Save so that the next run reads it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "save.txt"); } }

    static Dictionary<string, string> Read()
    {
        if (!File.Exists(FilePath)) return new Dictionary<string, string>();
        return File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
    }

    public static bool Exists(string key) { return Read().ContainsKey(key); }

    public static void Save<T>(T data, string key)
    {
        Dictionary<string, string> all = Read();
        all[key] = data is int[] array ? string.Join(",", array) : Convert.ToString(data, System.Globalization.CultureInfo.InvariantCulture);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
    }

    public static T Load<T>(string key) { return (T)Convert.ChangeType(Read()[key], typeof(T)); }

    public static T[] LoadArray<T>(string key)
    {
        string value = Read()[key];
        return value == "" ? new T[0] : value.Split(',').Select(v => (T)Convert.ChangeType(v, typeof(T))).ToArray();
    }
}
