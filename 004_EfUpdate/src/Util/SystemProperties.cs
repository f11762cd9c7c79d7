/*
 * Reads a key=value text file into a string dictionary, trimming both sides. Each line is split at
 * its first '=', so a value may contain further '=' characters. Lines with no '=' or beginning
 * with it are skipped, a later duplicate key overwrites an earlier one, and a missing file gives
 * an empty dictionary.
 */
using System.Collections.Generic;
using System.IO;

namespace Elmetro.Ef.Agent.Update.Util
{
    /// <summary>
    /// 시스템 속성 파일 (key=value 한 줄씩)
    /// </summary>
    public class SystemProperties : Dictionary<string, string>
    {
        public static SystemProperties Parse(string path)
        {
            SystemProperties properties = new SystemProperties();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int index = line.IndexOf('=');
                    if (index > 0) properties[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return properties;
        }
    }
}
