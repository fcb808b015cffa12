/*
 * Saves a settings dictionary to a file with BinaryFormatter and reads it back. Reading goes
 * through SettingBinder, which lets only the dictionary, its comparer and pairs, and the font and
 * colour types be rebuilt. Any other type, like any other read failure, makes the read return
 * null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CCWin;
using SunnyUI;
using System.Media;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace setting
{
    class SaveAndRead
    {

        private void SerializeToFile(Dictionary<string, object> setDict, string filePath)
        {
            FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
            BinaryFormatter formatter = new BinaryFormatter();
            try
            {
                formatter.Serialize(fs, setDict);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + "      序列化");
                // After logging, the exception is rethrown to the caller; the finally block still
                // flushes and closes the stream.
                throw;
            }
            finally { fs.Flush(); fs.Close(); }
        }

        private Dictionary<string, object> DeserializeFromFile(string filePath)
        {
            // The file is opened outside the try, so a missing file throws to the caller instead
            // of returning null.
            FileStream fs = new FileStream(filePath, FileMode.Open);
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new SettingBinder();
            try
            {
                // The as cast gives null if the root object is not a Dictionary<string, object>.
                return formatter.Deserialize(fs) as Dictionary<string, object>;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + "      反序列化");
                return null;
            }
            finally { fs.Close(); }
        }

        public void SaveSetting(string filePath, Dictionary<string, object> setDict)
        {
            SerializeToFile(setDict, filePath);
        }

        public Dictionary<string, object> ReadSetting(string filePath)
        {
            return DeserializeFromFile(filePath);
        }

        // 只认设置用的类型
        private class SettingBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                Type[] settingTypes = { typeof(Dictionary<string, object>), EqualityComparer<string>.Default.GetType(), typeof(KeyValuePair<string, object>), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(Color) };
                // Any type not in the list makes BindToType throw SerializationException, which
                // DeserializeFromFile catches and turns into null.
                return Array.IndexOf(settingTypes, type) < 0 ? throw new SerializationException(typeName) : type;
            }
        }
    }
}
