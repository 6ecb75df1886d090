/*
 * Owns one native music object: the constructor creates it, Dispose destroys it, and the setters,
 * getters and loaders between them pass the stored handle to Wrapper. unmanagedObject hands that
 * handle to Speaker.playMusic, which plays the music without keeping this object.
 */
using System;

namespace hssNET
{
	public class Music :  IDisposable
	{
		nint uobj;


		public nint unmanagedObject()
		{
			return uobj;
		}
		public Music(){
			uobj=Wrapper.hssMusic_create();
		}

		public void Dispose()
		{
			// The handle is not cleared, so this instance must not be used after Dispose.
			Wrapper.hssMusic_destroy(uobj);
		}

		public void volume(uint v)		{	Wrapper.hssMusic_setVolume(uobj, v);	}
		public uint volume()			{	return Wrapper.hssMusic_getVolume(uobj); }

		public void frequency(uint f)	{	Wrapper.hssMusic_setFrequency(uobj, f);	}
		public uint frequency()			{	return Wrapper.hssMusic_getFrequency(uobj); }
		
		public void speed(uint s)		{	Wrapper.hssMusic_setSpeed(uobj, s);	}
		public uint speed()				{	return Wrapper.hssMusic_getSpeed(uobj);	}
		

		public void loop(bool l)		{	Wrapper.hssMusic_setLoop(uobj, l);		}
		public bool loop()				{	return Wrapper.hssMusic_getLoop(uobj);	}

		public void pan(uint p)			{	Wrapper.hssMusic_setPan(uobj, p);		}
		public uint pan()				{	return Wrapper.hssMusic_getPan(uobj);	}

		// load
		public int load(string modname)	{	return Wrapper.hssMusic_loadFile(uobj, modname); }
		/// <summary>
		/// copytomem is always true here, and no buffer length is passed.
		/// </summary>
		public int load(nint membuf)	{	return Wrapper.hssMusic_loadMemory(uobj, membuf, true); }

		public Music Value()
		{
			return this;
		}
	}


}
