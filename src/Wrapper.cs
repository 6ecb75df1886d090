/*
 * Declares the P/Invoke imports from the native hssdevice library that every other class calls,
 * grouped by object: music, sound, channel and speaker. Each function takes its object's handle as
 * an nint first argument. Music, Sound and Speaker each get a create and destroy pair; channels
 * get neither, and their handles come from hssSpeaker_channel. No import sets CharSet, so string
 * file names use the default marshalling, a null-terminated ANSI string.
 */
using System;
using System.Runtime.InteropServices;

namespace hssNET
{
	/// <summary>
	/// Static members only. Each extern binds to the library on its first call, so a missing
	/// library or entry point surfaces as DllNotFoundException or EntryPointNotFoundException at
	/// that call, not at startup.
	/// </summary>
	public class Wrapper
	{

	/////////////////////////////////////////////////////////////////////////////

		// hssMusic

		// create
		[DllImport("hssdevice.d")]
		public static extern nint hssMusic_create();

		// destroy
		[DllImport("hssdevice.d")]
		public static extern void hssMusic_destroy(nint music);

		// volume
		[DllImport("hssdevice.d")]
		public static extern void hssMusic_setVolume(nint music, uint v);
		/// <summary>
		/// uint values cross as-is; nothing on the managed side range-checks volume, frequency,
		/// speed or pan.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssMusic_getVolume(nint music);

		// frequency
		[DllImport("hssdevice.d")]
		public static extern void hssMusic_setFrequency(nint music, uint f);
		[DllImport("hssdevice.d")]
		public static extern uint hssMusic_getFrequency(nint music);

		// speed
		[DllImport("hssdevice.d")]
		public static extern void hssMusic_setSpeed(nint music, uint s);
		[DllImport("hssdevice.d")]
		public static extern uint hssMusic_getSpeed(nint music);

		// loop
		[DllImport("hssdevice.d")]
		public static extern void hssMusic_setLoop(nint music, bool l);
		/// <summary>
		/// A bool without MarshalAs crosses as a 4-byte Win32 BOOL by default; any nonzero result
		/// reads back as true.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern bool hssMusic_getLoop(nint music);

		// pan
		[DllImport("hssdevice.d")]
		public static extern void hssMusic_setPan(nint music, uint p);
		[DllImport("hssdevice.d")]
		public static extern uint hssMusic_getPan(nint music);

		// load
		[DllImport("hssdevice.d")]
		public static extern int hssMusic_loadFile(nint music, string modname);
		/// <summary>
		/// membuf is a raw address with no length; nothing here pins, copies or frees the memory it
		/// points to.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern int hssMusic_loadMemory(nint music, nint membuf, bool copytomem);

	/////////////////////////////////////////////////////////////////////////////

		// hssSound

		// create
		[DllImport("hssdevice.d")]
		public static extern nint hssSound_create();

		// destroy
		[DllImport("hssdevice.d")]
		public static extern void hssSound_destroy(nint sound);

		// volume
		[DllImport("hssdevice.d")]
		public static extern void hssSound_setVolume(nint sound, uint v);
		/// <summary>
		/// Same layout as the music group, plus maxplaybacks, the only setting typed as int.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssSound_getVolume(nint sound);

		// frequency
		[DllImport("hssdevice.d")]
		public static extern void hssSound_setFrequency(nint sound, uint f);
		[DllImport("hssdevice.d")]
		public static extern uint hssSound_getFrequency(nint sound);

		// speed
		[DllImport("hssdevice.d")]
		public static extern void hssSound_setSpeed(nint sound, uint s);
		[DllImport("hssdevice.d")]
		public static extern uint hssSound_getSpeed(nint sound);

		// loop
		[DllImport("hssdevice.d")]
		public static extern void hssSound_setLoop(nint sound, bool l);
		/// <summary>
		/// Loop flags use the same default BOOL marshalling as the music ones.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern bool hssSound_getLoop(nint sound);

		// pan
		[DllImport("hssdevice.d")]
		public static extern void hssSound_setPan(nint sound, uint p);
		[DllImport("hssdevice.d")]
		public static extern uint hssSound_getPan(nint sound);

		// maxplaybacks
		[DllImport("hssdevice.d")]
		public static extern void hssSound_setMaxplaybacks(nint sound, int mpb);
		/// <summary>
		/// Signed, so a negative value reaches the native side unchanged.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern int hssSound_getMaxplaybacks(nint sound);

		// load
		[DllImport("hssdevice.d")]
		public static extern int hssSound_loadFile(nint sound, string sndname);
		/// <summary>
		/// Same pointer rules as hssMusic_loadMemory; both managed callers send copytomem as true.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern int hssSound_loadMemory(nint sound, nint membuf, bool copytomem);

	/////////////////////////////////////////////////////////////////////////////

		// hssChannel

		// volume
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_setVolume(nint channel, uint v);
		/// <summary>
		/// Channel handles come from hssSpeaker_channel. None of these functions returns an error
		/// code; setters and controls return nothing, and getters return the value itself.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssChannel_getVolume(nint channel);

