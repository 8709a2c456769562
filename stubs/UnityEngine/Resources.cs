// Stand-in for the Unity engine's Resources: loads an asset from the Resources folder beside the
// built game, by its path without the file's extension.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, name + ".*").Length == 0)
            {
                return null;
            }
            return new T { name = name };
        }
    }
}
