// Stand-in for I2 Localization (I2.Loc): small working replacement; translates the game's terms from Resources/I2Languages.json, and the chosen language is kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private const string LANGUAGE_KEY = "I2 Language";

        private sealed class Table
        {
            public string[] Languages { get; set; }
            public Dictionary<string, string[]> Terms { get; set; }
        }

        private static Table s_table;

        private static Table Source
        {
            get
            {
                if (s_table == null)
                {
                    string path = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.json");
                    s_table = JsonSerializer.Deserialize<Table>(File.ReadAllText(path));
                }
                return s_table;
            }
        }

        // Only languages present in the table can be chosen; other names leave the language as it was.
        public static string CurrentLanguage
        {
            get
            {
                string saved = PlayerPrefs.GetString(LANGUAGE_KEY, string.Empty);
                return Array.IndexOf(Source.Languages, saved) >= 0 ? saved : Source.Languages[0];
            }
            set
            {
                if (Array.IndexOf(Source.Languages, value) >= 0) PlayerPrefs.SetString(LANGUAGE_KEY, value);
            }
        }

        // Unknown terms give null, as the real package does.
        public static string GetTermTranslation(string term)
        {
            string[] translations;
            if (term == null || !Source.Terms.TryGetValue(term, out translations)) return null;
            return translations[Array.IndexOf(Source.Languages, CurrentLanguage)];
        }
    }
}
