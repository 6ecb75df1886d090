/*
 * Opens the output with 4 music and 8 sound channels, then loads the sound and music named by the
 * two arguments and plays both. It sets volume and pan on the music channel and pauses and resumes
 * the sound channel through the property wrapper. It prints both channels, stops them and closes.
 * Any negative result ends the run with exit code 1.
 */
using System;
using hssNET;

// Opens the output, loads a sound and a music, plays both and controls their channels.
if (args.Length<2)
{
	Console.WriteLine("usage: dotnet run --project example -- SOUND.wav MUSIC.mod");
	return 1;
}

using var speaker=new Speaker();
using var sound=new Sound();
using var music=new Music();
// The || chain stops at the first failed step, so a failed open skips both loads.
if (failed("open", speaker.open(22050, 16, true, 4, 8))
	|| failed($"load sound {args[0]}", sound.load(args[0]))
	|| failed($"load music {args[1]}", music.load(args[1])))
	return 1;

// Both plays run before either channel number is checked.
int mc=speaker.playMusic(music), sc=speaker.playSound(sound);
if (failed("playMusic channel", mc) || failed("playSound channel", sc))
	return 1;

Channel musicChannel=speaker.channel(mc);
musicChannel.volume(32);
musicChannel.pan(0);
Channel soundChannel=speaker.channel(sc);
var soundProperties=new Channel1 { Value=soundChannel };
soundProperties.Pause();
soundProperties.ResumeChannel();
show(mc, musicChannel);
show(sc, soundChannel);

musicChannel.stop();
soundProperties.StopChannel();
Console.WriteLine($"playing channels: musics {speaker.playingChannelMusics()}, sounds {speaker.playingChannelSounds()}");
Console.WriteLine($"close: {speaker.close()}");
return 0;

static bool failed(string what, int result)
{
	Console.WriteLine($"{what}: {result}");
	if (result<0)
		Console.WriteLine($"{what} failed");
	return result<0;
}

static void show(int number, Channel c)
{
	Console.WriteLine($"channel {number}: playing {c.playing()}, paused {c.paused()}, position {c.position()}, length {c.length()}, volume {c.volume()}, pan {c.pan()}");
}
