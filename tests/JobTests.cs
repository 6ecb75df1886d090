/*
 * Xunit tests drive each job through the public API the way a caller would: opening the output,
 * loading sounds and musics from files and memory, playing them and controlling single channels.
 * Shared helpers open a speaker with 4 music and 8 sound channels and load the sample files copied
 * beside the test binary. RuleTests reuses these helpers.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using hssNET;
using Xunit;

/// <summary>
/// One test a job, through the library as a caller uses it, over the stand-in in stubs/.
/// </summary>
public class JobTests
{
	public static readonly string wav=Path.Combine(AppContext.BaseDirectory, "sound.wav");
	public static readonly string mod=Path.Combine(AppContext.BaseDirectory, "music.mod");

	/// <summary>
	/// Musics take channels 0–3 and sounds take channels 4–11, which the expected channel numbers
	/// below rely on.
	/// </summary>
	public static Speaker opened()	{	var sp=new Speaker(); Assert.Equal(Const.HSS_OK, sp.open(22050, 16, true, 4, 8)); return sp;	}
	public static Sound sound()		{	var s=new Sound(); Assert.Equal(Const.HSS_OK, s.load(wav)); return s;	}
	public static Music music()		{	var m=new Music(); Assert.Equal(Const.HSS_OK, m.load(mod)); return m;	}

	/// <summary>
	/// Copies the file into unmanaged memory and passes the pointer to the given load. The buffer
	/// is freed once load returns.
	/// </summary>
	static int fromMemory(string file, Func<nint, int> load)
	{
		byte[] b=File.ReadAllBytes(file);
		nint p=Marshal.AllocHGlobal(b.Length);
		Marshal.Copy(b, 0, p, b.Length);
		try { return load(p); } finally { Marshal.FreeHGlobal(p); }
	}

	[Fact]
	public void openTheOutput()
	{
		using var sp=new Speaker();
		// The buffer length can be set and read back before the output is opened.
		Assert.Equal(Const.HSS_OK, sp.bufferLength(250));
		Assert.Equal(250, sp.bufferLength());
		Assert.Equal(Const.HSS_OK, sp.open(22050, 16, true, 4, 8));
		Assert.Equal((4u, 8u), (sp.maxChannelMusics(), sp.maxChannelSounds()));
		sp.suspend();
		sp.resume();
		// 4 music plus 8 sound channels make 11 the last valid index.
		Assert.NotNull(sp.channel(11));
		Assert.Equal(Const.HSS_OK, sp.close());
		// After close, no channel can be looked up.
		Assert.Null(sp.channel(0));
	}

	[Fact]
	public void loadASound()
	{
		using var s=sound();
		Assert.Equal(22050u, s.frequency());
		s.volume(10); s.frequency(11025); s.speed(50); s.loop(true); s.pan(0); s.maxplaybacks(2);
		Assert.Equal((10u, 11025u, 50u, true, 0u, 2), (s.volume(), s.frequency(), s.speed(), s.loop(), s.pan(), s.maxplaybacks()));
		using var m=new Sound();
		Assert.Equal(Const.HSS_OK, fromMemory(wav, m.load));
		Assert.Equal(22050u, m.frequency());
	}

	[Fact]
	public void loadAMusic()
	{
		using var m=music();
		m.volume(10); m.frequency(11025); m.speed(50); m.loop(true); m.pan(0);
		Assert.Equal((10u, 11025u, 50u, true, 0u), (m.volume(), m.frequency(), m.speed(), m.loop(), m.pan()));
		using var fromMem=new Music();
		Assert.Equal(Const.HSS_OK, fromMemory(mod, fromMem.load));
	}

	[Fact]
	public void playSounds()
	{
		using var sp=opened();
		using var s=sound();
		// The first free sound channel is 4, because 0–3 belong to musics.
		Assert.Equal(4, sp.playSound(s));
		Assert.Equal(9, sp.playSound(s, 9));
		// With channels 4 and 9 taken, HSS_PLAY_FREE picks 5, and HSS_PLAY_PAUSED starts it
		// paused.
		Assert.Equal(5, sp.playSound(s, Const.HSS_PLAY_FREE|Const.HSS_PLAY_PAUSED));
		Assert.True(sp.channel(5).paused());
		Assert.Equal(3u, sp.playingChannelSounds());
		sp.pauseSounds();
		Assert.True(sp.channel(9).paused());
		sp.unpauseSounds();
		Assert.False(sp.channel(5).paused());
		sp.stopSounds();
		Assert.Equal(0u, sp.playingChannelSounds());
		sp.volumeSounds(32);
		Assert.Equal(32u, sp.volumeSounds());
	}

	[Fact]
	public void playMusic()
	{
		using var sp=opened();
		using var m=music();
		Assert.Equal(0, sp.playMusic(m));
		// The channel number 3 is ORed with the paused flag in the same argument.
		Assert.Equal(3, sp.playMusic(m, 3|Const.HSS_PLAY_PAUSED));
		Assert.True(sp.channel(3).paused());
		Assert.Equal(2u, sp.playingChannelMusics());
		sp.unpauseMusics();
		Assert.False(sp.channel(3).paused());
		sp.pauseMusics();
		Assert.True(sp.channel(0).paused());
		sp.stopMusics();
		Assert.Equal(0u, sp.playingChannelMusics());
		sp.volumeMusics(32);
		Assert.Equal(32u, sp.volumeMusics());
	}

	[Fact]
	public void controlAChannel()
	{
		using var sp=opened();
		using var s=sound();
		Channel c=sp.channel(sp.playSound(s));
		// The sample sound is 8 long, so position 7 below is its last place.
		Assert.Equal(8u, c.length());
		c.volume(1); c.frequency(2); c.speed(3); c.loop(true); c.pan(4); c.position(7);
		Assert.Equal((1u, 2u, 3u, true, 4u, 7u), (c.volume(), c.frequency(), c.speed(), c.loop(), c.pan(), c.position()));
		c.pause();
		// A paused channel still counts as playing.
		Assert.True(c.paused() && c.playing());
		c.resume();
		Assert.False(c.paused());
		c.stop();
		Assert.False(c.playing());
		// Index 12 is one past the last channel.
		Assert.Null(sp.channel(12));
	}

	[Fact]
	public void controlAChannelThroughProperties()
	{
		using var sp=opened();
		using var s=sound();
		// Channel1 wraps the Channel and exposes the same calls as properties and named methods.
		var c=new Channel1 { Value=sp.channel(sp.playSound(s)) };
		Assert.Equal(8u, c.Length);
		c.Volume=1; c.Frequency=2; c.Speed=3; c.LoopChannel=true; c.Pan=4; c.Position=7;
		Assert.Equal((1u, 2u, 3u, true, 4u, 7u), (c.Volume, c.Frequency, c.Speed, c.LoopChannel, c.Pan, c.Position));
		c.Pause();
		Assert.True(c.Paused && c.Playing);
		c.ResumeChannel();
		Assert.False(c.Paused);
		c.StopChannel();
		Assert.False(c.Playing);
	}
}