		// frequency
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_setFrequency(nint channel, uint f);
		[DllImport("hssdevice.d")]
		public static extern uint hssChannel_getFrequency(nint channel);

		// speed
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_setSpeed(nint channel, uint s);
		[DllImport("hssdevice.d")]
		public static extern uint hssChannel_getSpeed(nint channel);

		// loop
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_setLoop(nint channel, bool l);
		[DllImport("hssdevice.d")]
		public static extern bool hssChannel_getLoop(nint channel);

		// pan
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_setPan(nint channel, uint p);
		[DllImport("hssdevice.d")]
		public static extern uint hssChannel_getPan(nint channel);

		// position
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_setPosition(nint channel, uint p);
		/// <summary>
		/// Position and length are uint, so no negative value can carry a failure back through
		/// Channel.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssChannel_getPosition(nint channel);

		// length
		[DllImport("hssdevice.d")]
		public static extern uint hssChannel_length(nint channel);

		// stop, pause, resume
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_stop(nint channel);
		/// <summary>
		/// stop, pause and resume report nothing; state is read back through hssChannel_playing and
		/// hssChannel_paused.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_pause(nint channel);
		[DllImport("hssdevice.d")]
		public static extern void hssChannel_resume(nint channel);

		// status
		[DllImport("hssdevice.d")]
		public static extern bool hssChannel_playing(nint channel);
		[DllImport("hssdevice.d")]
		public static extern bool hssChannel_paused(nint channel);
		
	/////////////////////////////////////////////////////////////////////////////

		// hssSpeaker

		// create
		[DllImport("hssdevice.d")]
		public static extern nint hssSpeaker_create();


		// destroy
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_destroy(nint speaker);

		// bufferLength
		[DllImport("hssdevice.d")]
		public static extern int hssSpeaker_setBufferLength(nint speaker, int ms);
		/// <summary>
		/// Both return int; Speaker.bufferLength(int) hands the setter's result back to its caller
		/// unchanged.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern int hssSpeaker_getBufferLength(nint speaker);

		// open,close
		[DllImport("hssdevice.d")]
		public static extern int hssSpeaker_open(nint speaker,	uint freqmix, uint bps, bool stereo, 
														uint maxmodchannels, uint maxsfxchannels);
		/// <summary>
		/// open takes its settings as separate uints and a bool, copied one-to-one from
		/// Speaker.open's arguments; close returns an int as well.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern int hssSpeaker_close(nint speaker);

		// suspend, resume
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_suspend(nint speaker);
		/// <summary>
		/// suspend and resume return nothing, unlike open and close.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_resume(nint speaker);

		// channel
		[DllImport("hssdevice.d")]
		public static extern nint hssSpeaker_channel(nint speaker, int chl);
		
		// maxChannelMusics, maxChannelSounds
		[DllImport("hssdevice.d")]
		public static extern uint hssSpeaker_maxChannelMusics(nint speaker);
		/// <summary>
		/// Channel counts come back as uint, and Speaker forwards them without change.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssSpeaker_maxChannelSounds(nint speaker);

		// playingChannelMusics, playingChannelSounds
		[DllImport("hssdevice.d")]
		public static extern uint hssSpeaker_playingChannelMusics(nint speaker);
		[DllImport("hssdevice.d")]
		public static extern uint hssSpeaker_playingChannelSounds(nint speaker);

		// playSound
		[DllImport("hssdevice.d")]
		public static extern int hssSpeaker_playSound(nint speaker, nint sndfx, uint channelAndFlags);

		// stopSounds,pauseSounds,unpauseSounds
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_stopSounds(nint speaker);
		/// <summary>
		/// Group controls for sounds take only the speaker handle; Speaker forwards each with no
		/// result.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_pauseSounds(nint speaker);
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_unpauseSounds(nint speaker);

		// playMusic
		[DllImport("hssdevice.d")]
		public static extern int hssSpeaker_playMusic(nint speaker, nint mod, uint channelAndFlags);

		// stopMusics,pauseMusics,unpauseMusics
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_stopMusics(nint speaker);
		/// <summary>
		/// The music group controls mirror the sound ones, also void and speaker-handle only.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_pauseMusics(nint speaker);
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_unpauseMusics(nint speaker);

		// volumeSounds
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_setVolumeSounds(nint speaker, uint v);
		/// <summary>
		/// Group volumes are set and read through the speaker handle, not through any Sound or
		/// Music handle.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssSpeaker_getVolumeSounds(nint speaker);

		// volumeMusics
		[DllImport("hssdevice.d")]
		public static extern void hssSpeaker_setVolumeMusics(nint speaker, uint v);
		/// <summary>
		/// Speaker.volumeMusics pairs these two imports as its setter and getter overloads.
		/// </summary>
		[DllImport("hssdevice.d")]
		public static extern uint hssSpeaker_getVolumeMusics(nint speaker);


	}
}
