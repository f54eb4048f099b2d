using System.Collections.Generic;
using System.IO;
using System.Text;

namespace qualeTix
{
    /// <summary>
    /// key=value 格式的文本（配置文件与皮肤说明文件），UTF-8
    /// </summary>
    public static class ini
    {
        public static Dictionary<string, string> Read(string path)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int index = line.IndexOf('=');
                if (index > 0)
                {
                    data[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return data;
        }

        public static void Write(string path, Dictionary<string, string> data)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in data)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines.ToArray(), Encoding.UTF8);
        }
    }
}
