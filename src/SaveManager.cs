/*
 * Writes and reads a single SaveData snapshot at a fixed file under Unity's persistent data path
 * using BinaryFormatter. Loading returns null when the file is absent. A nested binder limits
 * deserialization to SaveData and List<int>, throwing on any other type name.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveManager
{
    public static void SavePlayerData(GameCode gamecode)
    {
        // FileMode.Create on the next line replaces any earlier save at the same path.
        BinaryFormatter bf = new BinaryFormatter();
        using FileStream file = new FileStream(Application.persistentDataPath + "/bmsave.vas", FileMode.Create);
        bf.Serialize(file, new SaveData(gamecode));
    }

    public static SaveData LoadPlayerData()
    {
        string saveFilePath = Application.persistentDataPath + "/bmsave.vas";
        if (File.Exists(saveFilePath))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SaveDataBinder();
            using FileStream file = new FileStream(saveFilePath, FileMode.Open);
            // The as cast yields null if the root object is not a SaveData.
            return bf.Deserialize(file) as SaveData;
        }
        else
        {
            Debug.Log("Save file not found in " + saveFilePath);
            return null;
        }
    }

    private sealed class SaveDataBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(SaveData).FullName)
            {
                return typeof(SaveData);
            }
            // Matches List<int>, whose serialized name carries the element type's assembly details
            // after this prefix.
            if (typeName != null && typeName.StartsWith("System.Collections.Generic.List`1[[System.Int32,"))
            {
                return typeof(List<int>);
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
}
