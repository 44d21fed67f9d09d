/*
 * Saves and loads one StocksData object per device name as a binary-formatted file in a fixed
 * directory. The static constructor builds the file-name pattern and creates the directory before
 * either method can run. Both methods fill the device name into that same pattern, so a save and a
 * later load for one name use one path.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace meltavan
{
    public static class GlobalDataControler
    {
        private static readonly string DirectoryPath;
        private static readonly string SerializerFileName;

        static GlobalDataControler()
        {
            DirectoryPath = string.Empty;
            SerializerFileName = "SyncData_{0}.dat";

            try
            {
                DirectoryPath = "C:\\Data\\StocksData\\";
                // The pattern keeps its {0} placeholder, so device "A1" maps to
                // C:\Data\StocksData\SyncData_A1.dat.
                SerializerFileName = DirectoryPath + SerializerFileName;
                CheckDirectory();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void CheckDirectory()
        {
            if (!Directory.Exists(DirectoryPath))
                Directory.CreateDirectory(DirectoryPath);
        }

        public static void SerializeData(StocksData data, string deviceName)
        {
            string fullFileName = string.Format(SerializerFileName, deviceName);
            // FileMode.Create truncates an existing file, so each save replaces that device's
            // previous snapshot.
            using (FileStream fs = new FileStream(fullFileName, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                try
                {
                    formatter.Serialize(fs, data);
                }
                catch (Exception e)
                {
                    // Errors are only printed, not rethrown, so the caller cannot tell the file
                    // may be empty or partial.
                    Console.WriteLine(e.Message);
                }
            }
        }

        public static StocksData DeserializeData(string deviceName)
        {
            string fullFileName = string.Format(SerializerFileName, deviceName);
            FileStream fs = null;
            try
            {
                // A missing file and an unreadable one both yield null, so callers cannot
                // distinguish them.
                if (!File.Exists(fullFileName))
                    return null;

                fs = new FileStream(fullFileName, FileMode.Open);
                BinaryFormatter formatter = new BinaryFormatter();
                try
                {
                    return (StocksData)formatter.Deserialize(fs);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    return null;
                }
            }
            finally
            {
                // Runs on every exit, including both early returns, so the stream is always
                // closed.
                if (fs != null)
                    fs.Dispose();
            }
        }
    }
}
