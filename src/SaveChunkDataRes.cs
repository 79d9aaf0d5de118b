/*
 * MonoBehaviour that, on Start, registers itself in the static Instance, stores the persistent
 * data path and writes some test output. It logs a small float array as text, passes it to
 * SaveHelper.SaveTestNbt as length-prefixed doubles built by GetArrayBytes, and appends a fixed
 * line to a text file. CreateFile writes raw bytes to a named file under the persistent data path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SaveChunkDataRes : MonoBehaviour
{
    private int curIdx;
    public static SaveChunkDataRes Instance;
    public static string savePath = string.Empty;

    public static void CreateFile(string name, byte[] _data)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            stream.Seek(0L, SeekOrigin.Begin);
            string path = Application.persistentDataPath + "/" + name;
            // An existing file is deleted first because File.OpenWrite does not truncate, so a
            // shorter write would otherwise leave old trailing bytes.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (FileStream fileStream = File.OpenWrite(path))
            {
                fileStream.Write(_data, 0, _data.Length);
            }
        }
    }

    private byte[] GetArrayBytes(float[] noiseArray)
    {
        List<byte> bytes = new List<byte>();
        for (int i = 0; i < noiseArray.Length; i++)
        {
            // Each float is widened to a double, so each record is a length byte of 8 followed by
            // 8 bytes in the machine's byte order; three floats give 27 bytes.
            double value = noiseArray[i];
            byte[] buffer = BitConverter.GetBytes(value);
            bytes.Add((byte) buffer.Length);
            for (int j = 0; j < buffer.Length; j++)
            {
                bytes.Add(buffer[j]);
            }
        }
        return bytes.ToArray();
    }

    public static string GetStr(float[] _array)
    {
        string str = string.Empty;
        for (int i = 0; i < _array.Length; i++)
        {
            // Each value is formatted with the current culture and followed by ";", with no
            // separator before the first value.
            str = string.Concat(new object[] { str, string.Empty, _array[i], ";" });
        }
        return str;
    }

    private void Start()
    {
        Instance = this;
        savePath = Application.persistentDataPath;
        float[] _array = new[] { 1.01235f, 2.1f, 3.01f };
        Debug.Log(string.Empty + GetStr(_array));
        SaveHelper.SaveTestNbt(2, 2, GetArrayBytes(_array));
        File.AppendAllText(savePath + "/testFile45.txt", "1111111111111111111");
        curIdx = 0;
    }

    private void Update()
    {
        if (curIdx == 0)
        {
            curIdx = 1;
        }
    }
}
