/*
 * Owns one native sound effect in the same way Music owns a track: create in the constructor,
 * destroy in Dispose, and plain forwarding of the handle for settings, loading and the
 * maxplaybacks limit. Speaker.playSound reads the handle through unmanagedObject.
 */
using System;
namespace hssNET
{
	public class Sound : IDisposable
	{
		nint uobj;


		public nint unmanagedObject()
		{
			return uobj;
		}
		public Sound(){
			uobj=Wrapper.hssSound_create();
		}

		public void Dispose()
		{
			Wrapper.hssSound_destroy(uobj);
		}

		public void volume(uint v)		{	Wrapper.hssSound_setVolume(uobj, v);	}
		public uint volume()			{	return Wrapper.hssSound_getVolume(uobj); }

		public void frequency(uint f)	{	Wrapper.hssSound_setFrequency(uobj, f);	}
		public uint frequency()			{	return Wrapper.hssSound_getFrequency(uobj); }
		
		public void speed(uint s)		{	Wrapper.hssSound_setSpeed(uobj, s);	}
		public uint speed()				{	return Wrapper.hssSound_getSpeed(uobj);	}
		

		public void loop(bool l)		{	Wrapper.hssSound_setLoop(uobj, l);		}
		public bool loop()				{	return Wrapper.hssSound_getLoop(uobj);	}

		public void pan(uint p)			{	Wrapper.hssSound_setPan(uobj, p);		}
		public uint pan()				{	return Wrapper.hssSound_getPan(uobj);	}

		/// <summary>
		/// The only signed setting; the int passes through unchanged.
		/// </summary>
		public void maxplaybacks(int mpb){ Wrapper.hssSound_setMaxplaybacks(uobj, mpb); }
		public int maxplaybacks()		{ return Wrapper.hssSound_getMaxplaybacks(uobj); }
		
		// load
		public int load(string sndname)	{	return Wrapper.hssSound_loadFile(uobj, sndname); }
		/// <summary>
		/// As with Music, copytomem is fixed at true and only the pointer is sent, with no length.
		/// </summary>
		public int load(nint membuf)	{	return Wrapper.hssSound_loadMemory(uobj, membuf, true); }
	
		public Sound Value()
		{
			return this;
		}

	}
}
