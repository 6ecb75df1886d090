/*
 * Owns the native output device: created in the constructor, freed in Dispose. Callers open it
 * with a mix format and channel counts, then play Sound and Music objects by handing it their
 * native handles, and adjust or query groups of channels. Results from open, close, bufferLength
 * and the play calls come back as raw ints from the native side.
 */
using System;
namespace hssNET
{
	public class Speaker : IDisposable
	{
		nint uobj;

		public Speaker()
		{
			uobj=Wrapper.hssSpeaker_create();
		}

		public void Dispose()
		{
			Wrapper.hssSpeaker_destroy(uobj);
		}

	////////////////////////////////////////////////////////////////////////////

		// bufferLength
		public int bufferLength(int ms){	return Wrapper.hssSpeaker_setBufferLength(uobj, ms);	}
		public int bufferLength()	{	return Wrapper.hssSpeaker_getBufferLength(uobj);	}

	////////////////////////////////////////////////////////////////////////////

		// open,close
		public int open(uint freqmix, uint bps, bool stereo, uint maxmodchannels, uint maxsfxchannels)
		{	return Wrapper.hssSpeaker_open(uobj, freqmix, bps, stereo, maxmodchannels, maxsfxchannels); }

		public int close()		{	return Wrapper.hssSpeaker_close(uobj);	}

		// suspend, resume
		public void suspend()   {	Wrapper.hssSpeaker_suspend(uobj);	}
		public void resume()	{	Wrapper.hssSpeaker_resume(uobj);	}

		// channel
		public Channel channel(int chl)	
		{	
			// A zero pointer yields null; otherwise a new Channel wraps the pointer on each call,
			// so two calls for the same index give distinct objects sharing one handle, and
			// neither frees it.
			nint p=Wrapper.hssSpeaker_channel(uobj, chl);
			if (p==IntPtr.Zero)
				return null;
			else
				return new Channel(p);
		}

		public uint maxChannelMusics()	{	return Wrapper.hssSpeaker_maxChannelMusics(uobj);	}
		public uint maxChannelSounds()	{	return Wrapper.hssSpeaker_maxChannelSounds(uobj);	}

		public uint playingChannelMusics()	{	return Wrapper.hssSpeaker_playingChannelMusics(uobj);	}
		public uint playingChannelSounds()	{	return Wrapper.hssSpeaker_playingChannelSounds(uobj);	}

		// playSound
		public int playSound(Sound sndfx)	{	 return Wrapper.hssSpeaker_playSound(uobj, sndfx.unmanagedObject(), Const.HSS_PLAY_FREE); }
		/// <summary>
		/// The one-argument overload above sends Const.HSS_PLAY_FREE; this one passes
		/// channelAndFlags as given. Only the Sound's handle is sent, and the Speaker keeps no
		/// reference to the Sound.
		/// </summary>
		public int playSound(Sound sndfx, uint channelAndFlags)	{	 return Wrapper.hssSpeaker_playSound(uobj, sndfx.unmanagedObject(), channelAndFlags); }

		// stopSounds,pauseSounds,unpauseSounds
		public void stopSounds()	{	Wrapper.hssSpeaker_stopSounds(uobj);	}
		public void pauseSounds()	{	Wrapper.hssSpeaker_pauseSounds(uobj);	}
		public void unpauseSounds()	{	Wrapper.hssSpeaker_unpauseSounds(uobj);	}

		// playMusic
		public int playMusic(Music mod)	{	return Wrapper.hssSpeaker_playMusic(uobj, mod.unmanagedObject(), Const.HSS_PLAY_FREE); }
		/// <summary>
		/// Same pattern as playSound: HSS_PLAY_FREE by default above, the caller's value here.
		/// </summary>
		public int playMusic(Music mod, uint channelAndFlags)	{	 return Wrapper.hssSpeaker_playMusic(uobj, mod.unmanagedObject(), channelAndFlags); }

		// stopMusics,pauseMusics,unpauseMusics
		public void stopMusics()	{	Wrapper.hssSpeaker_stopMusics(uobj);	}
		public void pauseMusics()	{	Wrapper.hssSpeaker_pauseMusics(uobj);	}
		public void unpauseMusics()	{	Wrapper.hssSpeaker_unpauseMusics(uobj);	}

		// volumeSounds
		public void volumeSounds(uint v)	{	Wrapper.hssSpeaker_setVolumeSounds(uobj, v);	}
		public uint volumeSounds()	{	return Wrapper.hssSpeaker_getVolumeSounds(uobj);	}

		// volumeMusics
		public void volumeMusics(uint v)	{	Wrapper.hssSpeaker_setVolumeMusics(uobj, v);	}
		public uint volumeMusics()	{	return Wrapper.hssSpeaker_getVolumeMusics(uobj);	}

	}
}
