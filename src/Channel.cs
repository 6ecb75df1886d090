/*
 * Lets callers read and change one playback channel through a native handle: each getter/setter
 * pair and each control call forwards the stored handle straight to the matching Wrapper import.
 * The class neither creates nor frees the handle and keeps no cached values, so every read goes to
 * the native side.
 */
using System;
namespace hssNET
{
	public class Channel
	{
		/// <summary>
		/// Native channel handle, set once by the constructor and passed first in every call.
		/// </summary>
		nint uobj;
		public Channel(nint iuobj)
		{
			uobj=iuobj;
		}

		public void volume(uint v)		{	Wrapper.hssChannel_setVolume(uobj, v);	}
		public uint volume()			{	return Wrapper.hssChannel_getVolume(uobj); }

		public void frequency(uint f)	{	Wrapper.hssChannel_setFrequency(uobj, f);	}
		public uint frequency()			{	return Wrapper.hssChannel_getFrequency(uobj); }
		
		public void speed(uint s)		{	Wrapper.hssChannel_setSpeed(uobj, s);	}
		public uint speed()				{	return Wrapper.hssChannel_getSpeed(uobj);	}
		

		public void loop(bool l)		{	Wrapper.hssChannel_setLoop(uobj, l);		}
		public bool loop()				{	return Wrapper.hssChannel_getLoop(uobj);	}

		public void pan(uint p)		{	Wrapper.hssChannel_setPan(uobj, p);		}
		public uint pan()			{	return Wrapper.hssChannel_getPan(uobj);	}

		public void position(uint p)	{	Wrapper.hssChannel_setPosition(uobj, p);	}
		public uint position()			{	return Wrapper.hssChannel_getPosition(uobj);	}

		public uint length()			{	return Wrapper.hssChannel_length(uobj);	}

		// stop, pause, resume
		public void stop()		{	Wrapper.hssChannel_stop(uobj);	}
		public void pause()		{	Wrapper.hssChannel_pause(uobj); }
		public void resume()	{	Wrapper.hssChannel_resume(uobj);}

		// status
		public bool playing()	{	return Wrapper.hssChannel_playing(uobj);	}
		public bool paused()	{	return Wrapper.hssChannel_paused(uobj);		}
		
	}

}
