// Stand-in for Unity's saved preferences, level loading, Animator and audio (UnityEngine). There is no
// sound device and there are no asset files: a clip carries its path as its name, and each play or stop
// prints one line naming it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// In memory; where the environment variable PLAYER_PREFS names a file, read from it when that file is
    /// first used and written back at each Set, "key=value" a line.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string path;

        private static Dictionary<string, string> Values
        {
            get
            {
                string named = Environment.GetEnvironmentVariable("PLAYER_PREFS");
                if (values == null || named != path)
                {
                    path = named;
                    values = new Dictionary<string, string>();
                    foreach (string line in path != null && File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            if (path != null)
            {
                File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
            }
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";

        /// <summary>No scene files exist here: the new level starts with only the objects kept.</summary>
        public static void LoadLevel(string name)
        {
            Console.WriteLine("level " + name);
            foreach (GameObject g in GameObject.scene.Where(g => !g.kept).ToArray())
            {
                GameObject.scene.Remove(g);
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            loadedLevelName = name;
        }
    }

    /// <summary>Records what is set and the state played; a stand-in state lasts one second.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly HashSet<string> triggers = new HashSet<string>();
        public string state = "";
        private float stateStart = Time.time;

        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);

        public void Play(string stateName)
        {
            state = stateName;
            stateStart = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = Time.time - stateStart };
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("stop " + clip?.name);
        }

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }
}
