/*
 * Collects timestamped log lines tagged by a string, groups them into colored channels keyed by
 * the tag's hash code, and counts lines per channel. Awake registers the channels configured in
 * channelList; Add then appends lines and creates any unknown channel as disabled with the next
 * generated color. Colors come from GetNextChannelColor, which steps the hue by a fixed amount and
 * dims saturation and brightness on each full hue cycle. Update rebuilds a preview array of that
 * color sequence every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class Logger : MonoBehaviour
{
    public struct Line
    {
        public int hash;
        public string text;
    }

    [System.Serializable]
    public class Channel
    {
        public int hash { get; set; }
        public string tag;
        public bool enabled;
        public Color color = Color.gray;
        public int lineCount { get; set; }
    }

    public Color[] testChannelColorSequence;
    public int testColorSequenceSize;

    public float channelButtonTop = 10;
    public float channelButtonRight = 23;
    public float channelButtonWidth = 100;
    public float channelButtonHeight = 20;
    public float channelButtonSpacing = 10;

    public float channelColorHueFirst = 0.15f;
    public float channelColorHueStep = 0.135f;
    public float channelColorSatPerCycle = 0.75f;
    public float channelColorBriPerCycle = 0.75f;

    private float channelHue;

    public List<Channel> channelList = new List<Channel>();

    List<Line> allLines = new List<Line>();
    Dictionary<int, Channel> channels = new Dictionary<int, Channel>();

    public List<Line> Lines
    {
        get { return allLines; }
    }

    void Awake()
    {
        foreach (Channel channel in channelList)
        {
            // Hash and line count are runtime-only, so they are rebuilt here from the configured
            // tag before the dictionary lookup can find the channel.
            channel.hash = channel.tag.GetHashCode();
            channel.lineCount = 0;
            channels[channel.hash] = channel;
        }
        channelHue = channelColorHueFirst;
    }

    void Update()
    {
        TestColorSequence();
    }

    public void Add(string tag, string line)
    {
        int hash = tag.GetHashCode();
        // Example: realtimeSinceStartup 12.3456 gives seconds 12 and milliseconds 345, so the
        // first line reads "012.345" followed by a tab and the text.
        int seconds = (int)Time.realtimeSinceStartup;
        int milliseconds = (int)((Time.realtimeSinceStartup - seconds) * 1000);
        string[] array = line.Split('\n');
        Lines.Add(new Line
        {
            hash = hash,
            text = string.Format("{0:D3}.{1:D3} \t{2}", seconds, milliseconds, array[0])
        });
        // Continuation lines of a multi-line message get four tabs instead of a timestamp but keep
        // the same channel hash.
        for (int i = 1; i < array.Length; i++)
        {
            Lines.Add(new Line
            {
                hash = hash,
                text = "\t\t\t\t" + array[i]
            });
        }
        Channel channel;
        if (!channels.TryGetValue(hash, out channel))
        {
            channel = InitChannel(tag, false);
        }
        // Counts every split piece, so "a\nb" adds 2.
        channel.lineCount += array.Length;
    }

    void TestColorSequence()
    {
        // Uses a local hue starting from channelColorHueFirst, so the preview never advances
        // channelHue; a size of 0 leaves the array null.
        testChannelColorSequence = null;
        if (testColorSequenceSize != 0)
        {
            testChannelColorSequence = new Color[testColorSequenceSize];
            float hue = channelColorHueFirst;
            for (int i = 0; i < testColorSequenceSize; i++)
            {
                testChannelColorSequence[i] = GetNextChannelColor(ref hue);
            }
        }
    }

    Color GetNextChannelColor(ref float hue)
    {
        // The integer part of hue counts completed cycles. Example with 0.75 per cycle: hue 1.2
        // gives color hue 0.2, saturation 0.75 × 0.75 = 0.5625; hue 0.15 gives saturation 0.75.
        float satCycles = Mathf.Pow(channelColorSatPerCycle, (int)hue);
        float briCycles = Mathf.Pow(channelColorBriPerCycle, (int)hue);
        Color color = new HSBColor(
            hue - (int)hue,
            channelColorSatPerCycle * satCycles,
            channelColorBriPerCycle * briCycles
            ).ToColor();
        hue += channelColorHueStep;
        return color;
    }

    public Channel InitChannel(string tag, bool enabled)
    {
        // Advances the shared channelHue, so each channel created this way gets the next color.
        return InitChannel(tag, GetNextChannelColor(ref channelHue), enabled);
    }

    public Channel InitChannel(string tag, Color color, bool enabled)
    {
        int hash = tag.GetHashCode();
        Channel channel;
        // An existing channel is reused: its tag, color and enabled flag are overwritten but its
        // line count is kept.
        if (!channels.TryGetValue(hash, out channel))
        {
            channel = new Channel();
            channels[hash] = channel;
            channel.lineCount = 0;
            channelList.Add(channel);
        }

        channel.tag = tag;
        channel.hash = hash;
        channel.color = color;
        channel.enabled = enabled;
        return channel;
    }

    public Channel GetChannel(int hash)
    {
        // Dictionary indexer throws KeyNotFoundException for a hash with no channel.
        return channels[hash];
    }

    public int GetEnabledLineCount()
    {
        int count = 0;
        foreach (KeyValuePair<int, Channel> kvp in channels)
        {
            if (kvp.Value.enabled)
            {
                count += kvp.Value.lineCount;
            }
        }
        return count;
    }
}
