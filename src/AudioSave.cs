/*
 * Reads every sample of the clip into one interleaved float array, then writes a 44-byte RIFF/WAVE
 * header followed by each sample as a 16-bit little-endian integer. The parent directory is
 * created first, and a file already at the path is overwritten.
 */
using System;
using System.IO;
using UnityEngine;
/// <summary>
/// Writes a clip as a 16-bit PCM WAV file; ".wav" is added to the path when it is missing.
/// </summary>
public class AudioSave
{
    public static bool Save(string path, AudioClip clip)
    {
        if (!path.ToLower().EndsWith(".wav"))
        {
            path += ".wav";
        }
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        float[] samples = new float[clip.samples * clip.channels];
        clip.GetData(samples, 0);
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            int dataSize = samples.Length * 2;
            writer.Write(new char[] { 'R', 'I', 'F', 'F' });
            // The RIFF size counts everything after its own 8-byte header, which is 36 header
            // bytes plus the data; a one-second mono clip at 44100 Hz gives 44100 samples, 88200
            // data bytes and 88236 here.
            writer.Write(36 + dataSize);
            writer.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)clip.channels);
            writer.Write(clip.frequency);
            // Byte rate is frequency × channels × 2; stereo at 44100 Hz gives 176400.
            writer.Write(clip.frequency * clip.channels * 2);
            writer.Write((short)(clip.channels * 2));
            writer.Write((short)16);
            writer.Write(new char[] { 'd', 'a', 't', 'a' });
            writer.Write(dataSize);
            foreach (float sample in samples)
            {
                // Clamping keeps values outside -1..1 from wrapping on the cast; 0.5 becomes
                // 16383.
                writer.Write((short)(Mathf.Clamp(sample, -1f, 1f) * short.MaxValue));
            }
        }
        return true;
    }
}
