/*
 * Exposes a Channel through properties and capitalised methods, each forwarding to the matching
 * Channel call. The Channel arrives through the write-only Value property; ch starts null, so any
 * other member used before Value is set throws NullReferenceException.
 */
namespace hssNET
{
	public class Channel1
	{
		private Channel ch;
		
		public Channel1()
		{
		}
		
		public Channel Value
		{
			set 
			{
				// Replaces the target without stopping or touching the previous Channel.
				this.ch=value;
			}
		}

		public uint Frequency 
		{
			get
			{
				return ch.frequency();
			}
			set
			{
				ch.frequency(value);
			}
		}
		public uint Length 
		{
			get
			{
				return ch.length();
			}
		}

		public bool LoopChannel 
		{
			get
			{
				return ch.loop();
			}
			set
			{
				ch.loop(value);
			}
		}
		public uint Pan 
		{
			get
			{
				return ch.pan();
			}
			set
			{
				ch.pan(value);
			}
		}

		public void Pause()
		{
			ch.pause();
		}
		public bool Paused
		{
			get
			{
				return ch.paused();
			}
		}

		public bool Playing
		{
			get
			{
				return ch.playing();
			}
		}
		public uint Position
		{
			get
			{
				return ch.position();
			}
			set
			{
				ch.position(value);
			}
		}

		public void ResumeChannel()
		{
			ch.resume();
		}
		public uint Speed
		{
			get
			{
				return ch.speed();
			}
			set
			{
				ch.speed(value);
			}
		}

		public void StopChannel()
		{
			ch.stop();
		}

		public uint Volume
		{
			get
			{
				return ch.volume();
			}
			set
			{
				ch.volume(value);
			}
		}

	}

}
