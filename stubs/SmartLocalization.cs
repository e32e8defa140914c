// Stand-in for SmartLocalization: looks keys up in the project's language file, the key=value lines
// of src/Resources/Language.txt, copied into the build.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

        LanguageManager()
        {
            foreach (string line in ((TextAsset)Resources.Load("Language")).text.Split('\n'))
            {
                int split = line.IndexOf('=');
                if (split > 0) values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }

        public string GetTextValue(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : key;
        }
    }
}
