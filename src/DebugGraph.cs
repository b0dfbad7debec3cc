using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A debug graph manager. Keeps the data it receives in per-label channels.
/// 
/// Channels have default dynamic colours, or you can also set them through the function argument.
/// This way it can act as a static graph as well as a dynamic one. 
/// 
/// Should used with DebugGui's static functions as a frontend. 
/// </summary>
public class DebugGraph : Singleton.Manager<DebugGraph>
{
    #region Data & Structure

	public class Channel
	{
		public string label;
		public float[] buffer;
		public Color color;
		public int index;
		public int size;

		public Channel(string label, Color col, int bufferSize)
		{
			this.label = label;
			Clear(col, bufferSize);
		}

		public void Clear(Color col, int bufferSize = 0)
		{
			this.color = col;
			if (bufferSize != 0)
				size = bufferSize;

			// Reallocating drops all history. A bufferSize of 0 keeps the current size.
			buffer = new float[size];
			index = 0;
		}

		public void Feed(float val, int max)
		{
			// Index moves before writing, so it always points at the newest value and the first
			// value lands in slot 1. max must not exceed the buffer length.
			index = (index + 1) % max;
			buffer[index] = val;
		}
	}
    #endregion

	#region Attached Properties

	private bool channelsDisplayed;
	private bool readyToReceiveData;
	public float[] _yrange = {-1.0f, 1.0f};
	public int _buffersize = 512;

    // Space between each label
	public int labelWidth = 100;
	public int labelHeight = 15;
	public int labelGap = 3;
	public Dictionary<string, Channel> channels = new Dictionary<string, Channel>();

	#endregion

	#region Properties
	public static int bufferSize
	{
		// Without an instance, channels get a one-slot buffer.
		get { return inst ? inst._buffersize : 1; }
	}

	public static float[] yRange
	{
		get { return inst ? inst._yrange : new[] { -1.0f, 1.0f }; }
	}

    // Assigns the next colour of the wheel to each label (unless you give it a specific colour yourself)
	static Color[] colorWheel = {
		Color.red,
		Color.green,
		Color.blue,
		Color.cyan,
		Color.magenta,
		Color.yellow
	};
	static int colourWheelNext = 0;
	#endregion

	private void Update()
	{
		//
		// Some channels may differ in size with the static one, so we readjust them
		//
		foreach (var c in channels.Values)
		{
			if (c.size != _buffersize)
			{
				c.Clear(c.color, _buffersize);
			}
			else
			{
				// Every channel is resized in the same frame, and new channels use the current
				// size, so one matching channel implies the rest match.
				break;
			}
		}

		//
		// With no channel actively displayed we can prevent plotting
		// thus save a little on performance.
		//
		readyToReceiveData = channelsDisplayed;
		channelsDisplayed = false;
	}

	private static Color GetNextColour()
	{
		var col = colorWheel[colourWheelNext];
		// The wheel repeats after six channels.
		colourWheelNext = (colourWheelNext + 1) % colorWheel.Length;
		return col;
	}

	private void _Plot(string label, Color colour, float value)
	{
		if (!channels.ContainsKey(label))
		{
			// Color.clear means "pick from the wheel", so clear can't be chosen explicitly.
			var col = colour == Color.clear ? GetNextColour() : colour;
			// Colour is fixed when the channel is created. Later colour arguments are ignored.
			channels[label] = new Channel(label, col, bufferSize);
		}

		channels[label].Feed(value, bufferSize);
	}

	#region Frontend

	public static void Plot(string label, float value)
	{
	}

	public static void Plot(string label, Color colour, float value)
	{
	}

	public static Dictionary<string, Channel>.ValueCollection GetChannels()
	{
		if (inst)
			inst.channelsDisplayed = true;

        // Null when there is no instance or it is disabled, but it still counts as displayed.
        return inst != null && inst.enabled ? inst.channels.Values : null;
	}
	#endregion
}
