/*
 * Xunit tests for the rules and error codes the jobs depend on. They cover refused output
 * settings, missing and damaged sound and music files, refused plays, and the per-channel copy a
 * play takes. Damaged files are made by patching or truncating the samples that JobTests locates.
 */
using System;
using System.IO;
using hssNET;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Sets byte at to value unless at is negative, keeps only the first cut bytes when cut is
	/// positive, and writes the result to a temporary file. It then loads that file and deletes it.
	/// </summary>
	static int fromFile(string file, int at, byte value, int cut, Func<string, int> load)
	{
		byte[] b=File.ReadAllBytes(file);
		if (at>=0) b[at]=value;
		string f=Path.GetTempFileName();
		File.WriteAllBytes(f, cut>0 ? b[..cut] : b);
		try { return load(f); } finally { File.Delete(f); }
	}

	[Fact]
	public void speakerRefusesBadSettings()
	{
		using var sp=new Speaker();
		sp.bufferLength(250);
		// A rejected buffer length leaves the earlier 250 in place.
		Assert.Equal(Const.HSS_ERR_BUFFERLENGTH, sp.bufferLength(0));
		Assert.Equal(250, sp.bufferLength());
		Assert.Equal(Const.HSS_ERR_OUTPUT_FORMAT, sp.open(22050, 12, true, 4, 8));
		Assert.Equal(Const.HSS_ERR_OUTPUT_FORMAT, sp.open(0, 16, true, 4, 8));
		Assert.Equal(Const.HSS_OK, sp.open(22050, 8, false, 4, 8));
		// A second open while already open is refused until close frees the output.
		Assert.Equal(Const.HSS_ERR_ALLOCATED, sp.open(22050, 16, true, 4, 8));
		sp.close();
		Assert.Equal(Const.HSS_OK, sp.open(22050, 16, true, 4, 8));
	}

	[Fact]
	public void missingFilesAreNotFound()
	{
		using var s=new Sound();
		using var m=new Music();
		Assert.Equal(Const.HSS_ERR_FILE_NOTFOUND, s.load("missing.wav"));
		Assert.Equal(Const.HSS_ERR_FILE_NOTFOUND, m.load("missing.mod"));
	}

	[Theory]
	[InlineData(0, 'X', 0, Const.HSS_ERR_FILE_FORMAT)]	// not RIFF
	[InlineData(20, 3, 0, Const.HSS_ERR_FILE_FORMAT)]	// float, not PCM
	[InlineData(-1, 0, 50, Const.HSS_ERR_FILE_BAD)]		// shorter than its header says
	[InlineData(36, 'j', 0, Const.HSS_ERR_FILE_BAD)]	// no data chunk
	public void badSoundFiles(int at, int value, int cut, int expected)
	{
		using var s=new Sound();
		Assert.Equal(expected, fromFile(JobTests.wav, at, (byte)value, cut, s.load));
	}

	[Theory]
	[InlineData(-1, 0, 1000, Const.HSS_ERR_FILE_FORMAT)]	// shorter than the header
	[InlineData(1080, 'X', 0, Const.HSS_ERR_FILE_FORMAT)]	// unknown signature
	[InlineData(950, 129, 0, Const.HSS_ERR_FILE_BAD)]		// song length over 128
	public void badMusicFiles(int at, int value, int cut, int expected)
	{
		using var m=new Music();
		Assert.Equal(expected, fromFile(JobTests.mod, at, (byte)value, cut, m.load));
	}

	[Fact]
	public void playIsRefused()
	{
		using var closed=new Speaker();
		using var s=JobTests.sound();
		Assert.Equal(Const.HSS_ERR_PLAY, closed.playSound(s));
		using var sp=new Speaker();
		// With 1 music and 2 sound channels, the sound channels are 1 and 2.
		sp.open(22050, 16, true, 1, 2);
		using var empty=new Sound();
		Assert.Equal(Const.HSS_ERR_PLAY, sp.playSound(empty));
		// Channel 0 is the music channel, so a sound cannot be played there.
		Assert.Equal(Const.HSS_ERR_PLAY, sp.playSound(s, 0));
		s.maxplaybacks(1);
		Assert.Equal(1, sp.playSound(s));
		// maxplaybacks(1) refuses a second free-channel play while channel 1 holds the sound.
		Assert.Equal(Const.HSS_ERR_PLAY, sp.playSound(s));
		// Naming channel 1, which already holds the sound, is still accepted.
		Assert.Equal(1, sp.playSound(s, 1));
		s.maxplaybacks(0);
		// With the limit set to 0 the sound goes to channel 2. The next play is refused with both
		// sound channels taken.
		Assert.Equal(2, sp.playSound(s));
		Assert.Equal(Const.HSS_ERR_PLAY, sp.playSound(s));
	}

	[Fact]
	public void aChannelTakesACopyAtPlay()
	{
		using var sp=JobTests.opened();
		using var s=JobTests.sound();
		s.volume(10);
		// The channel keeps volume 10 even after the sound is changed to 20.
		Channel c=sp.channel(sp.playSound(s, 4));
		s.volume(20);
		c.position(3);
		// Setting position 8, the sound's length, leaves the position at 3.
		c.position(8);
		Assert.Equal((10u, 3u), (c.volume(), c.position()));
		// Playing again on channel 4 replaces the copy, so the same Channel now shows volume 20
		// and position 0.
		Assert.Equal(4, sp.playSound(s, 4));
		Assert.Equal((20u, 0u), (c.volume(), c.position()));
	}
}
