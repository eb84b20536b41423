// Stand-in of the SavWav script: writes an AudioClip as a 16-bit PCM WAV file under persistentDataPath.
using System;
using System.IO;
using UnityEngine;

public static class SavWav
{
    public static bool Save(string filename, AudioClip clip)
    {
        if (!filename.EndsWith(".wav", StringComparison.OrdinalIgnoreCase)) filename += ".wav";
        string dp = Application.persistentDataPath;
        // Callers may pass the full path (DummyCam does) or one relative to the data folder.
        string path = filename.StartsWith(dp) ? filename : Path.Combine(dp, filename.TrimStart('/', '\\'));
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        float[] data = new float[clip.samples * clip.channels];
        clip.GetData(data, 0);
        using (var w = new BinaryWriter(File.Create(path)))
        {
            int ch = clip.channels, bytes = data.Length * 2;
            w.Write("RIFF"u8); w.Write(36 + bytes); w.Write("WAVEfmt "u8);
            w.Write(16); w.Write((short)1); w.Write((short)ch); w.Write(clip.frequency);
            w.Write(clip.frequency * ch * 2); w.Write((short)(ch * 2)); w.Write((short)16);
            w.Write("data"u8); w.Write(bytes);
            foreach (float s in data) w.Write((short)(Mathf.Clamp(s, -1f, 1f) * 32767));
        }
        return true;
    }
}
