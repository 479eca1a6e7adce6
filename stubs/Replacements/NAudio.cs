// Replaces NAudio's Mp3FileReader and WaveFormatConversionStream, which NAudio builds on Windows' ACM
// codecs: the MP3 is decoded with NLayer, and the conversion uses NAudio.Core's sample providers.
using System;
using NAudio.Wave.SampleProviders;
using NLayer;

namespace NAudio.Wave
{
    // Decodes an MP3 file into 32-bit float samples.
    public class Mp3FileReader : WaveStream
    {
        readonly MpegFile file;
        public Mp3FileReader(string mp3FileName)
        {
            file = new MpegFile(mp3FileName);
            WaveFormat = WaveFormat.CreateIeeeFloatWaveFormat(file.SampleRate, file.Channels);
        }
        public override WaveFormat WaveFormat { get; }
        public override long Length => file.Length;
        public override long Position { get => file.Position; set => file.Position = value; }
        public override int Read(byte[] buffer, int offset, int count) => file.ReadSamples(buffer, offset, count);
        protected override void Dispose(bool disposing)
        {
            if (disposing) file.Dispose();
            base.Dispose(disposing);
        }
    }

    // Converts a stream to 16-bit PCM of the target's sample rate and channel count; disposing it
    // disposes the source.
    public class WaveFormatConversionStream : WaveStream
    {
        readonly WaveStream source;
        readonly IWaveProvider output;
        long position;

        public WaveFormatConversionStream(WaveFormat targetFormat, WaveStream sourceStream)
        {
            source = sourceStream;
            WaveFormat = targetFormat;
            var samples = sourceStream.ToSampleProvider();
            if (samples.WaveFormat.Channels == 2 && targetFormat.Channels == 1) samples = new StereoToMonoSampleProvider(samples);
            else if (samples.WaveFormat.Channels == 1 && targetFormat.Channels == 2) samples = new MonoToStereoSampleProvider(samples);
            if (samples.WaveFormat.SampleRate != targetFormat.SampleRate) samples = new WdlResamplingSampleProvider(samples, targetFormat.SampleRate);
            output = new SampleToWaveProvider16(samples);
        }
        public override WaveFormat WaveFormat { get; }
        public override long Length => (long)((double)source.Length * WaveFormat.AverageBytesPerSecond / source.WaveFormat.AverageBytesPerSecond);
        public override long Position { get => position; set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = output.Read(buffer, offset, count);
            position += read;
            return read;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing) source.Dispose();
            base.Dispose(disposing);
        }
    }
}
